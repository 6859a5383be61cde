using UnityEngine;

/// <summary>
/// Where an enemy's corpse spawns, relative to the enemy.
/// </summary>
public class EnemyScrip : MonoBehaviour {

	public Vector3 lech;
}
