using UnityEngine;
using com.dev.util.lib.Pathfinding;

/// <summary>
/// A shot flying from the gun to the point aimed at and on along the same line, so that a target
/// that has moved away since the tap is still hit. It is removed after 2 s, or when it
/// hits a head (HeadControl), a bear (tag "Enemygau") or the boss (tag "boss"). Anything else it
/// passes is ignored.
/// </summary>
public class BulletScrip : MonoBehaviour {

	public float speed = 40f;
	private Vector3 dich;
	private Vector3 vantoc;
	private float time;
	private bool check_bay;
	private bool check_trung;

	public void SetVantoc(Vector3 target)
	{
		dich = target;
		vantoc = (target - transform.position).normalized * speed;
		check_bay = true;
		if (target != transform.position) {
			transform.rotation = Quaternion.LookRotation(target - transform.position);
		}
	}

	void Update () {
		if (!check_bay) {
			return;
		}
		time += Time.deltaTime;
		if (time > 2f) {
			Destroy(gameObject);
			return;
		}
		// It stops on the point aimed at for the frame it arrives, so a target still there is
		// touched, then flies on along the same line.
		if (transform.position == dich) {
			dich += vantoc;
		}
		transform.position = Vector3.MoveTowards(transform.position, dich, speed * Time.deltaTime);
	}

	void OnTriggerEnter(Collider hit) {
		// A removed bullet hits only once, though its object goes at the end of the frame.
		if (check_trung) {
			return;
		}
		HeadControl head = hit.GetComponent<HeadControl>();
		if (head != null) {
			if (head.enemy.GetComponent<WaypointBear>() != null) {
				head.headshotgau();
			} else {
				head.headshot();
			}
		} else if (hit.gameObject.tag == "Enemygau") {
			hit.GetComponent<WaypointBear>().shot();
		} else if (hit.gameObject.tag == "boss") {
			hit.GetComponent<WaypointBoss>().trungdan();
		} else {
			return;
		}
		check_trung = true;
		Destroy(gameObject);
	}
}
