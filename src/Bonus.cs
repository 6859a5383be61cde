using UnityEngine;

public class Bonus : MonoBehaviour {

	public GameObject item;
	public GameObject text;

	private string name_item;
	private int random_item;
	private float time;
	private float time2;
	private bool check;

	// Use this for initialization
	void Start () {
		check = false;
		time = 0f;
		time2 =0f;
		if(Random.Range(1,10) > 5){
		}
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		time2 += Time.deltaTime;

		// Re-roll every 0.1 s during the first three seconds, about 30 picks; after that random_item
		// stays on the last pick.
		if(time > 0.1f && time2 < 3f)
		{
			// Integer Range excludes the max, so random_item is 1 to 9, matching cases 1 to 9.
			random_item = Random.Range(1,10);
			time = 0f;
		}
				// Runs every frame, so the label and sprite show the current random_item, which is
				// also the prize granted below. Before the first roll random_item is 0 and falls to
				// default.
				switch(random_item){
				case 1:
					name_item = "heart";
					text.GetComponent<dfLabel>().Text = "+ 1";
					break;
				case 2:
					name_item = "bomb";
					text.GetComponent<dfLabel>().Text = "+ 1";
					break;
				case 3:
					name_item = "shiled";
					text.GetComponent<dfLabel>().Text = "+ 1";
					break;
				case 4:
					name_item = "thunder";
					text.GetComponent<dfLabel>().Text = "+ 1";
					break;
				case 5:
					name_item = "money_pack_1";
					text.GetComponent<dfLabel>().Text = "+ 200";
					break;
				case 6:
					name_item = "shotgun_ammo_pack_1";
					text.GetComponent<dfLabel>().Text = "+ 20";
					break;
				case 7:
					name_item = "rifle_ammo_pack_1";
					text.GetComponent<dfLabel>().Text = "+ 30";
					break;
				case 8:
					name_item = "sniper_ammo_pack_1";
					text.GetComponent<dfLabel>().Text = "+ 20";
					break;
				case 9:
					name_item = "rocket";
					text.GetComponent<dfLabel>().Text = "+ 5";
					break;
				default:
					break;
				}



				// check limits the grant to one; later frames keep showing the frozen prize.
				if(time2 > 3f && check == false)
				{
					check = true;
					switch(random_item){
					case 1:
						RamboState.HP_RAMBO ++;
						PlayerPrefs.SetFloat("hp",RamboState.HP_RAMBO);
						break;
					case 2:
						RamboState.number_grenede++;
						PlayerPrefs.SetFloat("numbergrenede",RamboState.number_grenede);
						break;
					case 3:
						RamboState.number_shield++;
						PlayerPrefs.SetFloat("numbershield",RamboState.number_shield);
						break;
					case 4:
						RamboState.number_vip++;
						PlayerPrefs.SetFloat("numbervip",RamboState.number_vip);
						break;
					case 5:
						RamboState.dola += 200;
						PlayerPrefs.SetFloat("dola",RamboState.dola);
						break;
					case 6:
						RamboState.total_bullet_sungshotgun +=20;
						PlayerPrefs.SetFloat("bulletshotgun",RamboState.total_bullet_sungshotgun);
						break;
					case 7:
						RamboState.total_bullet_sungtia +=30;
						PlayerPrefs.SetFloat("bullettia",RamboState.total_bullet_sungtia);
						break;
					case 8:
						RamboState.total_bullet_sungngam +=20;
						PlayerPrefs.SetFloat("bulletngam",RamboState.total_bullet_sungngam);
						break;
					case 9:
						RamboState.total_bullet_sung_tenlua +=5;
						PlayerPrefs.SetFloat("bullettenlua",RamboState.total_bullet_sung_tenlua);
						break;
					default:
						break;
					}


				}

		item.GetComponent<dfSprite> ().SpriteName = name_item;
	}
}
