/*
 * Floating "+number" popup that rises 1.2 units per second, keeps turning to face the object named
 * Main Camera, and destroys itself once it has lived more than 0.7 seconds.
 */
using UnityEngine;

public class Text : MonoBehaviour {
	
	float time;
	public GameObject text;
	// Use this for initialization
	void Start () {
		time=0;
	}
	
	// Update is called once per frame
	void Update () {
		time+=Time.deltaTime;
		transform.position=new Vector3(transform.position.x,transform.position.y+Time.deltaTime*1.2f,transform.position.z);
		
		if(time>0.7f){
			Destroy(this.gameObject);
		}
		transform.LookAt (GameObject.Find ("Main Camera").transform);
		
	}
	
	public void setText(string number){
		text.GetComponent<TextMesh>().text = "+" + number;
	}
}
