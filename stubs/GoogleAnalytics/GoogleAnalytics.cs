// Stand-in for the Google Analytics plugin: a MonoBehaviour whose instance is set when one is in the
// scene. Logged screen names are kept in screens; nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	public static List<string> screens = new List<string>();

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		screens.Add(title);
	}
}
