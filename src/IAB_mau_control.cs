/*
 * Spends in-game coins on health packs: Update shows RamboState.dola in DolaIAB2 each frame, and
 * OnClick handles four pack buttons plus a back button. A pack is bought only if dola covers its
 * price. In the Gameplay scene the health goes only to the live hp_rambo; in any other scene it
 * goes to HP_RAMBO, which is saved under the "HP" PlayerPrefs key. When coins are short, it opens
 * the IAB_dola panel, pauses time and disables the Rambo audio source.
 */
using UnityEngine;

public class IAB_mau_control : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GameObject.Find ("DolaIAB2").GetComponent<dfLabel> ().Text = formatString (RamboState.dola);
	}



	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if (control.name == "Bt_backIAB") {

			// Only hides this panel and resumes time; check_ads and check_iab are left untouched.
			GameObject.Find ("IAB_mang").GetComponent<dfPanel>().RelativePosition = new Vector3 (-10000,0,0);
			Time.timeScale=1;

		}
		
		
		if (control.name == "Bt_IAB1") {
			// Prices and gains are 1000 coins for 1 HP, 9500 for 10, 14000 for 15 and 22000 for
			// 25. With 9000 coins, this pack is bought (leaving 8000), but Bt_IAB2 is refused and
			// opens the coin panel instead.
			if(RamboState.dola >= 1000)
			{
				
				RamboState.dola -=1000;
				if(Application.loadedLevelName == "Gameplay")
				{
					RamboState.hp_rambo +=1;
				}
				else
				{
					RamboState.HP_RAMBO+=1;
					PlayerPrefs.SetFloat("HP",RamboState.HP_RAMBO);
				}
				
				
			}
			else{
				
				// Setting timeScale to 0 stops gameplay while the coin panel is shown, and
				// check_iab marks that panel as open.
				GameObject.Find ("IAB_dola").GetComponent<dfTweenVector3>().Play();
				RamboState.check_iab=true;
				Time.timeScale=0;
				GameObject.Find ("Rambo").GetComponent<AudioSource>().enabled = false;
			}
		}
		
		if (control.name == "Bt_IAB2") {
			if(RamboState.dola >= 9500)
			{
				
				RamboState.dola -=9500;
				if(Application.loadedLevelName == "Gameplay")
				{
					RamboState.hp_rambo +=10;
				}
				else
				{
					RamboState.HP_RAMBO+=10;
					PlayerPrefs.SetFloat("HP",RamboState.HP_RAMBO);
				}
				
			}
			else{
				
				GameObject.Find ("IAB_dola").GetComponent<dfTweenVector3>().Play();
				RamboState.check_iab=true;
				Time.timeScale=0;
				GameObject.Find ("Rambo").GetComponent<AudioSource>().enabled = false;
			}
		}
		
		if (control.name == "Bt_IAB3") {
			if(RamboState.dola >= 14000)
			{
				
				RamboState.dola -=14000;
				if(Application.loadedLevelName == "Gameplay")
				{
					RamboState.hp_rambo +=15;
				}
				else
				{
					RamboState.HP_RAMBO+=15;
					PlayerPrefs.SetFloat("HP",RamboState.HP_RAMBO);
				}
				
			}
			else{
				
				
				
				GameObject.Find ("IAB_dola").GetComponent<dfTweenVector3>().Play();
				RamboState.check_iab=true;
				Time.timeScale=0;
				GameObject.Find ("Rambo").GetComponent<AudioSource>().enabled = false;
			}
		}
		
		if (control.name == "Bt_IAB4") {
			if(RamboState.dola >= 22000)
			{
				
				RamboState.dola -=22000;
				if(Application.loadedLevelName == "Gameplay")
				{
					RamboState.hp_rambo +=25;
				}
				else
				{
					RamboState.HP_RAMBO+=25;
					PlayerPrefs.SetFloat("HP",RamboState.HP_RAMBO);
				}
				
			}
			else{
				
				
				
				GameObject.Find ("IAB_dola").GetComponent<dfTweenVector3>().Play();
				RamboState.check_iab=true;
				Time.timeScale=0;
				GameObject.Find ("Rambo").GetComponent<AudioSource>().enabled = false;
			}
		}
		
	}
	
	
	/// <summary>
	/// Same comma grouping as IAB_dola_control.formatString: 1234 becomes "1,234".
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
