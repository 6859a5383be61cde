using UnityEngine;

/// <summary>
/// Menu scene: the quit dialog is shown while isShowQuit is true. Escape asks to quit, and the
/// dialog's buttons (ConfirmQuitClick) set or clear the flag.
/// </summary>
public class MenuOnClick : MonoBehaviour {

	public static bool isShowQuit;
	public GameObject bangthoat;

	void Start () {
		isShowQuit = false;
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			isShowQuit = true;
		}
		bangthoat.SetActive(isShowQuit);
	}
}
