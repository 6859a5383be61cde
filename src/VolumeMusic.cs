using UnityEngine;
using System.Collections.Generic;     // required for Lists




public class VolumeMusic : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		
		// Also called from Awake, so this runs twice each time the object loads.
		GoogleMobileAdControll.AdmobControll.ShowInterstitial();
		
		audio.volume = RamboState.musicVol;
	}
	
	void Awake()
	{
	
		GoogleMobileAdControll.AdmobControll.ShowInterstitial();
	}

	// Update is called once per frame
	void Update () {
		
		// Only the menu scene tracks musicVol live. Elsewhere the volume stays as set in Start.
		if(Application.loadedLevelName == "Menu")
		{
			audio.volume = RamboState.musicVol;
		}
	}
	
	
	
}
