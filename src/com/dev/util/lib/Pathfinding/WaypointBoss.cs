/*
 * Moves a boss vehicle along a waypoint path, turning its gun toward the object named Rambo and
 * spinning its wheels while it drives. Its AudioSource is enabled while moving and disabled on
 * arrival. Start sets hit points from HP and RamboState.mode, and each trungdan call removes one
 * point and starts a short blink of the model. Update pays out 2000 and replaces the boss with the
 * no prefab once hit points reach zero.
 */
using UnityEngine;

namespace com.dev.util.lib.Pathfinding
{		
    public class WaypointBoss : MonoBehaviour
    {
        public Path path;
        /// <summary>
        /// Units per second along the path.
        /// </summary>
        public float speed = 1f;
        public int currentWaypoint = 1;
        //Bool to turn on/off is the Agent is Loop or not
        public bool isLooping = true;
        //destinationWaypoint will be used if isLooping = false. The Agent will go to destinationWaypoint and stop there
        public int destinationWaypoint;
        private Vector3 velocity;
        public bool move = true;
        public bool checkMove;
        public bool check_delay = true;
        /// <summary>
        /// Model hidden and shown by the blink.
        /// </summary>
        public GameObject model;

        /// <summary>
        /// Base hit points; Start adjusts a private copy for the game mode.
        /// </summary>
        public int HP = 2;
        private int hp;

        private Animator ani;
        private float time_delay;
        /// <summary>
        /// Seconds since Start; with time_delay 0 it passes the delay on the first Update, so the
        /// boss drives from the first frame.
        /// </summary>
        private float time;
        // boss
        public Transform sung;

        /// <summary>
        /// Body turned to face the direction of travel, separate from the gun.
        /// </summary>
        public Transform xe;
        /// <summary>
        /// Wheels spun about their local x axis while driving.
        /// </summary>
        public Transform banhtruoc;
        public Transform banhsau;

        /// <summary>
        /// Prefab spawned at the boss's position when hit points run out.
        /// </summary>
        public GameObject no;

        // nhấp nháy
        private bool check_nhap_nhay;
        private float time_nhap_nhay;
        void Start()
        {
            hp = HP;
            // chế độ
            if (RamboState.mode == 1)
            {
                // Example with HP 40: mode 1 gives 30, mode 3 gives 70. An HP of 10 or less in
                // mode 1 leaves hp at or below zero, so the first Update pays out and destroys the
                // boss.
                hp -= 10;
            }
            if (RamboState.mode == 3)
            {
                hp += 30;
            }
            check_nhap_nhay = false;
            time_nhap_nhay = 0;
            // No start delay for the boss, unlike the looping enemies.
            time_delay = 0;

            ani = gameObject.GetComponent<Animator>();

            if (path != null && path.isValidWaypointIndex(currentWaypoint))
            {
                //Set the character to first waypoint position
                transform.position = path.waypointList[0].waypointPos;
                
            }
            //path is not connected
            else if (path == null)
            {
                Debug.Log("The WaypointAgent of \"" + name + "\" doesn't have any Path.\n- You need to create a new Path, then drag and drop into WaypointAgent Path field.\n- To create Path, you have to select this GameObject and find: AI Extension -> Pathfinding -> Waypoint -> Create Path");
            }
            //No waypoint in Path
            else
            {
                Debug.Log("The Path in WaypointAgent of \"" + name + "\" don't have any Waypoint. You can add more waypoints by select Path, and edit components of that Path");
            }
        }

        void Update()
        {
            // boss
            if (hp <= 0)
            {
                // Pays 2000 through the Control on the object named Cube; Destroy only takes
                // effect at the end of the frame, so the no prefab is still spawned at the current
                // position and the rest of Update runs once more.
                GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "2000");
                RamboState.dola += 2000;
                Destroy(this.gameObject);
                Instantiate(no,transform.position,no.transform.rotation);
            }

            // nhấp nháy
            if (check_nhap_nhay && time > time_delay)
            {
                // Same 0.3 s blink as the looping enemies: hidden, shown, hidden, then shown.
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
            // nhấp nháy kết thúc
                    if (time <= time_delay)
                    {
                        time += Time.deltaTime;
                    }
                // Keeps the model shown outside a blink.
                if (time >= time_delay && !check_nhap_nhay)
                {
                    model.SetActive(true);
                }
                if (path != null)
                    {
                        if (isLooping)
                        {
                            //If the Agent reach the waypoint
                            if (path.isReachWaypoint(transform.position, currentWaypoint))
                            {
                                // Arrived: aim the gun, keep the body facing the last step and
                                // silence the engine by disabling the AudioSource.
                                checkMove = false;
                                // With 4 waypoints the target runs 1 → 2 → 3 → 0 → 1 and so on.
                                currentWaypoint = (currentWaypoint + 1) % path.waypointList.Length;
                                // boss
                                sung.LookAt(GameObject.Find("Rambo").transform);
                                xe.rotation = Quaternion.LookRotation(velocity);
                                GetComponent<AudioSource>().enabled = false;
                            }
                            //If there is still a waypoint after the current one:
                            else if (path.isValidWaypointIndex(currentWaypoint) && move && time > time_delay)
                            {
                                // Driving: aim the gun at Rambo every frame, step toward the
                                // target, face the body along the step, enable the sound and spin
                                // both wheels at 400 degrees per second.
                                checkMove = true;
                                velocity = (path.waypointList[currentWaypoint].waypointPos - transform.position).normalized * speed * Time.deltaTime;

                                // boss
                                sung.LookAt(GameObject.Find("Rambo").transform);

                                transform.position += velocity;
                                xe.rotation = Quaternion.LookRotation(velocity);
                                GetComponent<AudioSource>().enabled = true;

                                // boss
                                banhtruoc.Rotate(400 * Time.deltaTime, 0, 0);
                                banhsau.Rotate(400 * Time.deltaTime, 0, 0);
                                
                            }
                        }
                        else
                        {
                            // Non-looping: stops once currentWaypoint equals destinationWaypoint
                            // and turns the whole object rather than xe and sung, with no wheel
                            // spin or sound change.
                            if (currentWaypoint != destinationWaypoint)
                            {
                                if (path.isReachWaypoint(transform.position, currentWaypoint))
                                {
                                    checkMove = false;
                                    currentWaypoint = (currentWaypoint + 1) % path.waypointList.Length;
                                    transform.LookAt(GameObject.Find("Rambo").transform);
                                }
                                else if (path.isValidWaypointIndex(currentWaypoint) && move)
                                {
                                    checkMove = true;
                                    velocity = (path.waypointList[currentWaypoint].waypointPos - transform.position).normalized * speed * Time.deltaTime;
                                    transform.position += velocity;
                                    transform.rotation = Quaternion.LookRotation(velocity);
                                }
                            }
                        }
                    }
        }
        // boss
        public void trungdan()
        {
            // Called per hit; every call counts, with no animator or delay check, and restarts the
            // blink.
            hp--;
            check_nhap_nhay = true;
        }
    }
}
