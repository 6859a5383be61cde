using UnityEngine;

public class Bongcontrol : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void LateUpdate ()
		{
				// Keeps this object under the character at a fixed height of 0.09, tracking only x
				// and z. LateUpdate runs after the character has moved this frame.
				transform.position = new Vector3 (GameObject.Find ("Rambo").transform.position.x, 0.09f, GameObject.Find ("Rambo").transform.position.z);
		}
}
