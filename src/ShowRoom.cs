using UnityEngine;

/// <summary>
/// Shop scene: naptien opens the money-pack panel when an item costs more than the player has.
/// </summary>
public class ShowRoom : MonoBehaviour {

	public static ShowRoom Instance;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Slides "IAB_dola" in and turns the 3D camera off; IAB_dola_control turns it back on when
	/// the panel closes.
	/// </summary>
	public void naptien()
	{
		GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
		RamboState.check_iab = true;
		GameObject.Find("Camera 3D").GetComponent<Camera>().enabled = false;
	}
}
