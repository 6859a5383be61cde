using UnityEngine;

public class nencontrol : MonoBehaviour {
GameObject rambo;
	// Use this for initialization
	void Start () {
		rambo = GameObject.Find("Rambo");
	}
	
	// Update is called once per frame
	void Update () {
		// Follows Rambo's x, fixes y at 255 and stays 20 ahead on z. Needs an object named "Rambo"
		// at Start.
		transform.position = new Vector3(rambo.transform.position.x,255,rambo.transform.position.z+20);
	}
}
