using System;
using UnityEngine;
using com.dev.util.lib.Pathfinding;

/// <summary>
/// The start: plays the engine's part for a few seconds of a Gameplay scene. Rambo runs to his
/// first stop and crouches, a finger holds on the enemy, and once a game second the state is
/// printed.
/// </summary>
public static class Program
{
	public static void Main()
	{
		UnityEngine.Random.seed = 7;
		RamboState.check_huongdan = 1;
		RamboState.level = 1;
		Application.loadedLevelName = "Gameplay";
		GameplayScene.Build(new Vector3(0, 0, 0), new Vector3(0, 0, 5), new Vector3(0, 0, 20));
		WaypointBear bear = GameplayScene.Bear("Enemy", new Vector3(-6, 0.5f, 15), new Vector3(0.7f, 0.5f, 15), new Vector3(6, 0.5f, 15));

		Input.SetTouches(new Touch { position = new Vector2(400, 240), phase = TouchPhase.Began });
		Engine.Frame(1f / 30);
		Input.SetTouches(new Touch { position = new Vector2(400, 240), phase = TouchPhase.Stationary });
		for (int second = 1; second <= 16; second++) {
			Engine.Run(1f, 1f / 30);
			Console.WriteLine("{0,2} s: bullets {1}/{2}  dola {3}  score {4}  kills {5}  enemy {6}",
				second, RamboState.bullet, RamboState.max_bullet, RamboState.dola, RamboState.score,
				AchievementState.number_panda, bear == null ? "gone" : "on its path");
		}
		foreach (Exception error in Engine.errors) {
			Console.Error.WriteLine(error.Message);
		}
	}
}
