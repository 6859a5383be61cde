/*
 * Runs the coin-purchase panel: each frame it shows RamboState.dola comma-grouped in DolaIAB1,
 * buttons start OpenIAB purchases by product id, and the back button hides the panel, resumes time
 * and clears check_iab, undoing the pause IAB_mau_control sets when it opens this panel.
 */
using UnityEngine;

public class IAB_dola_control : MonoBehaviour {
	
	
	void Start () {
		// Once check_ads is 1, the remove-ads button is hidden.
		if (RamboState.check_ads==1) {
			if (GameObject.Find("Bt_removeAds")) {
				GameObject.Find("Bt_removeAds").SetActive (false);
			}
		}
	}

	void Update () {
		GameObject.Find ("DolaIAB1").GetComponent<dfLabel> ().Text = formatString (RamboState.dola);
	}
	


	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if (control.name == "Bt_backIAB") {
			
			// The panel is hidden by moving it far off screen, not by deactivating it.
			GameObject.Find ("IAB_dola").GetComponent<dfPanel>().RelativePosition = new Vector3 (-10000,0,0);
			Time.timeScale=1;
			RamboState.check_iab =false;
			if(Application.loadedLevelName=="Shop")
			{
				
				GameObject.Find("Camera 3D").GetComponent<Camera>().enabled=true;
				
			}
			
		}
		if (control.name == "Bt_IAB1") {
			OnePF.OpenIAB.purchaseProduct ("buydola1","");
		}
		if (control.name == "Bt_IAB2") {
			OnePF.OpenIAB.purchaseProduct ("buydola2","");
		}
		if (control.name == "Bt_IAB3") {
			OnePF.OpenIAB.purchaseProduct ("buydola3","");
		}
		if (control.name == "Bt_IAB4") {
			OnePF.OpenIAB.purchaseProduct ("buydola4","");
		}
		if (control.name == "Bt_removeAds") {
			OnePF.OpenIAB.purchaseProduct ("removeads","");
		}
		
		
		if (control.name == "Bt_FreeIAB") {
			if(GameObject.Find("Freecoin")!=null)
				GameObject.Find("Freecoin").GetComponent<dfTweenVector3>().Play();
		}
		
	}
	
	
	/// <summary>
	/// Walks the digits right to left, adding a comma after every third digit unless it is the
	/// leading one, then reverses the result: 1234567 becomes "765,432,1", then "1,234,567"; 123456
	/// gets no leading comma.
	/// </summary>
	public string formatString(int numb)
	{
		string str = numb+"";
		string newString = "";
		int count = 0;
		for (int i = str.Length-1; i>=0; i--)
		{
			count++;
			if(count%3==0 && count != str.Length)
			{
				newString +=(str[i]) + ",";
			}
			else
				newString += (str[i]);
		}
		string formatString = "";
		for (int j = newString.Length-1; j>=0; j--)
		{
			formatString +=(newString[j]);
		}
		return formatString;
	}
}
