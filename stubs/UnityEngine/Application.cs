// Part of the plain stand-in for the UnityEngine game engine (no renderer): Application (levels, quit,
// URLs, platform) and RuntimePlatform. Scenes are not stored: LoadLevel records the name and unloads the
// current scene; the host builds the new one.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsPlayer = 2, Android = 11 }

	public static class Application
	{
		/// <summary>Settable by the host.</summary>
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;

		/// <summary>The level loaded last; the host may set it as if that scene were loaded.</summary>
		public static string loadedLevelName = "";

		/// <summary>Every LoadLevel call, in order.</summary>
		public static List<string> loadedLevels = new List<string>();

		public static bool quitCalled;
		public static List<string> openedURLs = new List<string>();

		/// <summary>Every root object not kept by DontDestroyOnLoad is removed, at the end of the frame
		/// (at once between frames).</summary>
		public static void LoadLevel(string name)
		{
			loadedLevels.Add(name);
			loadedLevelName = name;
			if (Engine.inFrame)
				Engine.unloadPending = true;
			else
				Engine.Unload();
		}

		public static void Quit() { quitCalled = true; }

		/// <summary>Recorded; there is no network.</summary>
		public static void OpenURL(string url) { openedURLs.Add(url); }
	}
}
