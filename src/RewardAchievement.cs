/*
 * Derives achievement flags from shared RamboState data and shows progress on the achievement
 * screen. Start checks gun purchase counts, per-level stars and check_ads, marks each newly met
 * achievement as 1 in AchievementState.achievement and saves it under "stateachievement" plus its
 * index, then counts flags in three groups (indices 0 to 14, 15 to 34, 35 to 54) and turns on the
 * new1 to new3 markers for groups holding achieved but unrewarded entries. Update eases the money
 * readout toward RamboState.dola and refreshes labels and per-achievement sprites each frame, and
 * update_newachi repeats the marker count so it can be called after rewardachievement changes.
 */
using UnityEngine;

public class RewardAchievement : MonoBehaviour
{
		private int total_star;
		private int total_star_city;
		private int total_star_forest;
		private int total_star_congvien;
		private int total_star_ham;
		private int total_achievement;
		private int total_achievement_armory;
		private int total_achievement_destroy;
		private int total_achievement_character;
		/// <summary>
		/// Money value shown on screen; it starts equal to RamboState.dola and then climbs toward
		/// it in Update.
		/// </summary>
		private float newdola;
		public GameObject phaohoa;
		public GameObject new1;
		public GameObject new2;
		public GameObject new3;
		public AudioClip nhanthuong;
		/// <summary>
		/// Per-group counts of entries achieved but with rewardachievement still 0; they drive both
		/// the new1 to new3 markers and the Number_newachi labels.
		/// </summary>
		private float new_achi1;
		private float new_achi2;
		private float new_achi3;

		// Use this for initialization
		void Start ()
		{
				newdola = RamboState.dola;
				new_achi1 = 0;
				new_achi2 = 0;
				new_achi3 = 0;
				// Each unlock only fires while the entry is still 0, so Start never resets an
				// achievement and only writes its key when the entry changes.
				if (RamboState.gun_buy [1] >= 1 || RamboState.gun_buy [2] >= 1 || RamboState.gun_buy [3] >= 1 || RamboState.gun_buy [4] >= 1 || RamboState.gun_buy [5] >= 1 || RamboState.gun_buy [6] >= 1 || RamboState.gun_buy [7] >= 1 || RamboState.gun_buy [8] >= 1 || RamboState.gun_buy [9] >= 1) {
						if (AchievementState.achievement [0] == 0) {
								AchievementState.achievement [0] = 1;
								PlayerPrefs.SetInt ("stateachievement0", 1);
						}
				}
				if (RamboState.gun_buy [0] >= 2 || RamboState.gun_buy [1] >= 2 || RamboState.gun_buy [2] >= 2 || RamboState.gun_buy [3] >= 2 || RamboState.gun_buy [4] >= 2 || RamboState.gun_buy [5] >= 2 || RamboState.gun_buy [6] >= 2 || RamboState.gun_buy [7] >= 2 || RamboState.gun_buy [8] >= 2) {
						if (AchievementState.achievement [1] == 0) {
								AchievementState.achievement [1] = 1;
								PlayerPrefs.SetInt ("stateachievement1", 1);
						}
				}
				if (RamboState.gun_buy [0] >= 3 || RamboState.gun_buy [1] >= 3 || RamboState.gun_buy [2] >= 3 || RamboState.gun_buy [3] >= 3 || RamboState.gun_buy [4] >= 3 || RamboState.gun_buy [5] >= 3 || RamboState.gun_buy [6] >= 3 || RamboState.gun_buy [7] >= 3 || RamboState.gun_buy [8] >= 3) {
						if (AchievementState.achievement [2] == 0) {
								AchievementState.achievement [2] = 1;
								PlayerPrefs.SetInt ("stateachievement2", 1);
						}
				}
				if (RamboState.gun_buy [0] >= 4 || RamboState.gun_buy [1] >= 4 || RamboState.gun_buy [2] >= 4 || RamboState.gun_buy [3] >= 4 || RamboState.gun_buy [4] >= 4 || RamboState.gun_buy [5] >= 4 || RamboState.gun_buy [6] == 4 || RamboState.gun_buy [7] == 4 || RamboState.gun_buy [8] == 4) {
						if (AchievementState.achievement [3] == 0) {
								AchievementState.achievement [3] = 1;
								PlayerPrefs.SetInt ("stateachievement3", 1);
						}
				}
				// Needs every one of the ten purchase counts to match its exact value, unlike the
				// threshold checks above.
				if (RamboState.gun_buy [0] == 3 && RamboState.gun_buy [1] == 4 && RamboState.gun_buy [2] == 2 && RamboState.gun_buy [3] == 3 && RamboState.gun_buy [4] == 3 && RamboState.gun_buy [5] == 4 && RamboState.gun_buy [6] == 4 && RamboState.gun_buy [7] == 3 && RamboState.gun_buy [8] == 3 && RamboState.gun_buy [9] == 1) {
						if (AchievementState.achievement [14] == 0) {
								AchievementState.achievement [14] = 1;
								PlayerPrefs.SetInt ("stateachievement14", 1);
						}
				}

				// The 40 level entries are summed as a whole and in four blocks of ten, so
				// total_star always equals the sum of the four block totals.
				for (int i = 0; i < 40; i++) {
						total_star += RamboState.state_level1 [i];		
				}
				for (int i = 0; i < 10; i++) {
						total_star_city += RamboState.state_level1 [i];		
				}
				for (int i = 10; i < 20; i++) {
						total_star_forest += RamboState.state_level1 [i];		
				}
				for (int i = 20; i < 30; i++) {
						total_star_congvien += RamboState.state_level1 [i];		
				}
				for (int i = 30; i < 40; i++) {
						total_star_ham += RamboState.state_level1 [i];		
				}
				// Thresholds are tested separately, not as a ladder: a total of 95 sets entries
				// 42, 43 and 54 but leaves 48 alone.
				if (total_star >= 10) {
						if (AchievementState.achievement [42] == 0) {
								AchievementState.achievement [42] = 1;
								PlayerPrefs.SetInt ("stateachievement42", 1);
						}
				}
				if (total_star >= 20) {
						if (AchievementState.achievement [43] == 0) {
								AchievementState.achievement [43] = 1;
								PlayerPrefs.SetInt ("stateachievement43", 1);
						}
				}
				if (total_star >= 120) {
						if (AchievementState.achievement [48] == 0) {
								AchievementState.achievement [48] = 1;
								PlayerPrefs.SetInt ("stateachievement48", 1);
						}
				}
				if (total_star >= 90) {
						if (AchievementState.achievement [54] == 0) {
								AchievementState.achievement [54] = 1;
								PlayerPrefs.SetInt ("stateachievement54", 1);
						}
				}
				if (total_star_city >= 30) {
						if (AchievementState.achievement [44] == 0) {
								AchievementState.achievement [44] = 1;
								PlayerPrefs.SetInt ("stateachievement44", 1);
						}
				}
				if (total_star_forest >= 30) {
						if (AchievementState.achievement [45] == 0) {
								AchievementState.achievement [45] = 1;
								PlayerPrefs.SetInt ("stateachievement45", 1);
						}
				}
				if (total_star_ham >= 30) {
						if (AchievementState.achievement [46] == 0) {
								AchievementState.achievement [46] = 1;
								PlayerPrefs.SetInt ("stateachievement46", 1);
						}
				}
				if (total_star_congvien >= 30) {
						if (AchievementState.achievement [47] == 0) {
								AchievementState.achievement [47] = 1;
								PlayerPrefs.SetInt ("stateachievement47", 1);
						}
				}
				// Counting runs after all the unlock checks above, so entries flipped earlier in
				// this Start are included in the totals and labels.
				for (int i = 0; i < 55; i++) {
						if (AchievementState.achievement [i] == 1) {
								total_achievement++;
						}
				}
				for (int i = 0; i < 15; i++) {
						if (AchievementState.achievement [i] == 1) {
								total_achievement_armory++;
						}
				}
				for (int i = 15; i < 35; i++) {
						if (AchievementState.achievement [i] == 1) {
								total_achievement_destroy++;
						}
				}
				for (int i = 35; i < 55; i++) {
						if (AchievementState.achievement [i] == 1) {
								total_achievement_character++;
						}
				}
				// These three entries are set after the totals were taken, so an unlock here is
				// not counted until the next Start: a total of 10 sets entry 51, yet the label
				// still reads 10/55.
				if (total_achievement >= 10) {
						if (AchievementState.achievement [51] == 0) {
								AchievementState.achievement [51] = 1;
								PlayerPrefs.SetInt ("stateachievement51", 1);
						}
				}
				if (total_achievement >= 20) {
						if (AchievementState.achievement [52] == 0) {
								AchievementState.achievement [52] = 1;
								PlayerPrefs.SetInt ("stateachievement52", 1);
						}
				}
				if (total_achievement >= 30) {
						if (AchievementState.achievement [53] == 0) {
								AchievementState.achievement [53] = 1;
								PlayerPrefs.SetInt ("stateachievement53", 1);
						}
				}
				if (RamboState.check_ads == 1) {
						if (AchievementState.achievement [38] == 0) {
								AchievementState.achievement [38] = 1;
								PlayerPrefs.SetInt ("stateachievement38", 1);
						}
				}
				

				PlayerPrefs.SetInt ("", RamboState.dola);
				// Each label is looked up by name and skipped when absent, so this component works
				// in scenes that lack some of them.
				if (GameObject.Find ("Label Number Achievement") != null) {
						GameObject.Find ("Label Number Achievement").GetComponent<dfLabel> ().Text = total_achievement + "/55";
				}
				if (GameObject.Find ("Label Number Armory") != null) {
						GameObject.Find ("Label Number Armory").GetComponent<dfLabel> ().Text = total_achievement_armory + "/15";
				}
				if (GameObject.Find ("Label Number Destroy") != null) {
						GameObject.Find ("Label Number Destroy").GetComponent<dfLabel> ().Text = total_achievement_destroy + "/20";
				}
				if (GameObject.Find ("Label Number Character") != null) {
						GameObject.Find ("Label Number Character").GetComponent<dfLabel> ().Text = total_achievement_character + "/20";
				}
				// An entry counts as new when it is achieved but its rewardachievement flag is
				// still 0; these loops match update_newachi.
				for (int i = 0; i < 15; i++) {
						if (AchievementState.rewardachievement [i] == 0 && AchievementState.achievement [i] == 1) {
								new_achi1++;
						}
				}
				for (int i = 15; i < 35; i++) {
						if (AchievementState.rewardachievement [i] == 0 && AchievementState.achievement [i] == 1) {
								new_achi2++;
						}
				}
				for (int i = 35; i < 55; i++) {
						if (AchievementState.rewardachievement [i] == 0 && AchievementState.achievement [i] == 1) {
								new_achi3++;
						}
				}
				// Counts never go below zero, so the <= 0 test hides a marker exactly when its
				// group has no new entries.
				if (new_achi1 <= 0) {
						new1.SetActive (false);
				} else {
						new1.SetActive (true);
				}
				if (new_achi2 <= 0) {
						new2.SetActive (false);
				} else {
						new2.SetActive (true);
				}
				if (new_achi3 <= 0) {
						new3.SetActive (false);
				} else {
						new3.SetActive (true);
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
				// The label is written before the increment, so it shows the previous frame's
				// value, truncated to an int and comma-grouped by formatString.
				GameObject.Find ("Dola").GetComponent<dfLabel> ().Text = formatString ((int)newdola);
				// The step is a third of the target per second, not of the gap: a rise from 900 to
				// 1200 moves 400 per second and lands in about 0.75 seconds, and any overshoot
				// snaps back to dola on the next frame.
				if (newdola < RamboState.dola) {
						newdola += Time.deltaTime * RamboState.dola / 3;
				} else {
						newdola = RamboState.dola;
				}
				if (GameObject.Find ("Label Number Achievement1") != null) {
						GameObject.Find ("Label Number Achievement1").GetComponent<dfLabel> ().Text = total_achievement_armory + "/15";
				}
				if (GameObject.Find ("Label Number Achievement2") != null) {
						GameObject.Find ("Label Number Achievement2").GetComponent<dfLabel> ().Text = total_achievement_destroy + "/20";
				}
				if (GameObject.Find ("Label Number Achievement3") != null) {
						GameObject.Find ("Label Number Achievement3").GetComponent<dfLabel> ().Text = total_achievement_character + "/20";
				}
				// A zero count clears the text rather than showing 0.
				if (GameObject.Find ("Number_newachi1") != null) {
						if (new_achi1 > 0) {
								GameObject.Find ("Number_newachi1").GetComponent<dfLabel> ().Text = new_achi1 + "";		
						} else {
								GameObject.Find ("Number_newachi1").GetComponent<dfLabel> ().Text = "";		
						}
				}
				if (GameObject.Find ("Number_newachi2") != null) {
						if (new_achi2 > 0) {
								GameObject.Find ("Number_newachi2").GetComponent<dfLabel> ().Text = new_achi2 + "";		
						} else {
								GameObject.Find ("Number_newachi2").GetComponent<dfLabel> ().Text = "";		
						}
				}
				if (GameObject.Find ("Number_newachi3") != null) {
						if (new_achi3 > 0) {
								GameObject.Find ("Number_newachi3").GetComponent<dfLabel> ().Text = new_achi3 + "";		
						} else {
								GameObject.Find ("Number_newachi3").GetComponent<dfLabel> ().Text = "";		
						}
				}
				// Sprites named v1 to v55 map to entries 0 to 54; each is fully shown once its
				// rewardachievement flag is nonzero and hidden while it is 0.
				for (int i = 0; i < 55; i++) {
						if (AchievementState.rewardachievement [i] == 0) {
								if (GameObject.Find ("v" + (i + 1)) != null) {
										GameObject.Find ("v" + (i + 1)).GetComponent<dfSprite> ().Opacity = 0;
								}
						} else {
								if (GameObject.Find ("v" + (i + 1)) != null) {
										GameObject.Find ("v" + (i + 1)).GetComponent<dfSprite> ().Opacity = 1;
								}
						}
				}
		}

		/// <summary>
		/// Inserts a comma every three digits by walking the digits backwards and then reversing,
		/// so 1234567 gives "1,234,567". The count != str.Length check keeps a leading comma off, so
		/// 123456 gives "123,456".
		/// </summary>
		public string formatString (int numb)
		{
				string str = "" + numb;
				string newString = "";
				int count = 0;
				for (int i = str.Length - 1; i >= 0; i--) {
						count++;
						if (count % 3 == 0 && count != str.Length) {
								newString += str [i] + ",";
						} else {
								newString += str [i];
						}		
				}
				string formatString = "";
				for (int i = newString.Length - 1; i >= 0; i--) {
						formatString += newString [i];		
				}
				return formatString;

		}

		/// <summary>
		/// Clones the phaohoa object at its own position and rotation and plays nhanthuong once on
		/// this object's audio source.
		/// </summary>
		public void creat_phaohoa ()
		{
				Instantiate (phaohoa, phaohoa.transform.position, phaohoa.transform.rotation);
				audio.PlayOneShot (nhanthuong);
		}

		/// <summary>
		/// Recounts the per-group new entries and resets the markers the same way Start does; the
		/// Number_newachi labels follow on the next Update because they read these fields.
		/// </summary>
		public void update_newachi ()
		{
				new_achi1 = 0;
				new_achi2 = 0;
				new_achi3 = 0;
				for (int i = 0; i < 15; i++) {
						if (AchievementState.rewardachievement [i] == 0 && AchievementState.achievement [i] == 1) {
								new_achi1++;
						}
				}
				for (int i = 15; i < 35; i++) {
						if (AchievementState.rewardachievement [i] == 0 && AchievementState.achievement [i] == 1) {
								new_achi2++;
						}
				}
				for (int i = 35; i < 55; i++) {
						if (AchievementState.rewardachievement [i] == 0 && AchievementState.achievement [i] == 1) {
								new_achi3++;
						}
				}
				if (new_achi1 <= 0) {
						new1.SetActive (false);
				} else {
						new1.SetActive (true);
				}
				if (new_achi2 <= 0) {
						new2.SetActive (false);
				} else {
						new2.SetActive (true);
				}
				if (new_achi3 <= 0) {
						new3.SetActive (false);
				} else {
						new3.SetActive (true);
				}
		}
}
