using UnityEngine;

/// <summary>
/// The rocket of gun 29. It flies to the point aimed at and blows up there with the blast
/// prefab, or earlier on a hit: a head (HeadControl) or any object the blast acts on (tags
/// starting with "Enemy", "boss", "bossfly", "hostage", "vatno"). Anything else it passes, such
/// as Rambo and the fence, is ignored.
/// </summary>
public class BulletScrip_Tenlua : MonoBehaviour {

	public float speed = 20f;
	//vu no (prefab co BankinhLudanNo)
	public GameObject no;
	private Vector3 dich;
	private bool check_bay;
	private bool check_no;

	public void SetVantoc(Vector3 target)
	{
		dich = target;
		check_bay = true;
		if (target != transform.position) {
			transform.rotation = Quaternion.LookRotation(target - transform.position);
		}
	}

	void Update () {
		if (!check_bay || check_no) {
			return;
		}
		// Arrived last frame: the arrival frame is left for a trigger on the target itself.
		if (transform.position == dich) {
			phatno();
			return;
		}
		transform.position = Vector3.MoveTowards(transform.position, dich, speed * Time.deltaTime);
	}

	void OnTriggerEnter(Collider hit) {
		string tag = hit.gameObject.tag;
		if (!check_no && (hit.GetComponent<HeadControl>() != null || tag.StartsWith("Enemy") || tag == "boss" || tag == "bossfly" || tag == "hostage" || tag == "vatno")) {
			phatno();
		}
	}

	// The blast once only, though the rocket's object goes at the end of the frame.
	void phatno()
	{
		check_no = true;
		Instantiate(no, transform.position, no.transform.rotation);
		Destroy(gameObject);
	}
}
