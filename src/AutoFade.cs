using UnityEngine;
using System.Collections;

/// <summary>
/// Scene change with a fade: one AutoFade object, kept across the load, waits out the fade-out,
/// loads the level, waits out the fade-in and removes itself. Calls made while a fade runs are
/// ignored. There is no renderer, so the colour is not drawn.
/// </summary>
public class AutoFade : MonoBehaviour {

	private static AutoFade m_Instance;

	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
	{
		if (m_Instance != null) {
			return;
		}
		GameObject fade = new GameObject("AutoFade");
		DontDestroyOnLoad(fade);
		m_Instance = fade.AddComponent<AutoFade>();
		m_Instance.StartCoroutine(m_Instance.Fade(level, fadeOutTime, fadeInTime));
	}

	IEnumerator Fade(string level, float fadeOutTime, float fadeInTime)
	{
		yield return new WaitForSeconds(fadeOutTime);
		Application.LoadLevel(level);
		yield return new WaitForSeconds(fadeInTime);
		m_Instance = null;
		Destroy(gameObject);
	}
}
