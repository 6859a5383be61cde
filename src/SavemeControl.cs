/*
 * Shows the current save-me price each frame and handles two buttons: Bt_saveme spends money to
 * continue, and Bt_over sets RamboState.Game_state to GAME_OVER and calls play_nhacthua on
 * Control.
 */
using UnityEngine;

public class SavemeControl : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
				GameObject.Find ("Dola_saveme").GetComponent<dfLabel> ().Text = RamboState.dola_saveme + "";			
		}
		public void OnClick (dfControl control, dfMouseEventArgs mouseEvent)
		{
			if (control.name == "Bt_saveme") {
						GameObject.Find ("Cube").GetComponent<Control> ().play_click ();
						// The price doubles after every purchase, so 100 then costs 200; if money
						// is short the game is paused with timeScale 0 and the IAB_dola tween
						// plays instead.
						if (RamboState.dola >= RamboState.dola_saveme) {
								RamboState.dola -= RamboState.dola_saveme;
								RamboState.dola_saveme *= 2;
								RamboState.number_start--;
								GameObject.Find ("Rambo").GetComponent<TouchScreen> ().saveme ();
						} else {
							GameObject.Find ("IAB_dola").GetComponent<dfTweenVector3>().Play();
							RamboState.check_iab =true;
							Time.timeScale = 0;
						}
				}
				if (control.name == "Bt_over") {
						GameObject.Find ("Cube").GetComponent<Control> ().play_click ();
						RamboState.Game_state = RamboState.GAME_OVER;
						GameObject.Find ("Cube").GetComponent<Control> ().play_nhacthua ();
				}
		}
}
