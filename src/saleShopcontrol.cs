using UnityEngine;

public class saleShopcontrol : MonoBehaviour {
public GameObject v1;
public GameObject v2;
public GameObject v3;
public GameObject v4;
public GameObject v5;
	// Use this for initialization
	void Start () {
		// check_sale is read only once, at Start. A later change won't show or hide these five
		// objects.
		if(RamboState.check_sale==false)
			{
				v1.SetActive(false);
				v2.SetActive(false);
				v3.SetActive(false);
				v4.SetActive(false);
				v5.SetActive(false);
			}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
