using UnityEngine;

/// <summary>
/// Saves the achievement state to PlayerPrefs.
/// </summary>
public class LoadInfo : MonoBehaviour {

	/// <summary>
	/// Each unlocked achievement is written as "stateachievement" + index = 1, and each kill or
	/// hostage counter under its own name, e.g. "number_mouse".
	/// </summary>
	public static void saveAchievement()
	{
		for (int i = 0; i < AchievementState.achievement.Length; i++) {
			if (AchievementState.achievement[i] == 1) {
				PlayerPrefs.SetInt("stateachievement" + i, 1);
			}
		}
		PlayerPrefs.SetInt("number_mouse", AchievementState.number_mouse);
		PlayerPrefs.SetInt("number_panda", AchievementState.number_panda);
		PlayerPrefs.SetInt("number_hippo", AchievementState.number_hippo);
		PlayerPrefs.SetInt("number_monkey", AchievementState.number_monkey);
		PlayerPrefs.SetInt("number_hostage", AchievementState.number_hostage);
		PlayerPrefs.SetInt("number_hostage_dacuu", AchievementState.number_hostage_dacuu);
		PlayerPrefs.Save();
	}
}
