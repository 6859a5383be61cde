using UnityEngine;

public class SaleControl : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				// Both flags must be true to keep the banner.
				if (RamboState.check_sale == false || RamboState.check_off_sale == false) {
						Destroy (GameObject.Find ("Sale"));		
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
		}

		public void OnClick (dfControl control, dfMouseEventArgs mouseEvent)
		{
				// Clearing check_off_sale makes Start remove the banner on every later load.
				Destroy (GameObject.Find ("Sale"));
				RamboState.check_off_sale = false;
		}
}
