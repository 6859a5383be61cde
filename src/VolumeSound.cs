using UnityEngine;

public class VolumeSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		
	
		audio.volume = RamboState.sfxVol;
		
	}
	

	
	// Update is called once per frame
	void Update () {
		
		// Only the menu scene tracks sfxVol live. Elsewhere the Start value stays.
		if(Application.loadedLevelName == "Menu")
		{
			audio.volume = RamboState.sfxVol;
		}
	}
}
