// Part of the plain stand-in for the UnityEngine game engine (no renderer, no sound): AudioClip (a name)
// and AudioSource, which records the clips it played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip() { }
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;

		/// <summary>Every clip played, by Play or PlayOneShot, in order.</summary>
		[NonSerialized] public List<AudioClip> played = new List<AudioClip>();

		// As the engine, a disabled source or one on an inactive object plays nothing.
		bool CanPlay { get { return isEnabled && Live; } }

		public void Play()
		{
			if (!CanPlay || clip == null)
				return;
			played.Add(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (CanPlay && clip != null)
				played.Add(clip);
		}

		// Nothing sounds here, so there is nothing to pause.
		public void Pause() { }
	}
}
