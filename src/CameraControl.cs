/*
 * Picks one of three music clips at random on start, then each late update eases the camera toward
 * one of nine preset views of the object named Rambo, chosen by the static state_camera, and adds
 * a short decaying shake while check_rung is true. Update separately sets
 * RamboState.check_hiencanhbao back to true once it has been false for more than three seconds.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{

		public Material skybox1;
		public Material skybox3;
		private GameObject rambo;
		public AudioClip music1;
		public AudioClip music2;
		public AudioClip music3;
		private float timerung;
		public bool check_rung = false;
		/// <summary>
		/// Starting shake radius in world units; it is copied into shakeAmount whenever check_rung
		/// is false, so each new shake begins at full strength.
		/// </summary>
		public float CUONGDORUNG = 0.15f;
		Vector3 v;
		/// <summary>
		/// Static so other scripts can switch views; values -2 to 6 pick a preset, and any other
		/// value leaves the camera unmoved apart from shake.
		/// </summary>
		public static int state_camera;
		private int state_music;
		float shakeAmount;
		private float time_check_hiencanhbao;

		void Update ()
		{		
				// The counter only runs while the flag is false and is zeroed when it trips, so
				// each false period waits its own three seconds.
				if (RamboState.check_hiencanhbao == false) {
						time_check_hiencanhbao += Time.deltaTime;
						if (time_check_hiencanhbao > 3) {
								time_check_hiencanhbao = 0;
								RamboState.check_hiencanhbao = true;						
						}
				}
		}

		// Khởi tạo
		void Start ()
		{
				// The integer overload of Random.Range excludes its upper bound, so this yields 1,
				// 2 or 3.
				state_music = Random.Range (1, 4);
				shakeAmount = CUONGDORUNG;
				rambo = GameObject.Find ("Rambo");
				state_camera = 1;
				// Snapping onto Rambo first means the eased follow starts at the target rather
				// than travelling from wherever the camera was placed.
				transform.position = rambo.transform.position;
				switch (state_music) {
				case 1:
						audio.clip = music1;
						break;
				case 2:
						audio.clip = music2;
						break;
				case 3:
						audio.clip = music3;
						break;
				default:
						break;
				
				}
				audio.Play ();
		}
	
		// Update is called once per frame
		void LateUpdate ()
		{
			Quaternion rot;

				// Each case moves a fixed fraction of the remaining gap per frame: at 60 fps a
				// factor of 5 times deltaTime is about 0.083, so the camera covers roughly 8
				// percent of the distance each frame, and case 1 uses 8 for a quicker catch-up.
				switch (state_camera) {
				case -2:

				    rot = Quaternion.Euler (1.18f, 109f, 0.22f);
						transform.rotation = Quaternion.Slerp (transform.rotation, rot, 5f * Time.deltaTime);
						transform.position = Vector3.Lerp (transform.position, new Vector3 (rambo.transform.position.x - 2f, rambo.transform.position.y + 1.14f, rambo.transform.position.z), 5f * Time.deltaTime);
						break;
				case -1:
						
						rot = Quaternion.Euler (1.18f, 83f, 0.23f);
						transform.rotation = Quaternion.Slerp (transform.rotation, rot, 5f * Time.deltaTime);
						transform.position = Vector3.Lerp (transform.position, new Vector3 (rambo.transform.position.x - 1.7f, rambo.transform.position.y + 1.14f, rambo.transform.position.z - 1.0f), 5f * Time.deltaTime);
						break;
				case 0:
						
						rot = Quaternion.Euler (1.18f, 2.82f, 0.23f);
						transform.rotation = Quaternion.Slerp (transform.rotation, rot, 5f * Time.deltaTime);
						transform.position = Vector3.Lerp (transform.position, new Vector3 (rambo.transform.position.x + 1f, rambo.transform.position.y + 1.14f, rambo.transform.position.z - 1.9f), 5f * Time.deltaTime);
						break;
				case 1:
						
						rot = Quaternion.Euler (1.19f, 0.1f, 0.18f);
						transform.rotation = Quaternion.Slerp (transform.rotation, rot, 8f * Time.deltaTime);
						transform.position = Vector3.Lerp (transform.position, new Vector3 (rambo.transform.position.x + 0.7f, rambo.transform.position.y + 1.14f, rambo.transform.position.z - 1.9f), 8f * Time.deltaTime);
						break;
				case 2:
						
						rot = Quaternion.Euler (16.5f, 0.14f, 0.18f);
						transform.rotation = Quaternion.Slerp (transform.rotation, rot, 5f * Time.deltaTime);
						transform.position = Vector3.Lerp (transform.position, new Vector3 (rambo.transform.position.x + 0.7f, rambo.transform.position.y + 2.2f, rambo.transform.position.z - 3f), 5f * Time.deltaTime);
						break;
				case 3:
						
						rot = Quaternion.Euler (48.5f, 0.2f, 0.3f);
						transform.rotation = Quaternion.Slerp (transform.rotation, rot, 5f * Time.deltaTime);
						transform.position = Vector3.Lerp (transform.position, new Vector3 (rambo.transform.position.x + 0.7f, rambo.transform.position.y + 3.7f, rambo.transform.position.z - 3f), 5f * Time.deltaTime);
						break;
				case 4:
						
						rot = Quaternion.Euler (9.9f, 93.9f, 1.63f);
						transform.rotation = Quaternion.Slerp (transform.rotation, rot, 5f * Time.deltaTime);
						transform.position = Vector3.Lerp (transform.position, new Vector3 (rambo.transform.position.x - 3f, rambo.transform.position.y + 2.1f, rambo.transform.position.z), 5f * Time.deltaTime);
						break;
				case 5:
						
						rot = Quaternion.Euler (14.9f, 183f, 1.93f);
						transform.rotation = Quaternion.Slerp (transform.rotation, rot, 5f * Time.deltaTime);
						transform.position = Vector3.Lerp (transform.position, new Vector3 (rambo.transform.position.x - 0.2f, rambo.transform.position.y + 2f, rambo.transform.position.z + 2f), 5f * Time.deltaTime);
						break;
				case 6:
						
						rot = Quaternion.Euler (16.5f, 278f, 0.2f);
						transform.rotation = Quaternion.Slerp (transform.rotation, rot, 5f * Time.deltaTime);
						transform.position = Vector3.Lerp (transform.position, new Vector3 (rambo.transform.position.x + 3.8f, rambo.transform.position.y + 2.5f, rambo.transform.position.z + 0.8f), 5f * Time.deltaTime);
						break;
				default:
						break;
				}
				// The shake offset is added after the follow step, so the next frame's Lerp starts
				// from the shaken position; at 60 fps shakeAmount shrinks by about a tenth per
				// frame.
				if (check_rung == true) {
						timerung += Time.deltaTime;
						transform.position = transform.position + Random.insideUnitSphere * shakeAmount;
						shakeAmount = Mathf.Lerp (shakeAmount, 0, 6 * Time.deltaTime);
				}
				if (check_rung == false) {
						shakeAmount = CUONGDORUNG;
						timerung = 0;
				}
				// After 0.6 seconds of shaking the flag clears, and on the next frame the false
				// branch restores shakeAmount and zeroes timerung.
				if (timerung > 0.6f) {
						check_rung = false;
				}
		}
}
