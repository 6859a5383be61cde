// Part of the plain stand-in for the UnityEngine game engine (no renderer): PlayerPrefs, kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }

		/// <summary>Nothing to write: the values live in memory.</summary>
		public static void Save() { }
	}
}
