/*
 * Handles the Yes and No buttons of an unlock prompt. Either button first moves the "Unlockgun"
 * panel aside and re-enables the "Camera 3D" camera. Yes then reads RamboState.state_unlock to
 * pick one item and its fixed price. If RamboState.dola covers the price, the gun or outfit is
 * marked unlocked in RamboState and PlayerPrefs, check_unlock_shop is set and the price is
 * deducted. Otherwise ShowRoom.Instance.naptien is called.
 */
using UnityEngine;

public class UnlockGunScrip : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Dispatches on control.name, so a control with any other name leaves all state untouched.
	/// </summary>
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if(control.name=="BtNoUnlockGun")
		{
			// Both buttons close the prompt the same way: the panel goes to relative position x
			// -2000 and the 3D camera is switched back on, before any purchase logic runs.
			GameObject.Find("Unlockgun").GetComponent<dfPanel>().RelativePosition = new Vector3(-2000,0,0);
			GameObject.Find("Camera 3D").GetComponent<Camera>().enabled = true;
		}
		if(control.name=="BtYesUnlockGun")
		{
			GameObject.Find("Unlockgun").GetComponent<dfPanel>().RelativePosition = new Vector3(-2000,0,0);
			GameObject.Find("Camera 3D").GetComponent<Camera>().enabled = true;
			#region switch 
			   // Values 1 to 7 select guns at index state_unlock - 1 (0 to 6). Values 8 to 16
			   // select clothes at index state_unlock - 8 (0 to 8). Prices are fixed in each case.
			   switch(RamboState.state_unlock)
				{
				   case 1:
				      	 // The test is >=, so an exact balance is enough. With state_unlock 1 and
				      	 // dola 1200, check_unlock_gun[0] becomes 1, "unlockgun0" is saved as 1
				      	 // and dola drops to 200. With dola 999 only naptien runs.
				      	 if(RamboState.dola >=1000)
							{
								RamboState.check_unlock_gun[0]=1;
								RamboState.check_unlock_shop=true;
								// The key is built by string concatenation, so "unlockgun" + 0
								// gives "unlockgun0". This method saves only the unlock flag to
								// PlayerPrefs, not the new dola.
								PlayerPrefs.SetInt("unlockgun"+0,1);
								RamboState.dola-=1000; //tru tien khi mua sung
							}
						else
						{
							// When money is short, nothing is unlocked or deducted, and this call
							// is the only effect.
							ShowRoom.Instance.naptien();
						}
				      break;
				     case 2:
					 	if(RamboState.dola >=1500)
							{
								RamboState.check_unlock_gun[1]=1;
								RamboState.check_unlock_shop=true;
								PlayerPrefs.SetInt("unlockgun"+1,1);
								RamboState.dola-=1500; //tru tien khi mua sung
							}
						else
						{
							ShowRoom.Instance.naptien();
						}						
				      break;
				     case 3:
					 	if(RamboState.dola >=2500)
							{
								RamboState.check_unlock_gun[2]=1;
								RamboState.check_unlock_shop=true;
								PlayerPrefs.SetInt("unlockgun"+2,1);
								RamboState.dola-=2500; //tru tien khi mua sung
							}
						else
						{
							ShowRoom.Instance.naptien();
						}
				      break;
				     
				     case 4:
					 	if(RamboState.dola >=5000)
							{
								RamboState.check_unlock_gun[3]=1;
								RamboState.check_unlock_shop=true;
								PlayerPrefs.SetInt("unlockgun"+3,1);
								RamboState.dola-=5000; //tru tien khi mua sung
							}
						else
						{
							ShowRoom.Instance.naptien();
						}
				      break;
				     
				     case 5:
					 	if(RamboState.dola >=7500)
							{
								RamboState.check_unlock_gun[4]=1;
								RamboState.check_unlock_shop=true;
								PlayerPrefs.SetInt("unlockgun"+4,1);
								RamboState.dola-=7500; //tru tien khi mua sung
							}
						else
						{
							ShowRoom.Instance.naptien();
						}
				      break;
				     case 6:
					 	if(RamboState.dola >=25000)
							{
								RamboState.check_unlock_gun[5]=1;
								RamboState.check_unlock_shop=true;
								PlayerPrefs.SetInt("unlockgun"+5,1);
								RamboState.dola-=25000; //tru tien khi mua sung
							}
						else
						{
							ShowRoom.Instance.naptien();
						}
				      break;
				     case 7:
					 	if(RamboState.dola >=45000)
							{
								RamboState.check_unlock_gun[6]=1;
								RamboState.check_unlock_shop=true;
								PlayerPrefs.SetInt("unlockgun"+6,1);
								RamboState.dola-=45000; //tru tien khi mua sung
							}
						else
						{
							ShowRoom.Instance.naptien();
						}
				      break;
				  
				    // The clothes cases write check_unlock_clothes and the "unlockclothes" + index
				    // key instead, with the same check-then-deduct steps.
				    case 8:
					 	if(RamboState.dola >=7000)
							{
								RamboState.check_unlock_clothes[0]=1;
								PlayerPrefs.SetInt("unlockclothes"+0,1);
								RamboState.check_unlock_shop=true;
								RamboState.dola-=7000; //tru tien khi mua do
							}
						else
						{
							ShowRoom.Instance.naptien();
						}
				      break;
				    case 9:
				     	if(RamboState.dola >=12000)
							{
								RamboState.check_unlock_clothes[1]=1;
								PlayerPrefs.SetInt("unlockclothes"+1,1);
								RamboState.check_unlock_shop=true;
								RamboState.dola-=12000; //tru tien khi mua do
							}
						else
						{
							ShowRoom.Instance.naptien();
						}
				      break;
				     case 10:
				     	if(RamboState.dola >=25000)
							{
								RamboState.check_unlock_clothes[2]=1;
								PlayerPrefs.SetInt("unlockclothes"+2,1);
								RamboState.check_unlock_shop=true;
								RamboState.dola-=25000; //tru tien khi mua do
							}
						else
						{
							ShowRoom.Instance.naptien();
						}
				      break;
				   
				     case 11:
					 	if(RamboState.dola >=35000)
							{
								RamboState.check_unlock_clothes[3]=1;
								PlayerPrefs.SetInt("unlockclothes"+3,1);
								RamboState.check_unlock_shop=true;
								RamboState.dola-=35000; //tru tien khi mua do
							}
						else
						{
							ShowRoom.Instance.naptien();
						}
				      break;
				     
				     case 12:
				     	if(RamboState.dola >=55000)
							{
								RamboState.check_unlock_clothes[4]=1;
								PlayerPrefs.SetInt("unlockclothes"+4,1);
								RamboState.check_unlock_shop=true;
								RamboState.dola-=55000; //tru tien khi mua do
							}
						else
						{
							ShowRoom.Instance.naptien();
						}
				      break;
				   
				     case 13:
				     	if(RamboState.dola >=65000)
							{
								RamboState.check_unlock_clothes[5]=1;
								PlayerPrefs.SetInt("unlockclothes"+5,1);
								RamboState.check_unlock_shop=true;
								RamboState.dola-=65000; //tru tien khi mua do
							}
						else
						{
							ShowRoom.Instance.naptien();
						}
				      break;
				     case 14:
				     	if(RamboState.dola >=80000)
							{
								RamboState.check_unlock_clothes[6]=1;
								PlayerPrefs.SetInt("unlockclothes"+6,1);
								RamboState.check_unlock_shop=true;
								RamboState.dola-=80000; //tru tien khi mua do
							}
						else
						{
							 ShowRoom.Instance.naptien();
						}
				      break;
				     case 15:
				     	if(RamboState.dola >=120000)
							{
								RamboState.check_unlock_clothes[7]=1;
								PlayerPrefs.SetInt("unlockclothes"+7,1);
								RamboState.check_unlock_shop=true;
								RamboState.dola-=120000; //tru tien khi mua do
							}
						else
						{
							ShowRoom.Instance.naptien();
						}
				      break;
				   
				     case 16:
				     	if(RamboState.dola >=210000)
							{
								RamboState.check_unlock_clothes[8]=1;
								PlayerPrefs.SetInt("unlockclothes"+8,1);
								RamboState.check_unlock_shop=true;
								RamboState.dola-=210000; //tru tien khi mua do
							}
						else
						{
							ShowRoom.Instance.naptien();
						}
				      break;
				     // Any other state_unlock, such as 0 or above 16, makes Yes act like No: the
				     // prompt closes and nothing is bought.
				     default:
				     	break;
				}
			#endregion
		}
	}
	
	
}
