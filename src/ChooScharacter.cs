using UnityEngine;

public class ChooScharacter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		
		// Loads ChooseMap through a black fade, 0.8 s each way.
		AutoFade.LoadLevel("ChooseMap", 0.8f,0.8f,Color.black);
		
	}

}
