/*
 * Handles the difficulty screen: Escape or Bt_back fades back to Menu, while any other button sets
 * RamboState.mode (easy 1, normal 2, hardest 3) and fades to ChooseMap.
 */
using UnityEngine;

public class ModeControl : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			AutoFade.LoadLevel("Menu",0.8f,0.8f,Color.black);
		}
	}
	
	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		
		if (control.name == "Bt_back") {
			AutoFade.LoadLevel("Menu", 0.8f, 0.8f, Color.black);
		} 
		else {
			
			if (control.name == "Bt_easy"){
				RamboState.mode =1;
			}
			if (control.name == "Bt_normal"){
				RamboState.mode =2;
			}
			if (control.name == "Bt_hardest"){
				RamboState.mode =3;
		
			}
			
			
			// An unrecognised button still loads ChooseMap and keeps the previous mode.
			AutoFade.LoadLevel("ChooseMap", 0.8f, 0.8f, Color.black);
		}
		
	}
}
