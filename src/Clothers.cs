using UnityEngine;

/// <summary>
/// Rambo's health limits. A run starts at full health, HP_RAMBO; a revive (saveme) restores
/// min_hprambo.
/// </summary>
public class Clothers : MonoBehaviour {

	public float max_hprambo;
	public float min_hprambo = 1;

	void Start () {
		max_hprambo = RamboState.HP_RAMBO;
		RamboState.hp_rambo = max_hprambo;
	}
}
