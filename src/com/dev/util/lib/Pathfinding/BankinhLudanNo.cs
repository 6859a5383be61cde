/*
 * Acts as a grenade blast volume that lives about 0.1 seconds and reacts to each collider entering
 * it according to that collider's tag. Ordinary enemies are passed to kill_grenade on their
 * waypoint script and replaced by corpse prefabs, and bosses get trungdan. Captors and explosive
 * props are destroyed, and a hit hostage costs the player one health and the combo. Killing a
 * captor clears the RamboState flag that WaypointHostage waits on to free its hostage.
 */
using UnityEngine;
namespace com.dev.util.lib.Pathfinding
{
	public class BankinhLudanNo : MonoBehaviour {
	/// <summary>
	/// Age in seconds; past 0.1 the blast destroys itself, so only colliders touching it in that
	/// window are affected.
	/// </summary>
	float time;
	public GameObject chuotgia;
	public GameObject hieuungno;
	public GameObject hostage_gia;
	
	public GameObject gaugia;
	public GameObject khigia;
	public GameObject hamagia;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		if(time > 0.1f)
		{
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider hit) {
		
		// During the tutorial (check_huongdan 0), a blast at tutorial step 33 switches it to step
		// 4.
		if(RamboState.check_huongdan == 0){
			if(GameObject.Find("Tutorial").GetComponent<TutorialControl>().state == 33){
				GameObject.Find("Tutorial").GetComponent<TutorialControl>().state = 4;
			}
		}
		
		if(hit.gameObject.tag == "raochan" ||hit.gameObject.tag == "Rambo")
		 {
			Physics.IgnoreCollision(hit.gameObject.collider,this.collider);
		}
		
		if (hit.gameObject.tag == "Enemy")
		{
			hit.GetComponent<WaypointAgent>().kill_grenade();
			// Unlike the other enemy tags, the plain Enemy corpse appears only at quality 4.
			if(RamboState.qualitys==4){
			Instantiate(chuotgia,transform.position + new Vector3(0,1.5f,0),
				hit.transform.rotation);
			}
			Destroy(gameObject);
		}
		
		if (hit.gameObject.tag == "Enemymonkey")
		{
			hit.GetComponent<WaypointAgent>().kill_grenade();
			Instantiate(khigia,transform.position + new Vector3(0,1.5f,0),
				hit.transform.rotation);
			Destroy(gameObject);
		}
		
		if (hit.gameObject.tag == "Enemygau")
		{
			hit.GetComponent<WaypointBear>().kill_grenade();
			Instantiate(gaugia,transform.position + new Vector3(0,1.5f,0),
				hit.transform.rotation);
			Destroy(gameObject);
		}
		
		if (hit.gameObject.tag == "Enemyhippo")
		{
			hit.GetComponent<WaypointAgent>().kill_grenade();
			Instantiate(hamagia,transform.position + new Vector3(0,1.5f,0),
				hit.transform.rotation);
			Destroy(gameObject);
		}
		
		if (hit.gameObject.tag == "Enemyvip1")
		{
			
			Destroy(gameObject);
			// Destroy is deferred to the end of the frame, so hit's transform and EnemyScrip are
			// still readable on the next line.
			Destroy(hit.gameObject);
			Instantiate(chuotgia,hit.transform.position+hit.GetComponent<EnemyScrip>().lech + new Vector3(0,1.5f,0),
				hit.transform.rotation);
				
			RamboState.check_hostage1 = false;
		}
		
		
		if (hit.gameObject.tag == "Enemyvip2")
		{
			
			Destroy(gameObject);
			Destroy(hit.gameObject);
			Instantiate(chuotgia,hit.transform.position+hit.GetComponent<EnemyScrip>().lech + new Vector3(0,1.5f,0),
				hit.transform.rotation);
			RamboState.check_hostage2 = false;
		}
		
		if (hit.gameObject.tag == "boss")
		{
			Destroy(gameObject);
			hit.GetComponent<WaypointBoss>().trungdan();
		}
		
		if (hit.gameObject.tag == "bossfly")
		{
			Destroy(gameObject);
			hit.GetComponent<WaypointFlyboss>().trungdan();
		}
		
		// number_hostage is the same tally WaypointHostage raises on a rescue; reaching 10 and 100
		// unlocks slots 25 and 26.
		if (hit.gameObject.tag == "hostage")
		{
			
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
			
			Destroy(gameObject);// vien dan cham
			Destroy(hit.gameObject);
			
			Instantiate(hostage_gia,hit.transform.position + new Vector3(0,0.5f,0),
				hit.transform.rotation);//con tin bi giet
				
				TouchScreen.check_chieuden_nhanvat= true;//giat
				
				RamboState.hp_rambo-=1;//tru mau nhan vat
				
				RamboState.combo = 0;//reset combo
				
				
				GameObject.Find("ms").GetComponent<MusicControl>().play_cintinchet();
		}
		
		// Explosive props are removed with a sound; the effect spawns only at quality 4.
		if (hit.gameObject.tag == "vatno")
		{
			Destroy(gameObject);// vien dan cham
			Destroy(hit.gameObject);
			
			GameObject.Find("ms").GetComponent<MusicControl>().play_otono();
			if(RamboState.qualitys==4){
				
				Instantiate(hieuungno,hit.transform.position + new Vector3(0,0.8f,0),
					hieuungno.transform.rotation);
			}
		}
	}
	}
}
