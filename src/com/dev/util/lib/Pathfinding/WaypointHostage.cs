/*
 * Moves a hostage along a Path after an initial delay, halting once it has reached waypoint
 * destinationWaypoint and facing Rambo at each reached waypoint. It is freed when the RamboState
 * captor flag chosen by state turns false. After 0.5 seconds, or 3 seconds if that flag was false
 * while its index was 1, it sets the Animator's bay flag, shows hieuungbay, spawns a coin or adds
 * one health, and updates rescue tallies and achievements once. It then resumes the path and is
 * destroyed when the index wraps to 0.
 */
using UnityEngine;


namespace com.dev.util.lib.Pathfinding
{
	public class WaypointHostage : MonoBehaviour {
	public Path path;
	public float speed;
	public int destinationWaypoint = 0;
	public int currentWaypoint = 0;
	public bool move=true;
	Vector3 velocity = new Vector3();
	/// <summary>
	/// 1 waits on check_hostage1 and 2 on check_hostage2, which BankinhLudanNo clears when it kills
	/// Enemyvip1 or Enemyvip2.
	/// </summary>
	public int state=1;
	Animator ani;
	public float time_delay;
	float time = 0.0f;
	/// <summary>
	/// Guards the reward and tally block so it runs once per hostage.
	/// </summary>
	bool check_taophanthuong =true;
	
	
	float time_hostage=0.0f;
	bool check_dacuu=false;
	
	bool check_dichchettruoc = false;
	
	public GameObject hieuungbay;
	
	public GameObject coin;
	
	
	void Start () {
		
		ani = gameObject.GetComponent<Animator>();
		gameObject.transform.position = path.waypointList[0].waypointPos;
		
	}

	// Update is called once per frame
	void Update () {
		
		
		if(check_dacuu==true)
		{
			time_hostage += Time.deltaTime;
			
			if(check_dichchettruoc == false)
			{
				if(time_hostage > 0.5f)
				{
						
					move = true;
					if(check_taophanthuong==true)
					{
						ani.SetBool("bay",true);
						hieuungbay.SetActive(true);
						
						GameObject.Find("ms").GetComponent<MusicControl>().play_giaithoatcontin();
						// Random.Range with ints excludes 10, so rolls 5 to 9 of 1 to 9 drop a
						// coin (5 in 9) and 1 to 4 give one health.
						if(Random.Range(1,10)>4)
						{
						Instantiate(coin,gameObject.transform.position + new Vector3(0,0.5f,0),
						coin.transform.rotation);
						
					}else{
						GameObject.Find("iconmau").GetComponent<dfTweenVector2>().Play();
						
						RamboState.hp_rambo+=1;
					}
					
				check_taophanthuong = false;
				
				
				AchievementState.number_hostage_dacuu=AchievementState.number_hostage_dacuu+1;
				// Only this 0.5 s branch shows unlock notices; the 3 s branch sets the same slots
				// silently.
				if(AchievementState.number_hostage_dacuu  >= 1 && AchievementState.achievement[49] == 0)
				{
					AchievementState.achievement[49] = 1;
					PlayerPrefs.SetInt("stateachievement49",1);
					GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("50","Save one hostage",3);
				}
				if(AchievementState.number_hostage_dacuu  >= 100 && AchievementState.achievement[50] == 0)
				{
					AchievementState.achievement[50] = 1;
					PlayerPrefs.SetInt("stateachievement50",1);
					GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("100","Save 100 hostage",3);
				}
				
				
				// Rescues also feed number_hostage, the tally a blast raises for killed hostages.
				AchievementState.number_hostage=AchievementState.number_hostage+1;
							if(AchievementState.achievement[25] == 0 && AchievementState.number_hostage >= 10)
							{
								AchievementState.achievement[25] = 1;
								PlayerPrefs.SetInt("stateachievement25",1);
							}
							if(AchievementState.achievement[26] == 0 && AchievementState.number_hostage >= 100)
							{
								AchievementState.achievement[26] = 1;
								PlayerPrefs.SetInt("stateachievement26",1);
							}
					}
				}
			}else{
				if(time_hostage > 3.0f)
				{
					
					move = true;
					if(check_taophanthuong==true)
					{
						ani.SetBool("bay",true);
						hieuungbay.SetActive(true);
						if(Random.Range(1,10)>4)
						{
						Instantiate(coin,gameObject.transform.position + new Vector3(0,0.5f,0),
						coin.transform.rotation);
						
					}else{
						GameObject.Find("iconmau").GetComponent<dfTweenVector2>().Play();
						
						RamboState.hp_rambo+=1;
					}
					
				check_taophanthuong = false;
					
					GameObject.Find("ms").GetComponent<MusicControl>().play_giaithoatcontin();
					
				AchievementState.number_hostage_dacuu=AchievementState.number_hostage_dacuu+1;
				if(AchievementState.number_hostage_dacuu  >= 1 && AchievementState.achievement[49] == 0)
				{
					AchievementState.achievement[49] = 1;
					PlayerPrefs.SetInt("stateachievement49",1);
				}
				if(AchievementState.number_hostage_dacuu  >= 100 && AchievementState.achievement[50] == 0)
				{
					AchievementState.achievement[50] = 1;
					PlayerPrefs.SetInt("stateachievement50",1);
				}
				
				
				AchievementState.number_hostage=AchievementState.number_hostage+1;
							if(AchievementState.achievement[25] == 0 && AchievementState.number_hostage >= 10)
							{
								AchievementState.achievement[25] = 1;
								PlayerPrefs.SetInt("stateachievement25",1);
							}
							if(AchievementState.achievement[26] == 0 && AchievementState.number_hostage >= 100)
							{
								AchievementState.achievement[26] = 1;
								PlayerPrefs.SetInt("stateachievement26",1);
							}
					}
				}
			}
			
		}
		
		// The index advances right after a waypoint is reached, so this holds once waypoint
		// destinationWaypoint is reached: destination 2 stops the hostage when the index becomes
		// 3.
		if((currentWaypoint-1)==destinationWaypoint)
		{
			if(check_dacuu == false)
			{
				move = false;
			}
			
			
			if(state ==1 && RamboState.check_hostage1==false)
			{
				check_dacuu = true;	
			}
			if(state ==2 && RamboState.check_hostage2==false)
			{
				check_dacuu = true;	
			}
			
		}
		
		
		//Rambo di chet truoc ----------------------------------------VOI GIAI THOAT Bi GIET------------------------------------
		if(state ==1 && currentWaypoint == 1 && RamboState.check_hostage1==false)
			{
				// When the captor flag is already false while the index is 1, the release waits 3
				// s instead of 0.5 s.
				check_dichchettruoc =true;
			}
		
		if(state ==2 && currentWaypoint == 1 && RamboState.check_hostage2==false)
			{
				check_dichchettruoc =true;
			}
		//----------------------------------------------------------------
		
		if(currentWaypoint == 0&& check_dacuu == true)
		{			
			// Freed hostages leave the scene when the index wraps to 0 after the last waypoint.
			Destroy(gameObject);
		}
		
		
		//xac dinh thoi gian bat dau chay
		if(time <= time_delay)
		{
			// Counts up until just past time_delay; movement starts once it exceeds that.
			time += Time.deltaTime;
		}
		if ( path!= null) 
		{
			//xac dinh diem den va di chuyen
				if ( path.isReachWaypoint(transform.position,currentWaypoint) ) 
				{
					currentWaypoint = (currentWaypoint + 1) % path.waypointList.Length;
					if(check_dacuu==false)
					{
						// A captive hostage faces Rambo at each reached waypoint; once freed it
						// faces its direction of travel instead.
						transform.LookAt(GameObject.Find("Rambo").transform);
					}
				} else {
					if ( path.isValidWaypointIndex(currentWaypoint) == true ) 
					{
						
						if(move == true && time > time_delay)
						{
							velocity = (path.waypointList[currentWaypoint].waypointPos - transform.position).normalized * speed	* Time.deltaTime;
							transform.position += velocity;
							if(check_dacuu==true)
							{
								transform.rotation = Quaternion.LookRotation(velocity);
							}
						}
					}
				}
		}
		
	}
	}
}
