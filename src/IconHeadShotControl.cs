using UnityEngine;

public class IconHeadShotControl : MonoBehaviour {
	private float time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The timer runs only while the icon is fully opaque, then after 0.5 seconds it fades out
		// over about one second.
		if(this.GetComponent<dfSprite>().Opacity==1.0f)
		{
			time+=Time.deltaTime;
		}
		if(this.GetComponent<dfSprite>().Opacity<=0.0f)
		{
			// Resets the timer once faded, so the next headshot waits 0.5 seconds again.
			time=0.0f;
		}
		if(time>=0.5f)
		{
			this.GetComponent<dfSprite>().Opacity-=Time.deltaTime;
		}
	}
}
