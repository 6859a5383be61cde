/*
 * Fashion shop tutorial overlay that, like the weapon shop one, places the hand sprite and hint
 * for each value of the public state field from 0 to 3, and never changes state itself. It stays
 * alive only when RamboState.level is 4 and huongdan_fashion is not 1. Otherwise Start destroys
 * it.
 */
using UnityEngine;

public class TutorialShopFashion : MonoBehaviour {

	public int state;
	public GameObject bantay;
	public GameObject text;
	void Start () {
		state = 0;
		if(RamboState.huongdan_fashion ==1||RamboState.level!=4){
			Destroy(this.gameObject);
		}
	}
	
	void Update () {
		if (state == 0) {
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(665,492,0);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(318,503,0);
			text.GetComponent<dfLabel>().Text="Select Fashion";
		}
		if (state == 1) {
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(207,674,0);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(35,496,0);
			text.GetComponent<dfLabel>().Text="Select Fashion";
		}
		if (state == 2) {
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(423,676,0);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(35,496,0);
			text.GetComponent<dfLabel>().Text="Tap here to buy";
		}
		if (state == 3) {
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(548,858,0);
			bantay.GetComponent<dfSprite>().transform.rotation=Quaternion.Euler(0,0,131);
			
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(85,676,0);
			text.GetComponent<dfLabel>().Text="Good. Tap here to play";
		}
	}
}
