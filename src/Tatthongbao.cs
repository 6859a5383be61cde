using UnityEngine;

public class Tatthongbao : MonoBehaviour {

	float time;
	// Use this for initialization
	void Start () {
		time = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// The panel counts as shown while its x position is positive. After 3 seconds it is moved
		// off screen to x = -1000 rather than disabled, and the timer resets for the next time it
		// is shown.
		if (this.GetComponent<dfPanel> ().RelativePosition.x > 0) {
					time += Time.deltaTime;
				if (time > 3) {
						this.GetComponent<dfPanel> ().RelativePosition = new Vector3 (-1000, 0, 0);
						time = 0;
				}
		}
	}
}
