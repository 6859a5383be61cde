using UnityEngine;

namespace com.dev.util.lib.Pathfinding
{
	/// <summary>
	/// One point of a Path, in world space.
	/// </summary>
	[System.Serializable]
	public class Waypoint
	{
		public Vector3 waypointPos;
	}

	/// <summary>
	/// A route of waypoints that WaypointBear, WaypointAgent, WaypointBoss, WaypointFlyboss,
	/// WaypointHostage and PlayerMove walk along.
	/// </summary>
	public class Path : MonoBehaviour
	{
		public Waypoint[] waypointList;
		public float radius = 0.1f;
		//toc do lon nhat cua nhung ai di tren path nay (Rambo SPEED 6, gau 4, boss 1 va 2)
		public float maxSpeed = 6f;

		public bool isValidWaypointIndex(int index)
		{
			return waypointList != null && index >= 0 && index < waypointList.Length;
		}

		/// <summary>
		/// Within reach: max(radius, maxSpeed x deltaTime). The walkers test this first and
		/// otherwise step speed x deltaTime straight at the waypoint in the same frame. They can
		/// overshoot only from closer than one step, and one step is at most maxSpeed x deltaTime,
		/// so any position a step could carry past the waypoint already counts as reached.
		/// </summary>
		public bool isReachWaypoint(Vector3 position, int index)
		{
			if (!isValidWaypointIndex(index)) {
				return false;
			}
			return Vector3.Distance(position, waypointList[index].waypointPos) <= Mathf.Max(radius, maxSpeed * Time.deltaTime);
		}
	}
}
