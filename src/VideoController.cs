/*
 * Loads the "Menu" level after a 0.1-second coroutine delay. On Android, a held Escape key or left
 * mouse button loads it at once, on every frame it is held.
 */
using UnityEngine;
using System.Collections;

public class VideoController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		StartCoroutine(CoroutinePlayMovie());
	}
	
	protected IEnumerator CoroutinePlayMovie()
	{
		yield return new WaitForSeconds(0.1f);
		
		Application.LoadLevel("Menu");
	}
		
	// Update is called once per frame
	void Update () {
	
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKey(KeyCode.Escape)==true || Input.GetMouseButton(0)==true)
			{
				Application.LoadLevel("Menu");
			}
		}
		
		
	}
}
