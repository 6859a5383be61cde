/*
 * Plays a short two-speaker dialogue scene one frame at a time, then fades to the Loading scene.
 * Start picks which conversation to play from RamboState.check_story. Update walks a state machine
 * in which each conversation is an odd state followed by the next even one. Each line appears by
 * widening a dfLabel a little every frame, so its text is uncovered from left to right. nv1 and
 * nv2 are switched on and off to show which speaker's line is being revealed, and a click skips
 * straight to the fade.
 */
using UnityEngine;

public class Story : MonoBehaviour {

	/// <summary>
	/// Current dialogue step. The odd values 1, 3, 5 and 7 are the first half of a conversation,
	/// the following even value is its second half, and 8 is the highest value used. It starts at
	/// 1, so any check_story outside 1–4 plays the first conversation.
	/// </summary>
	private int state=1;
	public GameObject text1;
	public GameObject text2;
	public GameObject text3;

	public GameObject nv1;
	public GameObject nv2;

	/// <summary>
	/// Maps story progress to the first step of its conversation: 1→1, 2→3, 3→5, 4→7. nv2 is hidden
	/// so the opening line shows only the nv1 speaker.
	/// </summary>
	void Start(){
		nv2.SetActive (false);
		if (RamboState.check_story == 1) {
			state=1;
		}
		if (RamboState.check_story == 2) {
			state=3;
		}
		if (RamboState.check_story == 3) {
			state=5;
		}
		if (RamboState.check_story == 4) {
			state=7;
		}
	}
	/// <summary>
	/// The blocks are separate ifs, not else-if, so when one block moves state on, the next block
	/// runs in the same frame and starts its first reveal at once. Width grows by a fixed 1.5 per
	/// frame, so reveal speed follows the frame rate.
	/// </summary>
	void Update () {
		if (state == 1) {
			text1.GetComponent<dfLabel> ().Text="Hey Alex ,you've a mission";
			// For example, from width 0 the check width<=312 still passes at exactly 312, so it
			// takes 209 frames to reach 313.5 and fall through to the reply.
			if(text1.GetComponent<dfLabel>().Width<=312){
				text1.GetComponent<dfLabel>().Width+=1.5f;
			}else if(text2.GetComponent<dfLabel>().Width<=177){
							nv2.SetActive(true);
							nv1.SetActive(false);
					text2.GetComponent<dfLabel> ().Text="What ??";
					text2.GetComponent<dfLabel>().Width+=1.5f;
				}else{
					// Both lines are fully shown. All three labels are cleared and their widths
					// set to 0 so the next step's reveal starts from nothing, and nv1 is restored
					// as the visible speaker.
					state=2;
					text1.GetComponent<dfLabel> ().Text=string.Empty;
					text2.GetComponent<dfLabel> ().Text=string.Empty;
					text3.GetComponent<dfLabel> ().Text=string.Empty;
					text1.GetComponent<dfLabel>().Width=0;
					text2.GetComponent<dfLabel>().Width=0;
					text3.GetComponent<dfLabel>().Width=0;
						nv1.SetActive(true);
						nv2.SetActive(false);
				}
		}
		if (state == 2) {
			text1.GetComponent<dfLabel> ().Text="Enemies surrounding the city, they";
			if(text1.GetComponent<dfLabel>().Width<=292){
				text1.GetComponent<dfLabel>().Width+=1.5f;
			}else if(text3.GetComponent<dfLabel>().Width<=365){
				text3.GetComponent<dfLabel>().Text="have our treasure! go and find it";
				text3.GetComponent<dfLabel>().Width+=1.5f;
			}else if(text2.GetComponent<dfLabel>().Width<=208){
							nv2.SetActive(true);
					text2.GetComponent<dfLabel> ().Text="Yes ,madam";
					text2.GetComponent<dfLabel>().Width+=1.5f;
				}else{
					// All three lines are shown, so the scene fades out to Loading over 0.8
					// seconds and back in over 0.8 seconds.
					AutoFade.LoadLevel("Loading",0.8f,0.8f,Color.black);
				}
		}
		if (state == 3) {
			text1.GetComponent<dfLabel> ().Text="Very good Alex , but it's not enough";
			if(text1.GetComponent<dfLabel>().Width<=302){
				text1.GetComponent<dfLabel>().Width+=1.5f;
			}else if(text2.GetComponent<dfLabel>().Width<=177){
							nv2.SetActive(true);
							nv1.SetActive(false);
					text2.GetComponent<dfLabel> ().Text="????";
					text2.GetComponent<dfLabel>().Width+=1.5f;
				}else{
					state=4;
					text1.GetComponent<dfLabel> ().Text=string.Empty;
					text2.GetComponent<dfLabel> ().Text=string.Empty;
					text3.GetComponent<dfLabel> ().Text=string.Empty;
					text1.GetComponent<dfLabel>().Width=0;
					text2.GetComponent<dfLabel>().Width=0;
					text3.GetComponent<dfLabel>().Width=0;
						nv1.SetActive(true);
						nv2.SetActive(false);
				}
		}
		if (state == 4) {
			text1.GetComponent<dfLabel> ().Text="We've just found another enemy's";
			if(text1.GetComponent<dfLabel>().Width<=282){
				text1.GetComponent<dfLabel>().Width+=1.5f;
			}else if(text3.GetComponent<dfLabel>().Width<=355){
				text3.GetComponent<dfLabel>().Text="base, go and kill them ";
				text3.GetComponent<dfLabel>().Width+=1.5f;
			}else if(text2.GetComponent<dfLabel>().Width<=208){
							nv2.SetActive(true);
					text2.GetComponent<dfLabel> ().Text="-_- ! ohhh.....";
					text2.GetComponent<dfLabel>().Width+=1.5f;
				}else{
					AutoFade.LoadLevel("Loading",0.8f,0.8f,Color.black);
				}
		}
		if (state == 5) {
			text1.GetComponent<dfLabel> ().Text="You must go to the Sun Park";
			if(text1.GetComponent<dfLabel>().Width<=302){
				text1.GetComponent<dfLabel>().Width+=1.5f;
			}else if(text2.GetComponent<dfLabel>().Width<=277){
							nv2.SetActive(true);
							nv1.SetActive(false);
					text2.GetComponent<dfLabel> ().Text="No problem , madam";
					text2.GetComponent<dfLabel>().Width+=1.5f;
				}else{
					state=6;
					text1.GetComponent<dfLabel> ().Text=string.Empty;
					text2.GetComponent<dfLabel> ().Text=string.Empty;
					text3.GetComponent<dfLabel> ().Text=string.Empty;
					text1.GetComponent<dfLabel>().Width=0;
					text2.GetComponent<dfLabel>().Width=0;
					text3.GetComponent<dfLabel>().Width=0;
						nv1.SetActive(true);
						nv2.SetActive(false);
				}
		}
		if (state == 6) {
			text1.GetComponent<dfLabel> ().Text="be careful Alex ";
			if(text1.GetComponent<dfLabel>().Width<=282){
				text1.GetComponent<dfLabel>().Width+=1.5f;
			}else if(text3.GetComponent<dfLabel>().Width<=355){
				text3.GetComponent<dfLabel>().Text="they are very dangerous";
				text3.GetComponent<dfLabel>().Width+=1.5f;
			}else if(text2.GetComponent<dfLabel>().Width<=308){
							nv2.SetActive(true);
					text2.GetComponent<dfLabel> ().Text=" Meow . . . .  !  let's fight ";
					text2.GetComponent<dfLabel>().Width+=1.5f;
				}else{
					AutoFade.LoadLevel("Loading",0.8f,0.8f,Color.black);
				}
		}
		if (state == 7) {
			text1.GetComponent<dfLabel> ().Text="Peace come back to ours ";
			if(text1.GetComponent<dfLabel>().Width<=302){
				text1.GetComponent<dfLabel>().Width+=1.5f;
			}else if(text2.GetComponent<dfLabel>().Width<=377){
						nv2.SetActive(true);
						nv1.SetActive(false);
					text2.GetComponent<dfLabel> ().Text="Congratulations , Good job ALEX";
					text2.GetComponent<dfLabel>().Width+=1.5f;
				}else{
					state=8;
					text1.GetComponent<dfLabel> ().Text=string.Empty;
					text2.GetComponent<dfLabel> ().Text=string.Empty;
					text3.GetComponent<dfLabel> ().Text=string.Empty;
					text1.GetComponent<dfLabel>().Width=0;
					text2.GetComponent<dfLabel>().Width=0;
					text3.GetComponent<dfLabel>().Width=0;
						nv1.SetActive(true);
						nv2.SetActive(false);
				}
		}
		if (state == 8) {
			text1.GetComponent<dfLabel> ().Text="phew . . .  no problem sir  :))";
			if(text1.GetComponent<dfLabel>().Width<=282){
				text1.GetComponent<dfLabel>().Width+=1.5f;
			}else if(text3.GetComponent<dfLabel>().Width<=20){
				text3.GetComponent<dfLabel>().Text=string.Empty;
				text3.GetComponent<dfLabel>().Width+=1.5f;
			}else if(text2.GetComponent<dfLabel>().Width<=208){
							nv2.SetActive(true);
					text2.GetComponent<dfLabel> ().Text="Ok...:)";
					text2.GetComponent<dfLabel>().Width+=1.5f;
				}else{
					AutoFade.LoadLevel("Loading",0.8f,0.8f,Color.black);
				}
		}
	}
	/// <summary>
	/// UI click handler that skips the rest of the dialogue from any state and fades to Loading at
	/// once.
	/// </summary>
	public void OnClick (dfControl control, dfMouseEventArgs mouseEvent){
		AutoFade.LoadLevel("Loading",0.8f,0.8f,Color.black);
	}
}
