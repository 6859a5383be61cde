using UnityEngine;

namespace com.dev.util.lib.Pathfinding
{
	/// <summary>
	/// Regular enemy that is not a bear (tags Enemy, Enemymonkey, Enemyhippo). After a random delay
	/// it walks its path, stands time_ban seconds at each waypoint reached shooting at "Rambo", and
	/// on each kill respawns at waypoint 0 after a new delay until its lives (MANG) run out.
	/// </summary>
	public class WaypointAgent : MonoBehaviour
	{
		public Path path;
		public int currentWaypoint = 1;
		public float speed_run = 4f;
		public bool move = true;
		public bool checkMove;
		public GameObject xuong1;
		public GameObject xuong2;
		public GameObject model;
		public int MANG = 3;
		private int mang;
		//thoi gian dung ban o moi waypoint
		public float time_ban = 3f;
		private float time_dungban;
		public GameObject chuotgia;
		public int state_hostage;

		private Animator ani;
		private Vector3 velocity;
		private float time_delay;
		private float time;
		// da chet, cho hoi sinh
		private bool check_chet;

		private void Start()
		{
			currentWaypoint = 1;
			mang = MANG;
			time_dungban = time_ban;
			// Integer Random.Range excludes the upper bound: a whole 0 to 6 seconds.
			time_delay = Random.Range(0, 7);
			ani = gameObject.GetComponent<Animator>();
			if (path != null && path.isValidWaypointIndex(currentWaypoint))
			{
				transform.position = path.waypointList[0].waypointPos;
			}
			else
			{
				Debug.Log("The WaypointAgent of \"" + name + "\" doesn't have a Path with two or more waypoints.");
			}
		}

		private void Update()
		{
			if (time <= time_delay)
			{
				time += Time.deltaTime;
			}
			// Shown again, and hittable, once the respawn delay is over.
			if (check_chet && time > time_delay)
			{
				check_chet = false;
				hien(true);
			}
			time_dungban += Time.deltaTime;
			if (path == null)
			{
				return;
			}
			if (path.isReachWaypoint(transform.position, currentWaypoint))
			{
				checkMove = false;
				time_dungban = 0;
				currentWaypoint = (currentWaypoint + 1) % path.waypointList.Length;
				ani.SetBool("chay", false);
				ani.SetBool("shot", true);
				transform.LookAt(GameObject.Find("Rambo").transform);
			}
			else if (path.isValidWaypointIndex(currentWaypoint) && move && time > time_delay && time_dungban >= time_ban)
			{
				checkMove = true;
				velocity = (path.waypointList[currentWaypoint].waypointPos - transform.position).normalized * speed_run * Time.deltaTime;
				transform.position += velocity;
				transform.rotation = Quaternion.LookRotation(velocity);
				ani.SetBool("chay", true);
				ani.SetBool("shot", false);
			}
		}

		// called by HeadControl
		public void head_shot()
		{
			if (check_chet)
			{
				return;
			}
			GameObject.Find("IconHeadshot").GetComponent<dfSprite>().Opacity = 1;
			GameObject.Find("Cube").GetComponent<Control>().play_headshot();
			Instantiate(chuotgia, transform.position + GetComponent<EnemyScrip>().lech, transform.rotation);
			chet();
		}

		// called by BankinhLudanNo, which spawns the corpse itself
		public void kill_grenade()
		{
			if (check_chet)
			{
				return;
			}
			chet();
		}

		private void chet()
		{
			GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "150");
			RamboState.dola += 150;
			GameObject.Find("Cube").GetComponent<Control>().playchuotchet();
			RamboState.combo++;
			RamboState.score += 10f;
			if (RamboState.combo > 0 && RamboState.hp_rambo > 0)
			{
				GameObject.Find("combo").GetComponent<dfTweenVector3>().Play();
				GameObject.Find("combonumber").GetComponent<dfTweenVector3>().Play();
			}
			if (tag == "Enemy")
			{
				AchievementState.number_mouse++;
			}
			if (tag == "Enemymonkey")
			{
				AchievementState.number_monkey++;
			}
			if (tag == "Enemyhippo")
			{
				AchievementState.number_hippo++;
			}
			if (state_hostage == 1)
			{
				RamboState.check_hostage1 = false;
			}
			if (state_hostage == 2)
			{
				RamboState.check_hostage2 = false;
			}
			mang--;
			if (mang <= 0)
			{
				Destroy(gameObject);
				return;
			}
			// Back to waypoint 0, hidden, for a whole 1 to 4 seconds.
			check_chet = true;
			hien(false);
			time_delay = Random.Range(1, 5);
			time = 0;
			time_dungban = time_ban;
			checkMove = false;
			currentWaypoint = 1;
			transform.position = path.waypointList[0].waypointPos;
			ani.SetBool("chay", false);
			ani.SetBool("shot", false);
		}

		private void hien(bool bat)
		{
			xuong1.SetActive(bat);
			xuong2.SetActive(bat);
			model.SetActive(bat);
			GetComponent<BoxCollider>().enabled = bat;
		}
	}
}
