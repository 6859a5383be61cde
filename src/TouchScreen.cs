/*
 * Runs the player each frame in a touch-driven runner shooter: it fires along a ray from the first
 * touch, reloads from a spare-round pool, throws grenades, jumps obstacles, takes hits, dies and
 * revives. Start sets the fire interval, magazine size, bullet prefab and spare pool from
 * RamboState.state_sung, and Update reads those every frame. State is shared through static
 * RamboState fields (pose RUN, NUP or DIE, Game_state, bullet, hp_rambo), the static Bomb flags
 * and the Animator's bools. OnTriggerEnter stops the runner at jump obstacles, and jump, called
 * from outside, starts the jump that Update ends. saveme revives, either from a UI call or from
 * Update when free revives remain.
 */
using UnityEngine;
using System;

/// <summary>
/// The script needs an Animator on an object named "Rambo", plus an AudioSource, a Collider, a
/// Clothers component and a PlayerMove component on its own GameObject, since its methods fetch
/// each of these.
/// </summary>
public class TouchScreen : MonoBehaviour {

    /// <summary>
    /// Copy of the first touch. It is only overwritten while a finger is down, so on frames with no
    /// touch Update reads the last stored phase and position again.
    /// </summary>
    private Touch touch;
	public GameObject bullet1, bullet2, bullet3, bullet4, bullet5;
	/// <summary>
	/// Prefab fired by both firing branches, chosen in Start from bullet1 to bullet5 by weapon id.
	/// </summary>
	private GameObject bullet;
    public GameObject hieuungno;
	public GameObject munoel;
	public Transform than, vitriban;
	public GameObject Gui_saveme, rambo_gia, rambo_that;
    /// <summary>
    /// Seconds since the current grenade throw started. The bomb spawns past 0.3 s and the throw
    /// ends past 0.5 s.
    /// </summary>
    private float time_nem_luu_dan;
    public GameObject vodan, chimbay, kinh, aogiap, kinhgia, aogiaogia;
    public GameObject sung, luudan_rambo;
    /// <summary>
    /// Static, so every instance shares it. When set by a barrel hit it starts a 0.3 s blink of the
    /// real model and a fading red overlay.
    /// </summary>
    public static bool check_chieuden_nhanvat;
    public Transform vitri_nemluudan;
    public GameObject luudan;
    private Vector3 dich_nem;
    private bool check_time_nem_luudan, check_nem_ludan;
    //bool
    private bool check_shot=true, check_shot1=true, check_denban;
    /// <summary>
    /// Time_nha_dan is the gap in seconds between shots. After a shot the cooldown is set to it and
    /// counts down, and the next shot needs it below zero. Example: at 0.2 a held finger fires
    /// about five times a second.
    /// </summary>
    private float Time_nha_dan = 0.2f, time_dennhanvat;
    private float time_shot, time_shot1;
    /// <summary>
    /// The three check_roi flags let the gun, glasses and armour drop only once per life. Start,
    /// through their initializers, and saveme set them true again.
    /// </summary>
    private bool shot, shot1, check_roi_sung = true, check_roi_kinh = true, check_roi_ao = true;
    /// <summary>
    /// Countdown while dead. Below 6 a revive is offered, and below 0 the game ends. Starting from
    /// 7, the prompt therefore comes about one second after death and game over about seven seconds
    /// after it.
    /// </summary>
    private float time_check_die = 7, time_dung_ban, time_cho_ban;
    /// <summary>
    /// Reload timers. The crouched reload finishes after 2 s and the running reload after 1 s.
    /// </summary>
    private float time_dung_ban1, time_cho_ban1, time_thaydan1, time_thaydan;
    private RaycastHit hit;
	public GameObject cube;
	private Animator ani;
	public GameObject hieuungnongsung;
    private float time_check_den_khiban;
    /// <summary>
    /// True until the one-time start actions of a reload (the reload text, sound and shot reset)
    /// have run. They go back to true when the refill completes.
    /// </summary>
    private bool check_thaydan1=true, check_thaydan=true;
    //float
    private float time_check_nhay;
	public static float Speed;
	/// <summary>
	/// Running speed that Speed goes back to after each jump.
	/// </summary>
	public float SPEED = 6;
	public GameObject bt_jump;
	private bool check_nhay;
    public GameObject khungmau, khungmau2, chuthaydan;
    /// <summary>
    /// True while the runner stands stopped at an obstacle. jump uses it to choose the slow
    /// obstacle jump over the running jump.
    /// </summary>
    private bool check_chamthungnhay;
    /// <summary>
    /// Static toggle between the held-touch firing branches. The crouched one needs it true and
    /// sets it false, and the running one needs it false and sets it true, so a held finger keeps
    /// firing when the pose switches.
    /// </summary>
    public static bool check_chuyen_state = true;
    public GameObject Gui_boom;
    private float time_check_chamitem;
    /// <summary>
    /// Pose at death: 1 for crouched, 2 for running. saveme restores that pose. Deaths from any
    /// other state keep the previous value, which starts at 1.
    /// </summary>
    private int check_state_die;
    public GameObject shield;
    /// <summary>
    /// While set, the shield is shown and time_check_shield counts down from 15 s, after which both
    /// are reset.
    /// </summary>
    public bool check_shield;
    public float time_check_shield;
    private float time_check_shotthat;
    /// <summary>
    /// Spare rounds for the current weapon family. Each reload refills the magazine from this pool.
    /// </summary>
    public int total_bullet;
    /// <summary>
    /// Forces the reload branch even when the magazine still has rounds. Only a completed reload
    /// clears it.
    /// </summary>
    public bool check_reload;
    public GameObject gui_buyBullet;
    /// <summary>
    /// Cooldown that keeps the buy-ammo panel from being reopened more than once every 5 s.
    /// </summary>
    public float time_check_buybullet;
    void Start () {
        // Resets the shared combo and every per-run flag, counter and timer before play starts.
        RamboState.combo = 0;
        // A check_huongdan of 1 logs the numbered level. Any other value logs the tutorial screen
        // name. Both blocks only run if the analytics singleton exists.
        if (GoogleAnalytics.instance)
        {
            if (RamboState.check_huongdan == 1)
                GoogleAnalytics.instance.LogScreen("Level " + RamboState.level);
            else
                GoogleAnalytics.instance.LogScreen("Level Tutorial");
        }
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Screen GamePlay");
        }
        // The munoel object is kept only for state_clothes values 0 and 12.
        if (RamboState.state_clothes != 0 && RamboState.state_clothes != 12) {
			Destroy(munoel);
		}
        
		RamboState.number_start = 3;
        Bomb.dead = false;
        Bomb.enter = false;
        time_check_buybullet = 0;
        check_reload = false;
        time_check_shotthat = 0;
        time_check_chamitem = 0;
        check_state_die = 1;
        time_check_die = 7;
        Bomb.dead = false;
        Bomb.randomString = string.Empty;
        check_chamthungnhay = false;
        check_shield = false;
        time_check_shield = 15;
        Speed = SPEED;
		RamboState.state_vukhi = RamboState.RAMBO_SUNG;
        RamboState.score = 0;
        RamboState.number_enemy = 0;
        // With check_huongdan other than 1 the barrier gets 1000000 hp instead of the HP_RAOCHAN
        // constant.
        if (RamboState.check_huongdan == 1)
        {
            RamboState.hp_raochan = RamboState.HP_RAOCHAN;
        }
        else
        {
            RamboState.hp_raochan = 1000000;
        }
        // Find returns null when no object is named "Rambo", and GetComponent on that null then
        // throws, so the scene must contain it.
        ani = GameObject.Find("Rambo").GetComponent<Animator>();
		hieuungnongsung.SetActive (false);
        RamboState.check_hostage1 = true;
        RamboState.check_hostage2 = true;
        chuthaydan.SetActive(false);
        RamboState.dola_saveme = 400; // gan lai so tien save me

        RamboState.state = RamboState.RAMBO_RUN;
        RamboState.Game_state = RamboState.GAME_PLAY;
        time_shot = 0;
        time_shot1 = 0;
        shot = false;
        shot1 = false;
        // Sets per-weapon firing data. Ids 0 to 2 use the pistol pool and a 7-round magazine, 3 to
        // 6 the shotgun pool and 8 rounds, 23 to 25 the sungngam pool and 5 rounds, and 29 and 32
        // the rocket pool and 3 rounds. Every other listed id uses the sungtia pool. Any other id
        // leaves Time_nha_dan at its 0.2 initializer and bullet unassigned.
        switch(RamboState.state_sung) {
		case 0:
			//sung luc
			Time_nha_dan = 0.9f;
			bullet = bullet1;
			RamboState.max_bullet = 7;
                total_bullet = RamboState.total_bullet_sungluc;
			break;
		case 1:
			Time_nha_dan = 0.8f;
			bullet = bullet1;
			RamboState.max_bullet = 7;
                total_bullet = RamboState.total_bullet_sungluc;
			break;
		case 2:
                Time_nha_dan = 0.7f;
			RamboState.max_bullet = 7;
			bullet = bullet1;
                total_bullet = RamboState.total_bullet_sungluc;
			break;
			//sung shotgun
		case 3:
			Time_nha_dan = 1.0f;
			bullet = bullet1;
			RamboState.max_bullet = 8;
                total_bullet = RamboState.total_bullet_sungshotgun;
			break;
		case 4:
			Time_nha_dan = 0.9f;
			bullet = bullet1;
			RamboState.max_bullet = 8;
                total_bullet = RamboState.total_bullet_sungshotgun;
			break;
		case 5:
			Time_nha_dan = 0.8f;
			bullet = bullet1;
			RamboState.max_bullet = 8;
                total_bullet = RamboState.total_bullet_sungshotgun;
			break;	
		case 6:
			Time_nha_dan = 0.7f;
			bullet = bullet1;
			RamboState.max_bullet = 8;
                total_bullet = RamboState.total_bullet_sungshotgun;
			break;	
			//sung tia

		case 7:
			Time_nha_dan = 0.25f;
			bullet = bullet2;
			RamboState.max_bullet = 30;
                total_bullet = RamboState.total_bullet_sungtia;
			break;
		case 8:
			Time_nha_dan = 0.2f;
			bullet = bullet2;
			RamboState.max_bullet = 30;
                total_bullet = RamboState.total_bullet_sungtia;
			break;
		case 9:
			Time_nha_dan = 0.3f;
			bullet = bullet2;
			RamboState.max_bullet = 20;
                total_bullet = RamboState.total_bullet_sungtia;
			break;	
		case 10:
			Time_nha_dan = 0.25f;
			bullet = bullet2;
			RamboState.max_bullet = 20;
                total_bullet = RamboState.total_bullet_sungtia;
			break;
		case 11:
			Time_nha_dan = 0.2f;
			bullet = bullet2;
			RamboState.max_bullet = 20;
                total_bullet = RamboState.total_bullet_sungtia;
			break;
		case 12:
			Time_nha_dan = 0.15f;
			// In ids 12 and 13 the second assignment wins, so those weapons fire bullet2.
			bullet = bullet3;
			bullet = bullet2;
			RamboState.max_bullet = 25;
                total_bullet = RamboState.total_bullet_sungtia;
			break;
		case 13:
			Time_nha_dan = 0.17f;
			bullet = bullet3;
			bullet = bullet2;
			RamboState.max_bullet = 25;
                total_bullet = RamboState.total_bullet_sungtia;
			break;
		case 14:
			Time_nha_dan = 0.15f;
			bullet = bullet3;
			RamboState.max_bullet = 25;
                total_bullet = RamboState.total_bullet_sungtia;
			break;

		case 15:
			Time_nha_dan = 0.15f;
			bullet = bullet1;
			RamboState.max_bullet = 30;
                total_bullet = RamboState.total_bullet_sungtia;
			break;
		case 16:
			Time_nha_dan = 0.15f;
			bullet = bullet1;
			RamboState.max_bullet = 30;
                total_bullet = RamboState.total_bullet_sungtia;
			break;
		case 17:
			Time_nha_dan = 0.13f;
			bullet = bullet1;
			RamboState.max_bullet = 30;
                total_bullet = RamboState.total_bullet_sungtia;
			break;	
		case 18:
			Time_nha_dan = 0.12f;
			bullet = bullet1;
			RamboState.max_bullet = 30;
                total_bullet = RamboState.total_bullet_sungtia;
			break;
		case 19:
			Time_nha_dan = 0.12f;
			bullet = bullet2;
			RamboState.max_bullet = 30;
                total_bullet = RamboState.total_bullet_sungtia;
			break;
		case 20:
			Time_nha_dan = 0.13f;
			bullet = bullet2;
			RamboState.max_bullet = 30;
                total_bullet = RamboState.total_bullet_sungtia;
			break;
		case 21:
			Time_nha_dan = 0.13f;
			bullet = bullet2;
			RamboState.max_bullet = 30;
                total_bullet = RamboState.total_bullet_sungtia;
			break;
		case 22:
			Time_nha_dan = 0.13f;
			RamboState.max_bullet = 30;
                total_bullet = RamboState.total_bullet_sungtia;
			bullet = bullet2;
			break;
			//sung ngam
		case 23:
			Time_nha_dan = 0.8f;
			bullet = bullet5;
			RamboState.max_bullet = 5;
                total_bullet = RamboState.total_bullet_sungngam;
			break;
		case 24:
			Time_nha_dan = 0.7f;
			RamboState.max_bullet = 5;
                total_bullet = RamboState.total_bullet_sungngam;
			bullet = bullet5;
			break;
		case 25:
			Time_nha_dan = 0.6f;
			RamboState.max_bullet = 5;
                total_bullet = RamboState.total_bullet_sungngam;
			bullet = bullet5;
			break;
			//sung tia
		case 26:
			Time_nha_dan = 0.11f;
			bullet = bullet1;
			RamboState.max_bullet = 50;
                total_bullet = RamboState.total_bullet_sungtia;
			break;
		case 27:
			Time_nha_dan = 0.11f;
			RamboState.max_bullet = 50;
                total_bullet = RamboState.total_bullet_sungtia;
			bullet = bullet1;
			break;
		case 28:
			Time_nha_dan = 0.11f;
			RamboState.max_bullet = 50;
                total_bullet = RamboState.total_bullet_sungtia;
			bullet = bullet1;
			break;
		case 29:
			// Rocket ids fire bullet4 through BulletScrip_Tenlua rather than BulletScrip in
			// Update.
			Time_nha_dan = 1.0f;
			RamboState.max_bullet = 3;
                total_bullet = RamboState.total_bullet_sung_tenlua;
			bullet = bullet4;
			break;
			//Sung tia 
		case 30:
			Time_nha_dan = 0.11f;
			RamboState.max_bullet = 50;
                total_bullet = RamboState.total_bullet_sungtia;
			bullet = bullet2;
			break;
		case 31:
			Time_nha_dan = 0.11f;
			RamboState.max_bullet = 50;
                total_bullet = RamboState.total_bullet_sungtia;
			bullet = bullet3;
			break;
		case 32:
			Time_nha_dan = 1.0f;
			RamboState.max_bullet = 3;
                total_bullet = RamboState.total_bullet_sung_tenlua;
			bullet = bullet4;
			break;
		default :
			break;
		}

        // Every run starts with a full magazine, whatever the spare pool holds.
        RamboState.bullet = RamboState.max_bullet;
        // Achievement 35 is granted once, on the first play with check_huongdan equal to 1. It is
        // stored in PlayerPrefs under its own key, so it stays granted across launches.
        if (AchievementState.achievement[35] == 0 && RamboState.check_huongdan == 1)
        {
			AchievementState.achievement[35] = 1;
			PlayerPrefs.SetInt ("stateachievement35", 1);
			GameObject.Find ("Achievement").GetComponent<Achievement_Gameplay> ().thongbao ("50", "Playing game at the first time", 3);
		}
        // With check_huongdan equal to 0 the player gets 50 grenades, shields and vip items.
        if (RamboState.check_huongdan == 0)
        {
            RamboState.number_grenede = 50;
            RamboState.number_shield = 50;
            RamboState.number_vip = 50;
        }
	}

	/// <summary>
	/// Revives the player: it hides the prompt, shows the real model again and returns to the pose
	/// saved at death. It removes the fallen decoy and props by their clone names, re-arms the
	/// once-per-life drops, clears firing state, and sets hp to the outfit's min_hprambo. Update
	/// calls it when free revives remain.
	/// </summary>
	public void saveme() {
		Gui_saveme.SetActive(false);
		rambo_that.SetActive (true);
        if (check_state_die == 1)
        {
            RamboState.state = RamboState.RAMBO_NUP;
            // When check_next is set, PlayerMove.SetMove is called after a crouched revive and the
            // flag is cleared, so this runs once.
            if (RamboState.check_next)
            {
                RamboState.check_next = false;
                GetComponent<com.dev.util.lib.Pathfinding.PlayerMove>().SetMove();
            }
        }
        if (check_state_die == 2)
        {
            RamboState.state = RamboState.RAMBO_RUN;
            
            // A bomb death clears Bomb.dead and jumps at once. jump acts here because the pose was
            // just set to RUN.
            if (Bomb.dead)
            {
                Bomb.dead = false;
                jump();
            }
        }
        
        Destroy(GameObject.Find("aogiapgia(Clone)"));
        Destroy(GameObject.Find("kinhdamgia(Clone)"));
        Destroy(GameObject.Find("RamboGia(Clone)"));
        Destroy(GameObject.Find("saochet(Clone)"));
        kinh.SetActive (true);
		aogiap.SetActive (true);
		check_roi_sung = true;
		check_roi_kinh = true;
		check_roi_ao = true;
		// The next death waits its full second again before the revive check.
		time_check_die = 7;
		khungmau.SetActive (false);
        shot = false;
        time_shot = 0;
        // Clearing check_shot and check_shot1 makes a finger still held at revive stop firing
        // through the normal 0.2 s stop timer.
        check_shot = false;
        time_shot1 = 0;
        check_shot1 = false;
        shot1 = false;
        // hp comes from the Clothers component, so the outfit decides how many hits the revived
        // player has.
        RamboState.hp_rambo = GetComponent<Clothers>().min_hprambo;
	}

	// Update is called once per frame
	void Update () {
		// Only the first touch counts. Extra fingers are ignored.
		if (Input.touchCount > 0) {
			touch = Input.GetTouch(0);
		}
        if (check_shield)
        {
            shield.SetActive(true);
            time_check_shield -= Time.deltaTime;
            // The label shows the remaining shield time cut to whole seconds, for example 14.7
            // shows as "14".
            if (GameObject.Find("timesheild") != null)
            {
                GameObject.Find("timesheild").GetComponent<dfLabel>().Text = (int)time_check_shield + "";
            }
            if (time_check_shield <= 0)
            {
                shield.SetActive(false);
                time_check_shield = 15;
                check_shield = false;
            }
        }
        time_check_nhay += Time.deltaTime;
		// Ends a jump 0.6 s after it began. It clears both jump animations, restores SPEED and
		// resumes the AudioSource that OnTriggerEnter paused.
		if (time_check_nhay > 0.6f && check_nhay) {
            ani.SetBool("nhay", false);
            ani.SetBool("chaynhay", false);
			Speed = SPEED;
			check_nhay = false;
			audio.Play();
            check_chamthungnhay = false;
		}
		// Both shot cooldowns only count down while the gun is selected, so time spent in grenade
		// mode does not shorten them.
		if (RamboState.state_vukhi == RamboState.RAMBO_SUNG) {
			sung.SetActive (true);
			luudan_rambo.SetActive (false);
            time_shot1 -= Time.deltaTime;
            time_shot -= Time.deltaTime;
        }
		else {
			sung.SetActive (false);
			luudan_rambo.SetActive (true);
		}
		// While dead, the revive branch runs every frame below 6 s. A free revive calls saveme,
		// which leaves DIE, so only one free revive is spent. Without one the prompt is shown each
		// frame until the timer passes 0.
		if (RamboState.state == RamboState.RAMBO_DIE) {
			if (time_check_die < 6 && RamboState.Game_state != RamboState.GAME_OVER) {
				if (RamboState.saveme_free > 0) {
					saveme ();
					RamboState.saveme_free--;
				} else {
					Gui_saveme.SetActive (true);
				}
			}
            time_check_die -= Time.deltaTime;
            if (GameObject.Find("Time_saveme") != null)
            {
                GameObject.Find("Time_saveme").GetComponent<dfLabel>().Text = (int)time_check_die + "";

            }

            // The Game_state check makes the defeat music play once: after the first pass
            // Game_state is GAME_OVER.
            if (time_check_die < 0 && RamboState.Game_state != RamboState.GAME_OVER) {
                GameObject.Find("Cube").GetComponent<Control>().play_nhacthua();
				RamboState.Game_state = RamboState.GAME_OVER;
			}
		}

		// Hit flash: the real model is hidden from 0 to 0.1 s, shown from 0.1 to 0.2 s and hidden
		// again to 0.3 s. The overlay loses 2.8 opacity per second, about 0.84 by 0.3 s, and is
		// then reset to 1.
		if (check_chieuden_nhanvat && RamboState.hp_rambo > 0) {
			time_dennhanvat += Time.deltaTime;
			khungmau2.SetActive (true);
			khungmau2.GetComponent<dfSprite> ().Opacity = khungmau2.GetComponent<dfSprite> ().Opacity - Time.deltaTime * 2.8f;

			if (time_dennhanvat < 0.1f) {
				rambo_that.SetActive(false);
			}
			if (time_dennhanvat >= 0.1f && time_dennhanvat < 0.2) {
				rambo_that.SetActive(true);
			}
			if (time_dennhanvat >= 0.2f && time_dennhanvat < 0.3) {
				rambo_that.SetActive(false);
			}
			if (time_dennhanvat>0.3) {
				time_dennhanvat = 0;
				rambo_that.SetActive(true);
				check_chieuden_nhanvat = false;
				khungmau2.SetActive(false);
				khungmau2.GetComponent<dfSprite> ().Opacity = 1;
			}
		}

		// Glasses drop at hp 2 or lower and the armour at hp 1 or lower. Each drop happens once
		// a life, because only saveme sets the flags back.
		if (RamboState.hp_rambo <= 2 && check_roi_kinh) {
			Instantiate(kinhgia,kinh.transform.position + new Vector3(0.2f,0.2f,0), kinhgia.transform.rotation);
			kinh.SetActive(false);

			check_roi_kinh = false;
		}
		if (RamboState.hp_rambo <= 1 && check_roi_ao) {
			Instantiate(aogiaogia,aogiap.transform.position + new Vector3(0.3f,0.1f,0.1f), aogiaogia.transform.rotation);
			aogiap.SetActive(false);
			check_roi_ao = false;
			khungmau.SetActive(true);
			GameObject.Find ("ms").GetComponent<MusicControl>().play_nhiptim();
		}
		
		// Death by hp or by a mine. hp is clamped to 0, and check_roi_sung makes the rest run once
		// per life. The pose is recorded for saveme, the real model is swapped for a spawned
		// decoy, sounds play and achievements are saved.
		if (RamboState.hp_rambo <= 0 || Bomb.dead) {
			RamboState.hp_rambo = 0;
            if (check_roi_sung)
            {
                if (RamboState.state == RamboState.RAMBO_NUP)
                {
                    check_state_die = 1;
                }
                if (RamboState.state == RamboState.RAMBO_RUN)
                {
                    check_state_die = 2;
                }
                // A mine death removes the first object tagged vatcannhaymin and spawns the
                // explosion at the player. It also hides the bomb panel and jump button left open
                // by OnTriggerEnter.
                if (Bomb.dead)
                {
                    Destroy(GameObject.FindWithTag("vatcannhaymin"));
                    Instantiate(hieuungno, transform.position, hieuungno.transform.rotation);


                    Gui_boom.SetActive(false);
                    bt_jump.SetActive(false);
                }
                RamboState.state = RamboState.RAMBO_DIE;
                rambo_that.SetActive(false);
				Instantiate(rambo_gia, gameObject.transform.position, gameObject.transform.rotation);
			GameObject.Find ("ms").GetComponent<MusicControl>().play_chimbay();
			GameObject.Find ("Cube").GetComponent<Control>().play_nhanvatchet();
			Instantiate(chimbay, gameObject.transform.position + new Vector3(-0.1f,0.2f,0), chimbay.transform.rotation);
			check_roi_sung = false;
                LoadInfo.saveAchievement();
			}
				}
            
        if (RamboState.state_vukhi == RamboState.RAMBO_SUNG)
		{
            ani.SetBool("nemluudan", false);
            // The buy-prompt cooldown runs only in gun mode.
            time_check_buybullet -= Time.deltaTime;
            // Crouched reload: it runs when the magazine is empty or a reload was requested, and
            // only during play.
            if (RamboState.state == RamboState.RAMBO_NUP && RamboState.Game_state == RamboState.GAME_PLAY) {
				
				if (RamboState.bullet <= 0 || check_reload) {

                        // Weapons 0 to 2 never reach the buy prompt. Even at zero spare they take the
                        // reload branch and refill to 7.
                        if (total_bullet <= 0 && RamboState.state_sung > 2)
                        {
                            // The buy panel opens only for an empty magazine. With check_reload
                            // set, rounds still loaded and no spare rounds, nothing happens and
                            // check_reload stays set.
                            if (RamboState.bullet <= 0)
                            {
                                ani.SetBool("ban", false);
                                ani.SetBool("nup", true);
                                hieuungnongsung.SetActive(false);
                                if (time_check_buybullet <= 0)
                                {
                                    gui_buyBullet.SetActive(true);
                                    time_check_buybullet = 5;
                                }
                            }
                        }
                        else
                        {
                            ani.SetBool("thaydan", true);
                            hieuungnongsung.SetActive(false);
                            time_thaydan += Time.deltaTime;
                            ani.SetBool("ban", false);
                            ani.SetBool("nup", false);

                            // These start actions run once per reload. They show and animate the
                            // reload text, stop any burst in progress and play the reload sound.
                            if (check_thaydan)
                            {
                                chuthaydan.SetActive(true);
                                chuthaydan.GetComponent<dfTweenVector2>().Play();
                                if (RamboState.state == RamboState.RAMBO_NUP)
                                {
                                    shot = false;
                                    time_shot = 0;
                                    check_shot = false;
                                    time_shot1 = 0;
                                    check_shot1 = false;
                                }
                                check_thaydan = false;
                                GameObject.Find("Cube").GetComponent<Control>().play_reload();
                            }
                            // After 2 s the magazine is refilled from the pool. Example: max 30,
                            // 12 loaded and 50 spare gives 30 loaded and 32 spare. With 10 spare
                            // it gives 22 loaded and 0 spare. With state_clothes 10 the full
                            // refill takes nothing from the pool.
                            if (time_thaydan > 2)
                            {
                                ani.SetBool("thaydan", false);

                                
                                    if (RamboState.state_sung != 0 && RamboState.state_sung != 1 && RamboState.state_sung != 2)
                                    {
                                        if (total_bullet >= RamboState.max_bullet - RamboState.bullet)
                                        {
                                            if (RamboState.state_clothes != 10)
                                            {
                                            
                                                total_bullet -= RamboState.max_bullet - RamboState.bullet;
                                            }
                                            RamboState.bullet = RamboState.max_bullet;
                                        }
                                        else
                                        {
                                            RamboState.bullet += total_bullet;
                                            total_bullet = 0;
                                        }
                                    }
                                    else
                                    {
                                        // Weapons 0 to 2 always go to exactly 7 rounds and never
                                        // touch total_bullet.
                                        RamboState.bullet = 7;
                                    }
                                

                                // Clearing check_reload and resetting the timers lets the next
                                // empty magazine start a new reload. The shot state is cleared so
                                // firing needs a fresh touch or hold.
                                check_reload = false;
                                time_thaydan = 0;
                                check_thaydan = true;
                                shot1 = false;
                                time_shot1 = 0;
                                check_shot1 = false;

                                ani.SetBool("nup", true);
                                ani.SetBool("ban", false);
                                time_shot = 0;
                                check_shot = false;
                                shot = false;
                                time_shot = 0;
                                check_shot = false;
                                time_shot1 = 0;
                                check_shot1 = false;
                            }
                        }
                    
				}
			}
			
			// Running reload. It works the same way as the crouched one but uses its own timer and
			// flag, finishes after 1 s instead of 2 s, and uses the running animation bools.
			if (RamboState.state == RamboState.RAMBO_RUN && RamboState.Game_state == RamboState.GAME_PLAY) {
				if (RamboState.bullet <= 0 || check_reload) {
                        if (total_bullet <= 0 && RamboState.state_sung > 2)
                        {
                            if (RamboState.bullet <= 0)
                            {
                                ani.SetBool("chayban", false);
                                ani.SetBool("nup", false);
                                ani.SetBool("ban", false);
                                hieuungnongsung.SetActive(false);
                                if (time_check_buybullet <= 0)
                                {

                                    gui_buyBullet.SetActive(true);
                                    time_check_buybullet = 5;
                                }
                            }
                        }
                        else
                        {
                            ani.SetBool("chaythaydan", true);
                            hieuungnongsung.SetActive(false);
                            time_thaydan1 += Time.deltaTime;
                            ani.SetBool("chayban", false);
                            if (check_thaydan1)
                            {
                                shot1 = false;
                                time_shot1 = 0;
                                check_shot1 = false;
                                time_shot = 0;
                                check_shot = false;
                                chuthaydan.SetActive(true);
                                chuthaydan.GetComponent<dfTweenVector2>().Play();
                                check_thaydan1 = false;
                                GameObject.Find("Cube").GetComponent<Control>().play_reload();
                            }
                            if (time_thaydan1 > 1)
                            {
                                // Same refill arithmetic as the crouched reload: fill up to
                                // max_bullet when the pool covers the gap, otherwise load whatever
                                // is left and empty the pool.
                                if (RamboState.state_sung != 0 && RamboState.state_sung != 1 && RamboState.state_sung != 2)
                                {
                                    if (total_bullet >= RamboState.max_bullet - RamboState.bullet)
                                    {
                                        if (RamboState.state_clothes != 10)
                                        {
                                            total_bullet -= RamboState.max_bullet - RamboState.bullet;
                                        }
                                        RamboState.bullet = RamboState.max_bullet;
                                    }
                                    else
                                    {
                                        RamboState.bullet += total_bullet;
                                        total_bullet = 0;
                                    }
                                }
                                else
                                {
                                    RamboState.bullet = 7;
                                }
                                check_reload = false;
                                time_thaydan1 = 0;
                                ani.SetBool("chaythaydan", false);
                                check_thaydan1 = true;
                                shot1 = false;
                                time_shot1 = 0;
                                check_shot1 = false;
                                shot = false;
                                time_shot = 0;
                                check_shot = false;
                            }
                        }

				}
			}
			
			// A held touch starts fire only above 100 pixels from the bottom of the screen, with
			// rounds loaded, outside any jump and during play. check_chuyen_state then decides
			// which pose's branch may start.
			if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved) {
				if (touch.position.y > 100 && RamboState.bullet > 0 && !ani.GetBool ("chonhay") && !ani.GetBool ("nhay") && RamboState.Game_state == RamboState.GAME_PLAY) {
					if (RamboState.state == RamboState.RAMBO_NUP && check_chuyen_state && RamboState.bullet>0) {

                        shot1 = true;
                        shot = false;
                        ani.SetBool("nup", false);
                        ani.SetBool("ban", true);

                        time_dung_ban1 = 0;
                        check_shot1 = true;
                        time_cho_ban1 = 0;
                        check_chuyen_state = false;
                    }
					if (RamboState.state == RamboState.RAMBO_RUN && !check_chuyen_state && RamboState.bullet > 0 && !ani.GetBool("chonhay") && !ani.GetBool("nhay")) {

                        shot = true;
                        shot1 = false;
                        ani.SetBool("banxong", false);
                        ani.SetBool("chayban", true);
                        ani.SetBool("ban", false);
                        ani.SetBool("nup", false);

                        time_dung_ban = 0;
                        check_shot = true;
                        time_cho_ban = 0;
                        check_chuyen_state = true;
                    }
				}
			}
			// A new touch starts fire at once in the current pose and resets that pose's stop and
			// warm-up timers.
			if (touch.phase==TouchPhase.Began){
				if (touch.position.y > 100 && RamboState.bullet > 0 && !ani.GetBool ("chonhay") && !ani.GetBool ("nhay") && RamboState.Game_state == RamboState.GAME_PLAY) {
					
					if (RamboState.state == RamboState.RAMBO_RUN && RamboState.bullet > 0 && !ani.GetBool("chonhay") && !ani.GetBool("nhay")) {

                        shot = true;
                        ani.SetBool("chayban", true);
                        time_dung_ban = 0;
                        check_shot = true;
                        time_cho_ban = 0;
                    }
					if (RamboState.state == RamboState.RAMBO_NUP && RamboState.bullet>0) {

                        shot1 = true;
                        ani.SetBool("nup", false);
                        ani.SetBool("ban", true);
                        time_dung_ban1 = 0;
                        check_shot1 = true;
                        time_cho_ban1 = 0;
                    }
				}
			}
			// Lifting the finger only clears the held flag. The shot flag stays set for 0.2 s more
			// through the stop timers below.
			if (touch.phase == TouchPhase.Ended) {
				if (RamboState.state == RamboState.RAMBO_RUN) {
					check_shot = false;
				}
				if (RamboState.state == RamboState.RAMBO_NUP) {
					check_shot1 = false;
				}
			}
			// Running fire. It is skipped while empty, during jumps and outside play.
			if (RamboState.state == RamboState.RAMBO_RUN && RamboState.bullet > 0 && !ani.GetBool("chonhay") && !ani.GetBool("nhay") && RamboState.Game_state == RamboState.GAME_PLAY) {
                
                
				if (shot && RamboState.bullet > 0) {
					
					// Turns the body bone toward the aim from the cube's rotation. Touches right
					// of x 200 use a 100-degree offset and others a 90-degree one.
					if (touch.position.x > 200) {
						than.localRotation = Quaternion.Euler (-cube.transform.rotation.eulerAngles.y - (100 - transform.rotation.eulerAngles.y),
						                                       -cube.transform.rotation.eulerAngles.z + 90,
						                                       cube.transform.rotation.eulerAngles.x);
					} else {
						
						than.localRotation = Quaternion.Euler (-cube.transform.rotation.eulerAngles.y - (90 - transform.rotation.eulerAngles.y),
						                                       -cube.transform.rotation.eulerAngles.z + 90,
						                                       cube.transform.rotation.eulerAngles.x);
					}
					sung.transform.localRotation.SetLookRotation(hit.point);
				}
				if (!check_shot) {
					time_dung_ban += Time.deltaTime;
					if (time_dung_ban >= 0.2f) {
						shot = false;
						ani.SetBool ("chayban", false);
					}
				}

				if (shot) {
					time_cho_ban += Time.deltaTime;
				}
                if (time_shot >= 0 || !shot)
                {

                    hieuungnongsung.SetActive(false);

                }
                // A shot needs the touch held longer than 0.08 s and a cooldown below zero. The
                // ray from the touch point skips layer 8: 1 << 8 is 256, and inverting it keeps
                // every other layer, out to 1000 units.
                if (shot && time_cho_ban > 0.08f && time_shot < 0) {
                    hieuungnongsung.SetActive(true);
						int layerMask = 1 << 8;
						layerMask = ~layerMask;
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						if (Physics.Raycast (ray, out hit, 1000.0f, layerMask)) {
							check_denban = true;
							// Shotgun ids 3 to 6 spawn three pellets aimed at the hit point and at
							// 0.5 units up and to each side. The volley still costs one round.
							if (RamboState.state_sung == 3 || RamboState.state_sung == 4 || RamboState.state_sung == 5 || RamboState.state_sung == 6) {
								GameObject tiasung = (GameObject)Instantiate (bullet, vitriban.position, bullet.transform.rotation);
								tiasung.GetComponent<BulletScrip> ().SetVantoc (hit.point);
								
								GameObject tiasung2 = (GameObject)Instantiate (bullet, vitriban.position, bullet.transform.rotation);
								tiasung2.GetComponent<BulletScrip> ().SetVantoc (hit.point + new Vector3 (0.5f, 0.5f, 0));
								
								GameObject tiasung3 = (GameObject)Instantiate (bullet, vitriban.position, bullet.transform.rotation);
								tiasung3.GetComponent<BulletScrip> ().SetVantoc (hit.point + new Vector3 (-0.5f, 0.5f, 0));
							}
							else if (RamboState.state_sung == 29 || RamboState.state_sung == 32)
							{
								GameObject tiasung = (GameObject)Instantiate (bullet, vitriban.position, bullet.transform.rotation);
								tiasung.GetComponent<BulletScrip_Tenlua>().SetVantoc(hit.point);
							}
							else {
								GameObject tiasung = (GameObject)Instantiate (bullet, vitriban.position, bullet.transform.rotation);
								tiasung.GetComponent<BulletScrip> ().SetVantoc(hit.point);
							}
							// Casings are spawned only at qualitys level 4.
							if (RamboState.qualitys == 4) {
								Instantiate (vodan, sung.transform.position, vodan.transform.rotation);
							}
						GameObject.Find ("Cube").GetComponent<Control>().playtiengsung();
							// A round is spent only when the ray hits something. The cooldown
							// below is reset either way, so a miss still waits Time_nha_dan.
							RamboState.bullet--;

						}
                        time_shot = Time_nha_dan;
					
				}
			}
			// Crouched fire. It works like running fire, but the cooldown is set only after a hit,
			// so a miss tries again next frame.
			if (RamboState.state == RamboState.RAMBO_NUP && RamboState.bullet > 0 && RamboState.Game_state == RamboState.GAME_PLAY) {
				
				if (shot1) {
					if (touch.position.x > 200) {
						than.localRotation = Quaternion.Euler (-cube.transform.rotation.eulerAngles.y - (100 - transform.rotation.eulerAngles.y),
						                                       -cube.transform.rotation.eulerAngles.z + 90,
						                                       cube.transform.rotation.eulerAngles.x);
					} else {
						
						than.localRotation = Quaternion.Euler (-cube.transform.rotation.eulerAngles.y - (90 - transform.rotation.eulerAngles.y),
						                                       -cube.transform.rotation.eulerAngles.z + 90,
						                                       cube.transform.rotation.eulerAngles.x);
					}
					sung.transform.localRotation.SetLookRotation(hit.point);
				}
				
				if (!check_shot1) {
					time_dung_ban1 += Time.deltaTime;
					if (time_dung_ban1 >= 0.2f) {
						shot1 = false;
						ani.SetBool ("nup", true);
						ani.SetBool ("ban", false);
					}
				}
				if (shot1) {
					time_cho_ban1 += Time.deltaTime;
				}
                if (time_shot1 >= 0 || !shot1)
                {
                    hieuungnongsung.SetActive(false);
                }
                if (shot1 && time_cho_ban1 > 0.08f) {
					if (time_shot1 < 0) {
						hieuungnongsung.SetActive(true);
						// "that" is raised on each crouched shot and lowered once the cooldown
						// falls 0.1 s below the interval. At 0.8 s that is about 0.1 s after the
						// shot.
						ani.SetBool("that",true);
						int layerMask = 1 << 8;
						layerMask = ~layerMask;
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						if (Physics.Raycast (ray, out hit, 1000.0f, layerMask)) {
							check_denban = true;
							if (RamboState.state_sung == 3 || RamboState.state_sung == 4 || RamboState.state_sung == 5 || RamboState.state_sung == 6) {
								GameObject tiasung = (GameObject)Instantiate (bullet, vitriban.position, bullet.transform.rotation);
								tiasung.GetComponent<BulletScrip> ().SetVantoc (hit.point);
								
								GameObject tiasung2 = (GameObject)Instantiate (bullet, vitriban.position, bullet.transform.rotation);
								tiasung2.GetComponent<BulletScrip> ().SetVantoc (hit.point + new Vector3 (0.5f, 0.5f, 0));
								
								GameObject tiasung3 = (GameObject)Instantiate (bullet, vitriban.position, bullet.transform.rotation);
								tiasung3.GetComponent<BulletScrip> ().SetVantoc (hit.point + new Vector3 (-0.5f, 0.5f, 0));
							}
							else if (RamboState.state_sung == 29 || RamboState.state_sung == 32)
							{
								GameObject tiasung = (GameObject)Instantiate (bullet, vitriban.position, bullet.transform.rotation);
								tiasung.GetComponent<BulletScrip_Tenlua>().SetVantoc(hit.point);
							}
							else {
								GameObject tiasung = (GameObject)Instantiate (bullet, vitriban.position, bullet.transform.rotation);
								tiasung.GetComponent<BulletScrip> ().SetVantoc(hit.point);
							}
							RamboState.bullet--;
							if (RamboState.qualitys == 4) {
								Instantiate (vodan, sung.transform.position, vodan.transform.rotation);
							}
						GameObject.Find ("Cube").GetComponent<Control>().playtiengsung();
						time_shot1 = Time_nha_dan;
						}
						
					} if (time_shot1 < Time_nha_dan - 0.1f) {
						ani.SetBool("that",false);
					}
					
				}
			}
		}
        // The muzzle flash stays off while dead or while waiting to jump an obstacle.
        if (RamboState.state == RamboState.RAMBO_DIE || ani.GetBool("chonhay"))
        {
            hieuungnongsung.SetActive(false);

        }
		// Standing at an obstacle cancels all firing state in both poses, so a held finger cannot
		// fire until the jump.
		if (ani.GetBool("chonhay")) {
			hieuungnongsung.SetActive(false);
			shot1 = false;
			time_shot1 = 0;
			check_shot1 = false;
			ani.SetBool("ban", false);
			shot = false;
			time_shot = 0;
			check_shot = false;
				}
		
		//Luu dan
		if (RamboState.state_vukhi == RamboState.RAMBO_LUUDAN) {
			shot1 = false;
			time_shot1 = 0;
			check_shot1 = false;
			ani.SetBool("ban", false);
			shot = false;
			time_shot = 0;
			check_shot = false;
            if (RamboState.state == RamboState.RAMBO_NUP && RamboState.Game_state == RamboState.GAME_PLAY)
            {
                if (RamboState.number_grenede > 0)
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        // A throw starts only from touches right of x 370 or above y 180. Its
                        // raycast fills the shared hit field that CreateBomb later reads.
                        if (touch.position.x > 370 || touch.position.y > 180)
                        {
                            check_time_nem_luudan = true;
                            time_nem_luu_dan = 0;
                            check_nem_ludan = true;
                            int layerMask = 1 << 8;
                            layerMask = ~layerMask;
                            Ray ray = Camera.main.ScreenPointToRay(touch.position);
                            if (Physics.Raycast(ray, out hit, 1000.0f, layerMask))
                            {
                                dich_nem = hit.point;
                            }
                        }
                    }
                }
                else
                {
                    // With no grenades left, crouching switches back to the gun and clears the
                    // throw and crouch animations.
                    RamboState.state_vukhi = RamboState.RAMBO_SUNG;
                    ani.SetBool("nemluudan", false);
                    ani.SetBool("nup", false);
                }
            }
			// Once started, the throw plays out whatever the pose. The body faces the touch the
			// same way as in firing, the bomb spawns once past 0.3 s and the animation ends past
			// 0.5 s.
			if (check_time_nem_luudan && RamboState.number_grenede > 0 && RamboState.Game_state == RamboState.GAME_PLAY) {
				time_nem_luu_dan += Time.deltaTime;
                ani.SetBool("nemluudan", true);
                if (touch.position.x > 200)
                {
                    than.localRotation = Quaternion.Euler(-cube.transform.rotation.eulerAngles.y - (100 - transform.rotation.eulerAngles.y),
                                                           -cube.transform.rotation.eulerAngles.z + 90,
                                                           cube.transform.rotation.eulerAngles.x);
                }
                else
                {
                    than.localRotation = Quaternion.Euler(-cube.transform.rotation.eulerAngles.y - (90 - transform.rotation.eulerAngles.y),
                                                           -cube.transform.rotation.eulerAngles.z + 90,
                                                           cube.transform.rotation.eulerAngles.x);
                }
                if (time_nem_luu_dan > 0.3f && check_nem_ludan) {
					GameObject.Find ("ms").GetComponent<MusicControl>().play_nembom();
					// hit.point is the shared field, last written by the raycast when the touch
					// began, since gun raycasts do not run in grenade mode.
					CreateBomb (hit.point);
					check_nem_ludan = false;

				}
				// If the throw used the last grenade, this block stops running before 0.5 s. The
				// animation flag is then cleared by the switch back to the gun or by gun mode
				// itself.
				if (time_nem_luu_dan > 0.5f) {
                    time_nem_luu_dan = 0;
                    check_time_nem_luudan = false;
                    ani.SetBool("nemluudan", false);
                }
			}
		}
	}
    
    /// <summary>
    /// Spends one grenade and launches the grenade prefab at hitPoint on a ballistic arc. It needs
    /// a Rigidbody on the prefab.
    /// </summary>
    private void CreateBomb(Vector3 hitPoint)
    {
        RamboState.number_grenede--;
        
		       

		// Object launching arc calculations.
		Vector3 toTarget = hitPoint + new Vector3(0, 0.5f, 0) - vitri_nemluudan.position;
             
      // The vertical part becomes 2 * hitPoint.y minus the launch height, because the target's
      // height is added twice.
      toTarget = hitPoint + new Vector3(0, hitPoint.y, 0) - vitri_nemluudan.position;
      
		// The vertical gap is set aside so that distance below is the horizontal range only.
		float yOffset = toTarget.y;
		toTarget.y = 0;
		float distance = toTarget.magnitude;
		// Random.Range with integers excludes its maximum, so the launch angle is a whole number
		// from 30 to 44 degrees.
		float radians = UnityEngine.Random.Range(30, 45) * Mathf.Deg2Rad;
		// Lifts the flat direction to the launch angle. Example: a 10-unit range at 30 degrees
		// gives a rise of about 5.77.
		toTarget.y = distance * Mathf.Tan(radians);
		// Stretches the range to account for the height gap. Example: with a gap of 2 at 30
		// degrees, 10 becomes about 13.46.
		distance += yOffset / Mathf.Tan(radians);
		// Speed of projectile.
		float velocity = Mathf.Sqrt(distance * Physics.gravity.magnitude / Mathf.Sin(2 * radians));
		GameObject newObject = null;

        
		newObject = Instantiate(luudan, vitri_nemluudan.position, luudan.transform.rotation) as GameObject;
        
        // Targets higher than 5 units get 1.2 times the speed, so about 10.64 becomes 12.77.
        if (hitPoint.y > 5)
        {
            newObject.rigidbody.velocity = velocity * toTarget.normalized * 1.2f;
        }
        else
        {
            newObject.rigidbody.velocity = velocity * toTarget.normalized;
        }
    }

		
	/// <summary>
	/// Handles touched triggers by tag: the two jump-obstacle tags stop the runner, and barrels
	/// cost hp. The obstacle tags are ignored while "nhay" is set, so an obstacle is not
	/// re-triggered mid-jump.
	/// </summary>
	void OnTriggerEnter(Collider hit) {
		
        // A mine obstacle stops the runner, pauses its audio and shows the bomb panel and the
        // flashing jump button. Speed 0 holds the runner still until jump.
        if (hit.gameObject.tag == "vatcannhaymin" && !ani.GetBool("nhay"))
        {
            Gui_boom.SetActive(true);
            Gui_boom.GetComponent<dfPanel>().ZOrder = 19;
            time_check_nhay = 0;
            Speed = 0;
            ani.SetBool("chonhay", true);
            bt_jump.SetActive(true);
            bt_jump.GetComponent<dfTweenColor32>().Play();
            audio.Pause();
            check_chamthungnhay = true;
            if (Bomb.dead)
            {
                // This destroys the touched Collider component, not its GameObject.
                Destroy(hit);
            }
        }
        // A plain obstacle stops the runner like a mine but does not show the bomb panel. Only its
        // ZOrder is set.
        if (hit.gameObject.tag == "vatcannhay" && !ani.GetBool("nhay"))
        {
            Gui_boom.GetComponent<dfPanel>().ZOrder = 19;

            time_check_nhay = 0;
            Speed = 0;
            ani.SetBool("chonhay", true);
            bt_jump.SetActive(true);
            bt_jump.GetComponent<dfTweenColor32>().Play();
            audio.Pause();
            check_chamthungnhay = true;
        }
        // Barrels are always removed through xoa. During a running jump the collision is ignored
        // instead of costing hp. Otherwise an unshielded hit costs 1 hp, shakes the camera, resets
        // the combo and starts the flash.
        if (hit.gameObject.tag == "thunglan") {
            hit.GetComponent<ThunglanControl>().xoa();
            if (!ani.GetBool("chaynhay"))
            {
                if (!check_shield)
                {
                    RamboState.hp_rambo-- ;
                    GameObject.Find("ms").GetComponent<MusicControl>().playmeobiban();
                    GameObject.Find("Main Camera").GetComponent<CameraControl>().check_rung = true;
                    RamboState.combo = 0;
                    check_chieuden_nhanvat = true;
                }
            }
            else
            {
                Physics.IgnoreCollision(hit.gameObject.collider, collider);
            }
		}
       
	}

    

	/// <summary>
	/// Acts only while running. At an obstacle it is the slow jump at Speed 2, which hides the
	/// button. Otherwise it is a running jump at Speed 3. Either way Update ends the jump 0.6 s
	/// later and restores SPEED.
	/// </summary>
	public void jump() {
        if (RamboState.state == RamboState.RAMBO_RUN)
        {
            if (check_chamthungnhay)
            {
                time_check_nhay = 0;
                ani.SetBool("chonhay", false);
                ani.SetBool("nhay", true);
                Speed = 2;
                bt_jump.SetActive(false);
                check_nhay = true;
                GameObject.Find("ms").GetComponent<MusicControl>().play_nhay();
            }
            else {
                time_check_nhay = 0;
                ani.SetBool("chaynhay", true);
                Speed = 3;
                check_nhay = true;
                GameObject.Find("ms").GetComponent<MusicControl>().play_nhay();
            }
        }
	}
    /// <summary>
    /// Shows the jump button.
    /// </summary>
    public void hien_btjump()
    {
        bt_jump.SetActive(true);
    }
    /// <summary>
    /// Hides the jump button.
    /// </summary>
    public void an_btjump()
    {
        bt_jump.SetActive(false);
    }
}
