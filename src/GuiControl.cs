/*
 * Every frame, mirrors the player's weapon state and health onto the HUD by lighting one of two
 * weapon icons and sizing a health bar.
 */
using UnityEngine;
using com.dev.util.lib.Pathfinding;

public class GuiControl : MonoBehaviour {
	public GameObject luudansang;
	public GameObject sungsang;
	private GameObject hienthimau;

	void Start () {
		hienthimau = GameObject.Find ("hienthimau");
	}
	void Update () {
		// If the weapon state matches neither constant, both icons keep their previous state.
		if (RamboState.state_vukhi == RamboState.RAMBO_LUUDAN) {
			luudansang.SetActive(true);
			sungsang.SetActive (false);
		} 
		if (RamboState.state_vukhi == RamboState.RAMBO_SUNG) {
			luudansang.SetActive(false);
			sungsang.SetActive (true);
		}
		// Bar width is current hp divided by max hp, scaled to a full width of 111.
		hienthimau.GetComponent <dfSprite>().Width=(int)((RamboState.hp_rambo/GameObject.Find("Rambo").GetComponent<Clothers>().max_hprambo)*111f);
		// Clamps the bar at full width when hp exceeds max.
		if(hienthimau.GetComponent <dfSprite>().Width>=111f)
		{
			hienthimau.GetComponent <dfSprite>().Width=111;
		}
	}
}
