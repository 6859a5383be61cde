/*
 * On any trigger contact, removes this bomb, spawns the explosion prefab only at quality 4, and
 * plays the explosion sound.
 */
using UnityEngine;

public class BommaybayControl : MonoBehaviour {

	public GameObject bom_no;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider hit){
		Destroy(gameObject);
		if(RamboState.qualitys==4){
		Instantiate(bom_no,transform.position,
				bom_no.transform.rotation);
		}
		GameObject.Find("ms").GetComponent<MusicControl>().play_otono();
		
	}
}
