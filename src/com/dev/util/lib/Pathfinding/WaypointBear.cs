/*
 * Drives one respawning enemy around a looping waypoint path, with a cap on how many such enemies
 * walk at once. Start derives that cap and the number of lives from RamboState.level and
 * RamboState.mode. Update waits a random delay and then opens or holds a gate at the start of the
 * trip by comparing the shared RamboState.number_enemy with the cap. It then walks the path,
 * counting the enemy in when it leaves waypoint 0 and out when it gets back there. The kill
 * methods (head_shot_vip, head_shot, kill_grenade, shot) pay rewards, undo the count, spend one
 * life and send the enemy back to waypoint 0 hidden, where it waits a new delay; Update destroys
 * the object once lives run out.
 */
using UnityEngine;

namespace com.dev.util.lib.Pathfinding
{		
    public class WaypointBear : MonoBehaviour
    {
        public Path path;
        /// <summary>
        /// Index of the waypoint being walked toward, not the one last reached; Start resets it to
        /// 1 and each kill sets it back to 1, so 1 marks the first leg of a trip from waypoint 0.
        /// </summary>
        public int currentWaypoint = 1;
        //Bool to turn on/off is the Agent is Loop or not
        public bool isLooping = true;
		/// <summary>
		/// Per-second walking speed; each walking frame copies it into speed.
		/// </summary>
		public float speed_run = 4f;
        private float speed;
		//destinationWaypoint will be used if isLooping = false. The Agent will go to destinationWaypoint and stop there
		public int destinationWaypoint;
        
        /// <summary>
        /// World-space step of the last walking frame, also used to face the agent along its
        /// motion.
        /// </summary>
        private Vector3 velocity;
        /// <summary>
        /// Walking happens only while this is true; every kill sets it back to true.
        /// </summary>
        public bool move = true;
        /// <summary>
        /// True while walking toward currentWaypoint, false after reaching one. At index 1 it tells
        /// a counted agent on its first leg (true) from one waiting at the gate (false), which the
        /// kill methods rely on when undoing the count.
        /// </summary>
        public bool checkMove;
        /// <summary>
        /// Shown and hidden together with xuong2, model and the BoxCollider, so a hidden enemy has
        /// no collider to be hit through.
        /// </summary>
        public GameObject xuong1;
        public GameObject xuong2;
        public GameObject model;

        /// <summary>
        /// Uses the bools "chay" and "shot"; shot and head_shot register hits only while "shot" is
        /// true.
        /// </summary>
        private Animator ani;

        /// <summary>
        /// Random wait in seconds before the agent may walk or blink; drawn in Start and again by
        /// each kill.
        /// </summary>
        private float time_delay;
        /// <summary>
        /// Seconds since Start or the last kill; it stops growing once it passes time_delay, and
        /// kills reset it to 0.
        /// </summary>
        private float time;
        /// <summary>
        /// Hits per life needed by shot and by head_shot below state_sung 3.
        /// </summary>
        public int HP = 2;
        private int hp;
        /// <summary>
        /// Lives; Start adjusts this public value for the game mode before copying it into mang,
        /// and Update destroys the object once mang reaches zero.
        /// </summary>
        public int MANG = 3;
        private int mang;

        /// <summary>
        /// Prefab spawned at each kill except grenade kills, offset by EnemyBearScrip.lech from the
        /// same object.
        /// </summary>
        public GameObject chuotgia;
        
        // random chuot gia

        private int z;
        /// <summary>
        /// Blink request set by a non-lethal hit; Update plays it once time has passed time_delay.
        /// </summary>
        private bool check_nhap_nhay;
        /// <summary>
        /// Seconds into the current blink, running from 0 to just over 0.3.
        /// </summary>
        private float time_nhap_nhay;

        /// <summary>
        /// 1 or 2 picks which RamboState hostage flag a kill clears; any other value clears
        /// neither.
        /// </summary>
        public int state_hostage;

        /// <summary>
        /// Result of the gate: true lets Update start the trip from waypoint 0, false keeps the
        /// agent hidden and still.
        /// </summary>
        private bool check_number_enemy;
        /// <summary>
        /// Cap on RamboState.number_enemy for this level, compared in the gate; every agent reads
        /// and writes the same counter.
        /// </summary>
        private int max_number;

        /// <summary>
        /// True until the agent is counted in on leaving waypoint 0, so the increment happens once
        /// per trip rather than once per frame; it is re-armed on each arrival and by every kill.
        /// </summary>
        private bool check_cong_number = true;
        /// <summary>
        /// Set when Update fires a VIP kill and cleared 2 seconds later, so while
        /// RamboState.check_vip stays true this agent is killed at most once per 2 seconds.
        /// </summary>
        private bool check_vip;
        private float time_checkvip;
        // ket thuc

        private void Start()
        {
            check_vip = false;
            time_checkvip = 0;
            
            // The trip always starts on the leg toward waypoint 1, whatever the inspector value.
            currentWaypoint = 1;

            // Walking cap per level, e.g. level 17 gives 5. Levels not listed leave max_number at
            // 0, so unless mode 3 raises it the gate in Update opens only while
            // RamboState.number_enemy is below zero.
            switch (RamboState.level)
            {
                case 1: max_number = 1; break;
                case 2: max_number = 1; break;
                case 3: max_number = 1; break;
                case 4: max_number = 2; break;
                case 5: max_number = 2; break;
                case 6: max_number = 2; break;
                case 7: max_number = 3; break;
                case 8: max_number = 3; break;
                case 9: max_number = 2; break;
                case 10: max_number = 2; break;
                case 11: max_number = 2; break;
                case 12: max_number = 2; break;
                case 13: max_number = 2; break;
                case 14: max_number = 3; break;
                case 15: max_number = 3; break;
                case 16: max_number = 4; break;
                case 17: max_number = 5; break;
                case 18: max_number = 5; break;

                case 19: max_number = 2; break;
                case 20: max_number = 3; break;
                case 21: max_number = 3; break;
                case 22: max_number = 3; break;
                case 23: max_number = 3; break;
                case 24: max_number = 4; break;
                case 25: max_number = 4; break;
                case 26: max_number = 4; break;
                case 27: max_number = 5; break;
                case 28: max_number = 5; break;

                case 29: max_number = 2; break;
                case 30: max_number = 3; break;
                case 31: max_number = 3; break;
                case 32: max_number = 4; break;
                case 33: max_number = 4; break;
                case 34: max_number = 4; break;
                case 35: max_number = 5; break;
                case 36: max_number = 5; break;
                case 37: max_number = 5; break;
                case 38: max_number = 5; break;

                case 39: max_number = 2; break;
                case 40: max_number = 2; break;
                case 41: max_number = 3; break;
                case 42: max_number = 4; break;
                case 43: max_number = 4; break;
                case 44: max_number = 4; break;
                case 45: max_number = 5; break;
                case 46: max_number = 5; break;
                case 47: max_number = 5; break;
                case 48: max_number = 5; break;

                case 49: max_number = 2; break;
                case 50: max_number = 2; break;
                default: break;
            }

            // Mode 1 lowers cap and lives by one but keeps at least 1 walking and 2 lives: level 7
            // gives cap 3 → 2 and the default MANG 3 → 2. MANG is changed in place on the
            // component.
            if (RamboState.mode == 1)
            {
                if(max_number > 1)
                    max_number--;
                if (MANG > 2)
                    MANG--;
            }
            
            // Mode 3 raises both by one: level 7 gives cap 4 and the default MANG becomes 4.
            if (RamboState.mode == 3)
            {
                max_number++;
                MANG++;
            }

            check_cong_number = true;
            check_number_enemy = true;
            check_nhap_nhay = false;
            time_nhap_nhay = 0;
            hp = HP;
            mang = MANG;
            speed = speed_run;
           
            // The int overload excludes the upper bound, so the first delay is a whole 0 to 6
            // seconds.
            time_delay = Random.Range(0,7);
            ani = gameObject.GetComponent<Animator>();

            // Places the agent on waypoint 0, where every trip starts; only index 1 is checked, as
            // that is the first target.
            if (path != null  && path.isValidWaypointIndex(currentWaypoint))
            {
                //Set the character to first waypoint position
                transform.position = path.waypointList[0].waypointPos;
                
            }
            //path is not connected
            else if (path == null)
            {
                // Logs only; with no path Update neither moves nor turns the agent.
                Debug.Log("The WaypointAgent of \"" + name + "\" doesn't have any Path.\n- You need to create a new Path, then drag and drop into WaypointAgent Path field.\n- To create Path, you have to select this GameObject and find: AI Extension -> Pathfinding -> Waypoint -> Create Path");
            }
            //No waypoint in Path
            else
            {
                // Logs only; the agent keeps its scene position.
                Debug.Log("The Path in WaypointAgent of \"" + name + "\" don't have any Waypoint. You can add more waypoints by select Path, and edit components of that Path");
            }

        }

        private void Update()
        {
            // nhấp nháy khi không phải đạn chính
            if (RamboState.check_vip && !check_vip)
            {
                // A global VIP flag kills this agent through head_shot_vip, after spawning an
                // effect at its position via the Control on the object named Cube.
                GameObject.Find("Cube").GetComponent<Control>().creat_effvip(transform.position);
                head_shot_vip();
                check_vip = true;
            }
            // Cooldown: after 2 seconds check_vip clears and, if RamboState.check_vip is still
            // set, the next frame kills again.
            if (check_vip)
            {
                time_checkvip += Time.deltaTime;
                if (time_checkvip > 2)
                {
                    check_vip = false;
                    time_checkvip = 0;
                }
            }
            // The blink waits for the spawn delay. Timeline: hidden below 0.1 s, shown to 0.2 s,
            // hidden to 0.3 s, then shown and the blink ends.
            if (check_nhap_nhay && time > time_delay)
            {
                time_nhap_nhay += Time.deltaTime;
                if (time_nhap_nhay < 0.1f)
                {
                    model.SetActive(false);
                }
                if (time_nhap_nhay >= 0.1f && time_nhap_nhay < 0.2f)
                {
                    model.SetActive(true);
                }
                if (time_nhap_nhay >= 0.2f && time_nhap_nhay < 0.3f)
                {
                    model.SetActive(false);
                }
                if (time_nhap_nhay > 0.3f)
                {
                    model.SetActive(true);
                    check_nhap_nhay = false;
                    time_nhap_nhay = 0;
                }
            }

            // nhấp nháy ket thúc

            if (mang <= 0)
            {
                // Out of lives: Unity removes the object at the end of this frame, so the rest of
                // Update still runs once.
                Destroy(this.gameObject);
            }

            if (time <= time_delay)
            {
                time += Time.deltaTime;
            }

            // Gate, checked each frame while the agent waits at the start of a trip (target index
            // 1, not walking): below the cap it becomes visible and hittable, otherwise it is
            // hidden and the walking branch below is blocked through check_number_enemy.
            if (time >= time_delay && currentWaypoint == 1 && !checkMove)
            {
                // Example: cap 3 with 3 agents counted keeps this one hidden until one of them
                // gets back to waypoint 0 or is killed.
                if (RamboState.number_enemy < max_number)
                {
                    check_number_enemy = true;
                    xuong1.SetActive(true);
                    xuong2.SetActive(true);
                    // Leaves the model to a blink that is still running.
                    if (!check_nhap_nhay)
                    {
                        model.SetActive(true);
                    }
                    
                    GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    check_number_enemy = false;
                    xuong1.SetActive(false);
                    xuong2.SetActive(false);
                    model.SetActive(false);
                    GetComponent<BoxCollider>().enabled = false;
                }
            }

            // Without a path the agent never moves, but the gate and blink above still run.
            if (path != null)
            {
                if (isLooping)
                {
                    //If the Agent reach the waypoint
                    if (path.isReachWaypoint(transform.position, currentWaypoint))
                    {

                        // Arrived: stop counting as walking and re-arm the count-in for the next
                        // departure.
                        checkMove = false;
                        check_cong_number = true;
                        // Advance with wrap-around: with 3 waypoints the target runs 1 → 2 → 0 →
                        // 1, so arriving at the last index sends the agent back to waypoint 0, and
                        // arriving at 0 starts the next trip.
                        currentWaypoint = (currentWaypoint + 1) % path.waypointList.Length;
                        // Back on waypoint 0 the trip is over, so the enemy leaves the shared count
                        // and waits at the cap gate like a new one.
                        if (currentWaypoint == 1)
                            RamboState.number_enemy--;
                        // The shooting state lasts until the next walking frame sets "chay" back,
                        // or as long as move stays false.
                        ani.SetBool("chay",false);
                        ani.SetBool("shot", true);
                        // Faces the object named Rambo, looked up by name on every arrival.
                        transform.LookAt(GameObject.Find("Rambo").transform);

                    }
                    //If there is still a waypoint after the current one:
                    else if (path.isValidWaypointIndex(currentWaypoint) && move && time > time_delay && check_number_enemy)
                    {
                        // Walks only after the delay and while the gate is open; the gate is only
                        // re-evaluated at index 1, so later legs keep the value it had at
                        // departure.
                        checkMove = true;
                        // Counted in once on leaving waypoint 0; clearing check_cong_number stops
                        // later frames of the same leg from incrementing again.
                        if (currentWaypoint == 1 && check_cong_number)
                        {
                            RamboState.number_enemy++;
                            check_cong_number = false;
                        }
                        // Step length is speed per second times frame time.
                        velocity = (path.waypointList[currentWaypoint].waypointPos - transform.position).normalized * speed * Time.deltaTime;
                        // Example: speed 4 and a 0.02 s frame give a 0.08 unit step along the
                        // normalized direction to the target.
                        transform.position += velocity;
                        // Faces along the step.
                        transform.rotation = Quaternion.LookRotation(velocity);
                        ani.SetBool("chay",true);
                        ani.SetBool("shot", false);
						speed = speed_run;
                    }
                }
                else
                {
                    // Non-looping mode walks with no delay, gate or count and stops for good once
                    // currentWaypoint equals destinationWaypoint; the kill methods still change
                    // the shared count and reset currentWaypoint to 1.
                    if (currentWaypoint != destinationWaypoint)
                    {
                        if (path.isReachWaypoint(transform.position, currentWaypoint))
                        {
                            checkMove = false;
                            // Same wrap-around as the looping branch; a destinationWaypoint
                            // outside the index range is never matched, so the agent keeps
                            // circling.
                            currentWaypoint = (currentWaypoint + 1) % path.waypointList.Length;
							transform.LookAt(GameObject.Find("Rambo").transform);
                            ani.SetBool("chay", false);
                            ani.SetBool("shot", true);
                        }
                        else if (path.isValidWaypointIndex(currentWaypoint) && move)
                        {
                            checkMove = true;
                            velocity = (path.waypointList[currentWaypoint].waypointPos - transform.position).normalized * speed * Time.deltaTime;
                            transform.position += velocity;
                            transform.rotation = Quaternion.LookRotation(velocity);
                            ani.SetBool("chay", true);
                            ani.SetBool("shot", false);
							speed = speed_run;
                        }
                    }
                }
            }
        }

        // script mở rộng 
        public void head_shot_vip()
        {
            // Kill triggered from Update while RamboState.check_vip is set; unlike head_shot and
            // shot it ignores hit points and the animator, and pays 100. It re-arms the count-in
            // so the next departure is counted again.
            check_cong_number = true;
            // Shows the reward text at the agent's position through the Control on the object
            // named Cube.
            GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "100");
            RamboState.dola += 100;
            // Decrements the shared count only when the enemy had been counted: past waypoint 1,
            // walking toward waypoint 1, or on the leg back to waypoint 0. The same
            // three checks repeat in every kill path and must stay in step with the increment in
            // Update.
            if (currentWaypoint != 0 && currentWaypoint != 1)
            {
                RamboState.number_enemy--;
            }
            if (currentWaypoint == 1 && checkMove == true)
            {
                RamboState.number_enemy--;
            }

            if (currentWaypoint == 0)
            {
                RamboState.number_enemy--;
            }

            // Releases the hostage flag this agent is tied to.
            if (state_hostage == 1)
            {
                RamboState.check_hostage1 = false;
            }

            if (state_hostage == 2)
            {
                RamboState.check_hostage2 = false;
            }

            // New respawn wait of 1 to 4 whole seconds, since the int overload excludes 5.
            time_delay = Random.Range(1, 5);
            time = 0;


            // Presets walking state for the next trip; arrival sets the animator back to shooting.
            move = true;
            ani.SetBool("chay", true);
            ani.SetBool("shot", false);

            GameObject.Find("Cube").GetComponent<Control>().play_headshot();
            // Hidden with the collider off until the gate in Update opens again.
            xuong1.SetActive(false);
            xuong2.SetActive(false);
            model.SetActive(false);
            GetComponent<BoxCollider>().enabled = false;
            checkMove = false;
            // Back to the first leg with checkMove false, which is exactly the state the gate in
            // Update tests.
            currentWaypoint = 1;
            // Spends a life; Update destroys the object on the frame mang reaches zero.
            mang--;
            // Spawned at the death spot, before the agent is moved back to waypoint 0.
            Instantiate(chuotgia, transform.position + GetComponent<EnemyBearScrip>().lech, transform.rotation);
            // Combo and score are shared; the tweens on the objects named combo and combonumber
            // play only when combo is positive after the increment and RamboState.hp_rambo is
            // above zero.
            RamboState.combo++;
            RamboState.score += 10f;
            if (RamboState.combo > 0 && RamboState.hp_rambo > 0)
            {
                GameObject.Find("combo").GetComponent<dfTweenVector3>().Play();
                GameObject.Find("combonumber").GetComponent<dfTweenVector3>().Play();
            }
            // Teleports to the trip start; path is read here without a null check, so the kill
            // methods need a path assigned.
            transform.position = path.waypointList[0].waypointPos;

            // achievement
            AchievementState.number_panda++;
            // Kill-count achievements: each index is unlocked once, when
            // AchievementState.number_panda first reaches its threshold (100, 500, 1000, 10000 for
            // indices 20 to 23), announced through Achievement_Gameplay.thongbao and stored in
            // PlayerPrefs under stateachievement plus the index. Example: the 100th kill unlocks
            // index 20 only.
            if (AchievementState.achievement[20] == 0)
            {
                if (AchievementState.number_panda >= 100)
                {
                    AchievementState.achievement[20] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("90", "Kill 100 Panda", 2);
                    PlayerPrefs.SetInt("stateachievement20", 1);
                }
            }

            if (AchievementState.achievement[21] == 0)
            {
                if (AchievementState.number_panda >= 500)
                {
                    AchievementState.achievement[21] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("500", "Kill 500 Panda", 2);
                    PlayerPrefs.SetInt("stateachievement21", 1);
                }
            }
            if (AchievementState.achievement[22] == 0)
            {
                if (AchievementState.number_panda >= 1000)
                {
                    AchievementState.achievement[22] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("950", "Kill 1000 Panda", 2);
                    PlayerPrefs.SetInt("stateachievement22", 1);
                }
            }
            if (AchievementState.achievement[23] == 0)
            {
                if (AchievementState.number_panda >= 10000)
                {
                    AchievementState.achievement[23] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("8000", "Kill 10000 Panda", 2);
                    PlayerPrefs.SetInt("stateachievement23", 1);
                }
            }
            // achievement

        }

        // head shot
        public void head_shot()
        {
            // Head hit. With RamboState.state_sung below 3 it takes HP hits, counted only in the
            // "shot" state; with 3 or more the else branch kills on the first hit in that state.
            // Both kills pay 150 and unlock achievement 15.
            if(RamboState.state_sung < 3)
            {
                if (ani.GetBool("shot") == true)
                {
                    // Example: HP 2 means the first hit leaves hp 1 and blinks, the second kills.
                    hp--;
                    // A non-lethal hit requests the blink that Update plays.
                    if (hp > 0 && mang > 0)
                    {
                        check_nhap_nhay = true;
                    }
                    // Lethal hit: the same count undo, reset and respawn as head_shot_vip, plus
                    // the headshot icon and the playchuotchet sound.
                    if (hp <= 0)
                    {
                        check_cong_number = true;
                        GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "150");
                        RamboState.dola += 150;
                        if (currentWaypoint != 0 && currentWaypoint != 1)
                        {
                            RamboState.number_enemy--;
                        }
                        if (currentWaypoint == 1 && checkMove == true)
                        {
                            RamboState.number_enemy--;
                        }

                        if (currentWaypoint == 0)
                        {
                            RamboState.number_enemy--;
                        }

                        if (ani.GetBool("shot") == true)
                        {
                            if(state_hostage == 1)
                            {
                                RamboState.check_hostage1 = false;
                            }

                            if (state_hostage == 2)
                            {
                                RamboState.check_hostage2 = false;
                            }

                            time_delay = Random.Range(1, 5);
                            time = 0;


                            move = true;
                            ani.SetBool("chay", true);
                            ani.SetBool("shot", false);
                            // Makes the sprite on the object named IconHeadshot fully opaque.
                            GameObject.Find("IconHeadshot").GetComponent<dfSprite>().Opacity = 1;

                            GameObject.Find("Cube").GetComponent<Control>().play_headshot();
                            GameObject.Find("Cube").GetComponent<Control>().playchuotchet();
                            xuong1.SetActive(false);
                            xuong2.SetActive(false);
                            model.SetActive(false);
                            GetComponent<BoxCollider>().enabled = false;
                            checkMove = false;
                            currentWaypoint = 1;
                            mang--;
                            Instantiate(chuotgia,transform.position + GetComponent<EnemyBearScrip>().lech,transform.rotation);

                            RamboState.combo++;
                            RamboState.score += 10f;
                            if (RamboState.combo > 0 && RamboState.hp_rambo > 0)
                            {
                                GameObject.Find("combo").GetComponent<dfTweenVector3>().Play();
                                GameObject.Find("combonumber").GetComponent<dfTweenVector3>().Play();
                            }
                            transform.position = path.waypointList[0].waypointPos;

                        }
                        // Achievement 15 is set and stored on the first headshot kill, with no
                        // notification.
                        if (AchievementState.achievement[15] == 0)
                        {
                            AchievementState.achievement[15] = 1;
                            PlayerPrefs.SetInt("stateachievement15", 1);
                        }
                        // achievement
                        AchievementState.number_panda++;
                        if (AchievementState.achievement[20] == 0)
                        {
                            if (AchievementState.number_panda >= 100)
                            {
                                AchievementState.achievement[20] = 1;
                                GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("90", "Kill 100 Panda", 2);
                                PlayerPrefs.SetInt("stateachievement20", 1);
                            }
                        }

                        if (AchievementState.achievement[21] == 0)
                        {
                            if (AchievementState.number_panda >= 500)
                            {
                                AchievementState.achievement[21] = 1;
                                GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("500", "Kill 500 Panda", 2);
                                PlayerPrefs.SetInt("stateachievement21", 1);
                            }
                        }
                        if (AchievementState.achievement[22] == 0)
                        {
                            if (AchievementState.number_panda >= 1000)
                            {
                                AchievementState.achievement[22] = 1;
                                GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("950", "Kill 1000 Panda", 2);
                                PlayerPrefs.SetInt("stateachievement22", 1);
                            }
                        }
                        if (AchievementState.achievement[23] == 0)
                        {
                            if (AchievementState.number_panda >= 10000)
                            {
                                AchievementState.achievement[23] = 1;
                                GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("8000", "Kill 10000 Panda", 2);
                                PlayerPrefs.SetInt("stateachievement23", 1);
                            }
                        }
                        // achievement
                    }
                }
            }
            else if (ani.GetBool("shot") == true)
            {
                // sung laze
                check_cong_number = true;
                // One-hit kill for state_sung 3 or more, with the same payout and reset as the
                // lethal branch above; hp is left unchanged.
                GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "150");
                RamboState.dola += 150;
                if (currentWaypoint != 0 && currentWaypoint != 1)
                {
                    RamboState.number_enemy--;
                }
                if (currentWaypoint == 1 && checkMove == true)
                {
                    RamboState.number_enemy--;
                }

                if (currentWaypoint == 0)
                {
                    RamboState.number_enemy--;
                }

                if (ani.GetBool("shot") == true)
                {
                    if (state_hostage == 1)
                    {
                        RamboState.check_hostage1 = false;
                    }

                    if (state_hostage == 2)
                    {
                        RamboState.check_hostage2 = false;
                    }

                    time_delay = Random.Range(1, 5);
                    time = 0;


                    move = true;
                    ani.SetBool("chay", true);
                    ani.SetBool("shot", false);
                    GameObject.Find("IconHeadshot").GetComponent<dfSprite>().Opacity = 1;

                    GameObject.Find("Cube").GetComponent<Control>().play_headshot();
                    GameObject.Find("Cube").GetComponent<Control>().playchuotchet();
                    xuong1.SetActive(false);
                    xuong2.SetActive(false);
                    model.SetActive(false);
                    GetComponent<BoxCollider>().enabled = false;
                    checkMove = false;
                    currentWaypoint = 1;
                    mang--;
                    Instantiate(chuotgia, transform.position + GetComponent<EnemyBearScrip>().lech, transform.rotation);

                    RamboState.combo++;
                    RamboState.score += 10f;
                    if (RamboState.combo > 0 && RamboState.hp_rambo > 0)
                    {
                        GameObject.Find("combo").GetComponent<dfTweenVector3>().Play();
                        GameObject.Find("combonumber").GetComponent<dfTweenVector3>().Play();
                    }
                    transform.position = path.waypointList[0].waypointPos;
                }

                if (AchievementState.achievement[15] == 0)
                {
                    AchievementState.achievement[15] = 1;
                    PlayerPrefs.SetInt("stateachievement15", 1);
                }


                // achievement
                AchievementState.number_panda++;
                if (AchievementState.achievement[20] == 0)
                {
                    if (AchievementState.number_panda >= 100)
                    {
                        AchievementState.achievement[20] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("90", "Kill 100 Panda", 2);
                        PlayerPrefs.SetInt("stateachievement20", 1);
                    }
                }

                if (AchievementState.achievement[21] == 0)
                {
                    if (AchievementState.number_panda >= 500)
                    {
                        AchievementState.achievement[21] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("500", "Kill 500 Panda", 2);
                        PlayerPrefs.SetInt("stateachievement21", 1);
                    }
                }
                if (AchievementState.achievement[22] == 0)
                {
                    if (AchievementState.number_panda >= 1000)
                    {
                        AchievementState.achievement[22] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("950", "Kill 1000 Panda", 2);
                        PlayerPrefs.SetInt("stateachievement22", 1);
                    }
                }
                if (AchievementState.achievement[23] == 0)
                {
                    if (AchievementState.number_panda >= 10000)
                    {
                        AchievementState.achievement[23] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("8000", "Kill 10000 Panda", 2);
                        PlayerPrefs.SetInt("stateachievement23", 1);
                    }
                }
                // achievement
                // het sung laze
            }
            
           
        }

        // ket thuc head shot


        // kill grenade
        public void kill_grenade()
        {
            // Grenade kill: no hit-point or animator check, so it also kills a walking agent; pays
            // 150, spawns no chuotgia and plays playchuotchet but not the headshot sound.
            check_cong_number = true;
            GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "150");
            RamboState.dola += 150;
            if (currentWaypoint != 0 && currentWaypoint != 1)
            {
                RamboState.number_enemy--;
            }
            if (currentWaypoint == 1 && checkMove == true)
            {
                RamboState.number_enemy--;
            }

            if (currentWaypoint == 0)
            {
                RamboState.number_enemy--;
            }

            if (state_hostage == 1)
            {
                RamboState.check_hostage1 = false;
            }

            if (state_hostage == 2)
            {
                RamboState.check_hostage2 = false;
            }

            // Same 1 to 4 second respawn wait as the other kills.
            time_delay = Random.Range(1, 5);
            time = 0;


            move = true;
            ani.SetBool("chay", true);
            ani.SetBool("shot", false);
            xuong1.SetActive(false);
            xuong2.SetActive(false);
            model.SetActive(false);
            GetComponent<BoxCollider>().enabled = false;
            checkMove = false;
            currentWaypoint = 1;
            mang--;
            GameObject.Find("Cube").GetComponent<Control>().playchuotchet();
            RamboState.combo++;
            RamboState.score += 10f;
            if (RamboState.combo > 0 && RamboState.hp_rambo > 0)
            {
                GameObject.Find("combo").GetComponent<dfTweenVector3>().Play();
                GameObject.Find("combonumber").GetComponent<dfTweenVector3>().Play();
            }
            transform.position = path.waypointList[0].waypointPos;

            // achievement
            AchievementState.number_panda++;
            if (AchievementState.achievement[20] == 0)
            {
                if (AchievementState.number_panda >= 100)
                {
                    AchievementState.achievement[20] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("90", "Kill 100 Panda", 2);
                    PlayerPrefs.SetInt("stateachievement20", 1);
                }
            }

            if (AchievementState.achievement[21] == 0)
            {
                if (AchievementState.number_panda >= 500)
                {
                    AchievementState.achievement[21] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("500", "Kill 500 Panda", 2);
                    PlayerPrefs.SetInt("stateachievement21", 1);
                }
            }
            if (AchievementState.achievement[22] == 0)
            {
                if (AchievementState.number_panda >= 1000)
                {
                    AchievementState.achievement[22] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("950", "Kill 1000 Panda", 2);
                    PlayerPrefs.SetInt("stateachievement22", 1);
                }
            }
            if (AchievementState.achievement[23] == 0)
            {
                if (AchievementState.number_panda >= 10000)
                {
                    AchievementState.achievement[23] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("8000", "Kill 10000 Panda", 2);
                    PlayerPrefs.SetInt("stateachievement23", 1);
                }
            }
            // achievement

        }

        /// <summary>
        /// Body hit: like the state_sung-below-3 branch of head_shot, but without the headshot
        /// icon, sound or achievement 15. The lethal hit also cancels a pending blink and restores
        /// hp to HP, so the next life needs the full number of hits.
        /// </summary>
        public void shot()
        {
            // Hits count only in the "shot" state, which Update sets on arrival at a waypoint.
            if (ani.GetBool("shot") == true)
            {
                hp--;
                if (hp > 0 && mang > 0)
                {
                    check_nhap_nhay = true;
                }
                if (hp <= 0)
                {
                    GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "150");
                    RamboState.dola += 150;
                    check_cong_number = true;
                    if (currentWaypoint != 0 && currentWaypoint != 1)
                    {
                        RamboState.number_enemy--;
                    }
                    if (currentWaypoint == 1 && checkMove == true)
                    {
                        RamboState.number_enemy--;
                    }

                    if (currentWaypoint == 0)
                    {
                        RamboState.number_enemy--;
                    }

                    if (state_hostage == 1)
                    {
                        RamboState.check_hostage1 = false;
                    }

                    if (state_hostage == 2)
                    {
                        RamboState.check_hostage2 = false;
                    }

                    time_delay = Random.Range(1, 5);
                    time = 0;

                    ani.SetBool("chay", true);
                    ani.SetBool("shot", false);
                    move = true;
                    // Cancels a pending blink, which would otherwise set the hidden model active
                    // again when it ends.
                    check_nhap_nhay = false;
                    xuong1.SetActive(false);
                    xuong2.SetActive(false);
                    model.SetActive(false);
                    GetComponent<BoxCollider>().enabled = false;
                    checkMove = false;
                    currentWaypoint = 1;
                    mang--;
                    Instantiate(chuotgia, transform.position + GetComponent<EnemyBearScrip>().lech, transform.rotation);
                    GameObject.Find("Cube").GetComponent<Control>().playchuotchet();

                    RamboState.combo++;
                    RamboState.score += 10f;
                    if (RamboState.combo > 0 && RamboState.hp_rambo > 0)
                    {
                        GameObject.Find("combo").GetComponent<dfTweenVector3>().Play();
                        GameObject.Find("combonumber").GetComponent<dfTweenVector3>().Play();
                    }
                    transform.position = path.waypointList[0].waypointPos;
                    // The next life starts with full hit points.
                    hp = HP;

                    // achievement
                    AchievementState.number_panda++;
                    if (AchievementState.achievement[20] == 0)
                    {
                        if (AchievementState.number_panda >= 100)
                        {
                            AchievementState.achievement[20] = 1;
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("90", "Kill 100 Panda", 2);
                            PlayerPrefs.SetInt("stateachievement20", 1);
                        }
                    }

                    if (AchievementState.achievement[21] == 0)
                    {
                        if (AchievementState.number_panda >= 500)
                        {
                            AchievementState.achievement[21] = 1;
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("500", "Kill 500 Panda", 2);
                            PlayerPrefs.SetInt("stateachievement21", 1);
                        }
                    }
                    if (AchievementState.achievement[22] == 0)
                    {
                        if (AchievementState.number_panda >= 1000)
                        {
                            AchievementState.achievement[22] = 1;
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("950", "Kill 1000 Panda", 2);
                            PlayerPrefs.SetInt("stateachievement22", 1);
                        }
                    }
                    if (AchievementState.achievement[23] == 0)
                    {
                        if (AchievementState.number_panda >= 10000)
                        {
                            AchievementState.achievement[23] = 1;
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("8000", "Kill 10000 Panda", 2);
                            PlayerPrefs.SetInt("stateachievement23", 1);
                        }
                    }
                    // achievement
                }
            }
        }
    }
}
