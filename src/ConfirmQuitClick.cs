/*
 * Routes quit-dialog clicks by the clicked control's name: quit saves preferences and exits, no
 * hides the dialog, and yes opens a store page.
 */
using UnityEngine;

public class ConfirmQuitClick : MonoBehaviour {
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if(control.name=="Button Quit")
		{
			MenuOnClick.isShowQuit=true;
			// Saving before Application.Quit writes pending PlayerPrefs changes before the app
			// closes.
			PlayerPrefs.Save();
			Application.Quit();
		}
		else if(control.name=="Button No")
		{
			MenuOnClick.isShowQuit=false;
		}
		else if(control.name=="Button Yes")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dev.superskycat");
		}
	}
}
