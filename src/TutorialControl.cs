/*
 * Runs the in-game tutorial as a step counter in state, placing a pointing hand (bantay) and a
 * hint label next to the control for each step. Some steps advance here by watching game state:
 * enemies gone, the bullet count, the shield flag and check_vip. Steps 3, 33 and 6 have no exit in
 * this class, so state has to be set from outside. The last step clears the item counts, grants
 * achievement 36 once, saves that the tutorial is done and loads Gameplay.
 */
using UnityEngine;

public class TutorialControl : MonoBehaviour {

	public int state;
	public GameObject bantay;
	public GameObject text;
	public GameObject text1;
	float time;
	float time2;
	bool check;
	// Use this for initialization
	void Start () {
		check = false;
		time=0;
		time2=0;
		// A check_huongdan of 1 means the tutorial was finished, so this object removes itself. A
		// value of 0 means it is still to be played, so the mission icon and number are removed
		// from the screen.
		if (RamboState.check_huongdan == 1) {
			Destroy(this.gameObject);
		}
		if (RamboState.check_huongdan == 0) {
			Destroy(GameObject.Find("IconMission"));
			Destroy(GameObject.Find("MissionNumber"));
		}
		state = 0;
		bantay.SetActive (false);
		text.SetActive (false);
	
	}
	
	// Update is called once per frame
	void Update () {
		// Step 0 shows the intro label text1 for 3 seconds before the first hint.
		if (state == 0) {
			time+=Time.deltaTime;
			if(time>3){
				state=1;
				Destroy(text1);
			}
		}
		if (state == 1) {
			bantay.SetActive(true);
			text.SetActive(true);
			text.GetComponent<dfLabel>().Text="Tap screen to shot";
			// The hint follows whichever target enemy still exists, Dich14 first and then Dich11.
			// When neither is found, the step ends and bullet is set to 1.
			if(GameObject.Find("Dich14")!=null){
				bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(6,-163,0);
				bantay.transform.rotation=Quaternion.Euler(0,0,317);
				text.GetComponent<dfLabel>().RelativePosition=new Vector3(45,-102,0);
			}else if(GameObject.Find("Dich11")!=null){
				bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(66,-11,0);
				bantay.transform.rotation=Quaternion.Euler(0,0,317);
				text.GetComponent<dfLabel>().RelativePosition=new Vector3(93,38,0);
			}else{
				state=2;
				RamboState.bullet=1;
			}
		}
		if (state == 2) {
			text.GetComponent<dfLabel>().Text="Tap again to reload";
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(-258,175,0);
			bantay.transform.rotation=Quaternion.Euler(0,0,134);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(-216,68,0);
			// The step advances only once bullet goes above 2.
			if(RamboState.bullet>2){
				state=3;
			}
		}
		if (state == 3) {
			text.GetComponent<dfLabel>().Text="Tap grenade to change your weapon";
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(-191,181,0);
			bantay.transform.rotation=Quaternion.Euler(0,0,134);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(-137,79,0);
		}
		if (state == 33) {
			text.GetComponent<dfLabel>().Text="Tap to throw";
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(125,-10,0);
			bantay.transform.rotation=Quaternion.Euler(0,0,134);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(163,-73,0);
		}
		if (state == 4) {
			text.GetComponent<dfLabel>().Text="Tap here to active shield";
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(-123,181,0);
			bantay.transform.rotation=Quaternion.Euler(0,0,134);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(-69,79,0);
			if(GameObject.Find("Rambo").GetComponent<TouchScreen>().check_shield){
				state=5;
			}
		}
		if (state == 5) {
			text.GetComponent<dfLabel>().Text="Tap here to use extreme thunder";
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(-50,181,0);
			bantay.transform.rotation=Quaternion.Euler(0,0,134);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(-11,68,0);
			if(RamboState.check_vip){
				check=true;
			}
			// check latches once check_vip is seen, so the 4-second countdown in time2 keeps
			// running even if check_vip turns false again.
			if(check){
				time2+=Time.deltaTime;
				if(time2>4){
					state=6;
					Destroy(GameObject.Find("Dich12"));
					Destroy(GameObject.Find("Dich13"));
					Destroy(GameObject.Find("Dich15"));
					Destroy(GameObject.Find("Enemy_hama13"));
				}
			}
		} 
		if (state == 6) {
			text.GetComponent<dfLabel>().Text="Tap here when action button appear";
			bantay.GetComponent<dfSprite>().RelativePosition=new Vector3(398,181,0);
			bantay.transform.rotation=Quaternion.Euler(0,0,134);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(-70,-79,0);
			// time is held at 0 during step 6, so step 7's 5-second wait counts from when step 7
			// begins rather than from the time left over from step 0.
			time=0;
		}
		if (state == 7) {

			RamboState.number_grenede=0;
			RamboState.number_shield=0;
			RamboState.number_vip=0;
			// The achievement flag keeps it from being granted and announced more than once, and
			// the new value is also written to PlayerPrefs.
			if(AchievementState.achievement[36]==0){
				AchievementState.achievement[36]=1;
				PlayerPrefs.SetInt("stateachievement36",1);
				GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("100","Complete tutorial gameplay",3);
			}
			text.GetComponent<dfLabel>().Text="Good job!\nLet's play!";
			time+=Time.deltaTime;
			if(time>5){
				RamboState.check_huongdan = 1;
				PlayerPrefs.SetInt("huongdan",1);
				LoadInfo.saveAchievement();
				AutoFade.LoadLevel("Gameplay",0.8f,0.8f,Color.black);
				
			}
			bantay.SetActive(false);
			text.GetComponent<dfLabel>().RelativePosition=new Vector3(0,-148,0);
		}
	}
}
