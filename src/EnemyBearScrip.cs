using UnityEngine;
using com.dev.util.lib.Pathfinding;

/// <summary>
/// Where a bear's corpse spawns, relative to the bear. It also holds the bear (WaypointBear.move)
/// time_ban seconds at each waypoint it reaches, while its Animator's "shot" is on; a kill sends
/// it on at once.
/// </summary>
public class EnemyBearScrip : MonoBehaviour {

	public Vector3 lech;
	//thoi gian dung ban o moi waypoint
	public float time_ban = 3f;
	private float time_dungban;
	private Animator ani;
	private WaypointBear bear;

	void Start () {
		ani = GetComponent<Animator>();
		bear = GetComponent<WaypointBear>();
	}

	void Update () {
		if (!ani.GetBool("shot")) {
			time_dungban = 0;
			return;
		}
		time_dungban += Time.deltaTime;
		bear.move = time_dungban >= time_ban;
	}
}
