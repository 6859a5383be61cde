/*
 * Forwards a head-shot hit to the linked enemy's WaypointAgent, or to its WaypointBear through
 * headshotgau.
 */
using UnityEngine;
using com.dev.util.lib.Pathfinding;

public class HeadControl : MonoBehaviour {
	public  GameObject enemy;
	public void headshot()
	{
		enemy.GetComponent<WaypointAgent>().head_shot();
	}
	public void headshotgau()
	{
		enemy.GetComponent<WaypointBear>().head_shot();
	}
}
