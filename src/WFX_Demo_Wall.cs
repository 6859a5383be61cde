/*
 * On a click, raycasts against this collider and places a particle from demo at the hit point,
 * facing along the surface normal.
 */
using UnityEngine;

public class WFX_Demo_Wall : MonoBehaviour {

	public WFX_Demo demo;
	
	void OnMouseDown()
    {
		RaycastHit hit = new RaycastHit ();
		
        if (collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 9999))
        {
			GameObject part = demo.spawnParticle();
			part.transform.position = hit.point;
			part.transform.rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
        }
    }
}
