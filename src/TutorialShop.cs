/*
 * Shop tutorial overlay that places the hand sprite bantay and a hint label for each value of
 * state from 0 to 4. Nothing in this class changes state after Start sets it to 0, so moving
 * through the steps depends on other code writing the public field. The object removes itself in
 * Start when huongdanshop is 1.
 */
using UnityEngine;

public class TutorialShop : MonoBehaviour {

	public int state;
	public GameObject bantay;
	public GameObject text;
	void Start () {
		state = 0;
		if(RamboState.huongdanshop ==1){
			Destroy(this.gameObject);
		}
	}
	
	void Update () {
		if (state == 0) {
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(257,475,0);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(155,349,0);
			text.GetComponent<dfLabel>().Text="Select  weapon";
		}
		if (state == 1) {
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(506,434,0);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(155,349,0);
			text.GetComponent<dfLabel>().Text="Tap here to buy";
		}
		if (state == 2) {
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(495,491,0);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(155,349,0);
			text.GetComponent<dfLabel>().Text="Tap here to buy Ammo";
		}
		if (state == 3) {
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(541,468,0);
			// The rotation set in steps 3 and 4 is not reset by steps 0–2.
			bantay.GetComponent<dfSprite>().transform.rotation=Quaternion.Euler(0,0,132);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(59,287,0);
			text.GetComponent<dfLabel>().Text="Tap here to upgrade gun";
		}
		if (state == 4) {
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(682,632,0);
			bantay.GetComponent<dfSprite>().transform.rotation=Quaternion.Euler(0,0,131);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(155,349,0);
			text.GetComponent<dfLabel>().Text="Good. Tap here to play";
		}
	}
}
