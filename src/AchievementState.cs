/*
 * Keeps game-wide static tallies and achievement arrays that other scripts update directly; its
 * own Start and Update do nothing.
 */
using UnityEngine;

public class AchievementState : MonoBehaviour {

	public static int number_mouse=0;
	public static int number_panda=0;
	public static int number_hippo=0;
	public static int number_monkey=0;
	public static int number_hostage=0;//so con tin
	
	public static int number_hostage_dacuu=0;//so con tin
	
	
	
	/// <summary>
	/// Unlock flags: writers change a slot from 0 to 1 and persist it under "stateachievement" plus
	/// the index.
	/// </summary>
	public static int[] achievement = new int[55];
	public static int[] rewardachievement = new int[55];
	public static int[] money = new int[]{500,500,500,3000,500,500,500,500,500,500,500,2000,5000,10000,50000,50,50,150,500,4000,
	90,500,950,8000,100,50,1000,60,
	300,600,1300,40,400,950,2500,50,
	100,200,200,100,50,50,50,150,300,
	300,300,300,300,10000,50,300,50,
	100,150,7000};
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
