using UnityEngine;

namespace com.dev.util.lib.Pathfinding
{
	/// <summary>
	/// Runs Rambo along his Path at TouchScreen.Speed while RamboState.state is RAMBO_RUN. At the
	/// next waypoint he stops and crouches (RAMBO_NUP) until SetMove sends him on.
	/// </summary>
	public class PlayerMove : MonoBehaviour
	{
		public Path path;
		public int currentWaypoint = 1;
		private Animator ani;

		void Start()
		{
			ani = GetComponent<Animator>();
			if (path != null && path.isValidWaypointIndex(0))
			{
				transform.position = path.waypointList[0].waypointPos;
			}
		}

		void Update()
		{
			if (RamboState.state != RamboState.RAMBO_RUN || path == null || !path.isValidWaypointIndex(currentWaypoint))
			{
				return;
			}
			if (path.isReachWaypoint(transform.position, currentWaypoint))
			{
				// currentWaypoint stays on the waypoint reached until SetMove.
				RamboState.state = RamboState.RAMBO_NUP;
				ani.SetBool("nup", true);
			}
			else
			{
				transform.position = Vector3.MoveTowards(transform.position, path.waypointList[currentWaypoint].waypointPos, TouchScreen.Speed * Time.deltaTime);
			}
		}

		/// <summary>
		/// Heads for the waypoint after the one reached. At the last waypoint nothing changes.
		/// </summary>
		public void SetMove()
		{
			if (path.isValidWaypointIndex(currentWaypoint + 1))
			{
				currentWaypoint++;
				RamboState.state = RamboState.RAMBO_RUN;
				ani.SetBool("nup", false);
			}
		}
	}
}
