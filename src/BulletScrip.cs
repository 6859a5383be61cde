using UnityEngine;
using com.dev.util.lib.Pathfinding;

/// <summary>
/// A shot flying from the gun to the point aimed at. It is removed the frame after it arrives, or
/// when it hits a head (HeadControl), a bear (tag "Enemygau") or the boss (tag "boss"). Anything
/// else it passes is ignored.
/// </summary>
public class BulletScrip : MonoBehaviour {

	public float speed = 40f;
	private Vector3 dich;
	private bool check_bay;
	private bool check_trung;

	public void SetVantoc(Vector3 target)
	{
		dich = target;
		check_bay = true;
		if (target != transform.position) {
			transform.rotation = Quaternion.LookRotation(target - transform.position);
		}
	}

	void Update () {
		if (!check_bay) {
			return;
		}
		// Arrived last frame: the arrival frame is left for a trigger on the target itself.
		if (transform.position == dich) {
			Destroy(gameObject);
			return;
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
