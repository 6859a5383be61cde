using UnityEngine;

public class FixCam : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				if (GetComponentInChildren<Camera> () != null) {
						// A 5:3 aspect matches the 800x480 resolution set below.
						GetComponentInChildren<Camera> ().aspect = 1.66666666f;
				}	
				Screen.SetResolution (800, 480, true);
		}
	
		// Update is called once per frame
		void Update ()
		{
		}
}
