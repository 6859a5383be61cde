// Part of the plain stand-in for the UnityEngine game engine (no renderer): Time, Random, Debug,
// Animator, TextMesh and Light.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static double now;
		static float delta;
		static int frames;

		/// <summary>The frame's dt times timeScale.</summary>
		public static float deltaTime { get { return delta; } }
		public static float time { get { return (float)now; } }
		public static float timeScale = 1f;
		internal static int frameCount { get { return frames; } }

		internal static double timeD { get { return now; } }

		internal static void Advance(float dt)
		{
			frames++;
			delta = dt * timeScale;
			now += delta;
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		static int seedValue;

		/// <summary>Setting the seed makes the numbers repeat.</summary>
		public static int seed { get { return seedValue; } set { seedValue = value; rng = new System.Random(value); } }

		/// <summary>min to max - 1.</summary>
		public static int Range(int min, int max) { return min < max ? rng.Next(min, max) : min; }

		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

		public static Vector3 insideUnitSphere
		{
			get {
				while (true) {
					var v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f)
						return v;
				}
			}
		}
	}

	/// <summary>The console, quiet unless the environment variable GAME_DEBUG is set.</summary>
	public static class Debug
	{
		static bool on = Environment.GetEnvironmentVariable("GAME_DEBUG") != null;

		public static void Log(object message) { if (on) Console.Error.WriteLine(message); }
		public static void LogError(object message) { if (on) Console.Error.WriteLine("Error: " + message); }
	}

	/// <summary>Holds the parameters the scripts set; no animation is played.</summary>
	public class Animator : Behaviour
	{
		[NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out var v) && v; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Light : Behaviour
	{
	}
}
