/*
 * Spins a menu panel about Z by rotateSpeed degrees every frame.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	public GameObject panelRotation;
	public float rotateSpeed=4.0f;
	void Update () {
		panelRotation.transform.Rotate(new Vector3(0,0,rotateSpeed));
	}
}
