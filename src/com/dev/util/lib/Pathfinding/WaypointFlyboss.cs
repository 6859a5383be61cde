/*
 * Drives a flying boss along a Path while turning to face Rambo, spinning its rotor parts every
 * frame. Hits arrive through trungdan, which costs one hit point and starts a short blink. Once
 * hit points run out, Update adds 2000 dola, calls creat_text with "2000", spawns an explosion and
 * removes the boss. Its audio source is enabled only while Rambo is within 12 units.
 */
using UnityEngine;

namespace com.dev.util.lib.Pathfinding
{
	public class WaypointFlyboss : MonoBehaviour {
	public float speed = 2.0f;
	public Path path;
	public int currentWaypoint = 1;
	public bool isLooping = true;
	public bool move = true;
	public int destinationWaypoint = 0;
	Vector3 velocity = new Vector3();
	
	public int HP = 2;
	/// <summary>
	/// Working copy of HP shifted by mode: with HP 2, mode 3 gives 32 hits.
	/// </summary>
	private int hp;
	bool check_nhap_nhay=false;
	float time_nhap_nhay;
	public GameObject model;
	public Transform quatdit;
	public Transform canhquat;
	GameObject rambo;
	
	bool check_thabom=false;
	float time_thabom=0.0f;
	public GameObject bommaybay;
	
	public GameObject no;
	
	void Start () {
		hp = HP;
		if(RamboState.mode==1)
			hp-=10;
		if(RamboState.mode==3)
			hp+=30;
			
		rambo = GameObject.Find("Rambo");
		check_nhap_nhay = false;
		time_nhap_nhay =0.0f;
		// With a usable start index the boss is placed on waypoint 0, so it first flies toward
		// waypoint 1.
		if ( path!= null && path.isValidWaypointIndex(currentWaypoint) ) 
		{
			transform.position =	path.waypointList[0].waypointPos;
		}else
		if ( path== null) 
		{
			Debug.Log("The WaypointAgent of \""+name+"\" doesn't have any Path.\n- You need to create a new Path, then drag and drop into WaypointAgent Path field.\n- To create Path, you have to select this GameObject and find: AI Extension -> Pathfinding -> Waypoint -> Create Path");
			return;
		}else
		{
			Debug.Log("The Path in WaypointAgent of \""+name+"\" don't have any Waypoint. You can add more waypoints by select Path, and edit components of that Path");
			return;
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(hp<=0)
		{
			GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position,"2000");
			RamboState.dola+=2000;
			// Destroy takes effect at the end of the frame, so the explosion and sound below still
			// run.
			Destroy(gameObject);
			Instantiate(no,transform.position,no.transform.rotation);
			GameObject.Find("ms").GetComponent<MusicControl>().play_otono();
		}
		
		// Blink pattern: hidden for 0 to 0.1 s, shown to 0.2, hidden to 0.3, then shown and reset;
		// a hit mid-blink only keeps the flag set.
		if(check_nhap_nhay==true)
		{
			time_nhap_nhay += Time.deltaTime;
			if(time_nhap_nhay < 0.1f)
			{
				model.SetActive(false);
			}
			if(time_nhap_nhay >= 0.1f && time_nhap_nhay < 0.2f)
			{
				model.SetActive(true);
			}
			if(time_nhap_nhay >= 0.2f && time_nhap_nhay < 0.3f)
			{
				model.SetActive(false);
			}
			if(time_nhap_nhay > 0.3f)
			{
				model.SetActive(true);
				check_nhap_nhay= false;
				time_nhap_nhay =0.0f;
			}
			
		}
		
		if(Vector3.Distance(transform.position,rambo.transform.position) < 12.0f)
		{
			check_thabom = true;
			GetComponent<AudioSource>().enabled=true;
		}else{
			check_thabom = false;
			GetComponent<AudioSource>().enabled=false;
		}
		
		quatdit.Rotate(0,600 * Time.deltaTime,0);
		canhquat.Rotate(0,0,2000 * Time.deltaTime);
		
		if ( path!= null) 
		{
		
			if ( isLooping == true ) 
			{
				if ( path.isReachWaypoint(transform.position,currentWaypoint) ) 
				{
					// Wraps the index: with 4 waypoints, after index 3 it heads for 0.
					currentWaypoint = (currentWaypoint + 1) % path.waypointList.Length;
				} else {
					if ( path.isValidWaypointIndex(currentWaypoint) == true ) 
					{
						
						if(move == true)
						{
							// Step length is speed times frame time, independent of the remaining
							// distance.
							velocity = (path.waypointList[currentWaypoint].waypointPos - transform.position).normalized * speed	* Time.deltaTime;
							transform.position += velocity;
							transform.LookAt(rambo.transform);
						}
					}
				}
			} else {
				
				// Without looping the boss halts once the index equals destinationWaypoint;
				// destination 0 with 4 waypoints visits 1, 2, 3 and stops there.
				if ( currentWaypoint != destinationWaypoint ) 
				{
					
					if ( path.isReachWaypoint(transform.position ,currentWaypoint) ) 
					{
						currentWaypoint = (currentWaypoint + 1) % path.waypointList.Length;
					} else {
						if ( path.isValidWaypointIndex(currentWaypoint) == true ) {
							if(move == true)
							{
								velocity = (path.waypointList[currentWaypoint].waypointPos - transform.position).normalized * speed	* Time.deltaTime;
								transform.position += velocity;
								transform.rotation = Quaternion.LookRotation(-velocity);
							}
						}
					}
					
				}
			}
		
		}
		
	}
	
	public void trungdan()
	{
		hp-=1;
		check_nhap_nhay = true;
	}
	}
}
