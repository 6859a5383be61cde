// Part of the plain stand-in for the UnityEngine game engine (no renderer): Input (touches, keys, mouse)
// with Touch, TouchPhase and KeyCode. The host sets the input with SetTouches, SetKey and SetMouse; it
// applies from the next Engine.Frame until changed.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static Touch[] nextTouches = new Touch[0], touches = new Touch[0];
		static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		static Vector3 nextMouse, mouse;
		static bool nextButton, button, buttonDown;

		/// <summary>Host: the touches seen from the next frame on (the phases are the host's to set).</summary>
		public static void SetTouches(params Touch[] touches) { nextTouches = (Touch[])(touches ?? new Touch[0]).Clone(); }

		/// <summary>Host: holds a key down or lets it go; GetKeyDown is true in the first frame it is down.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down)
				nextKeys.Add(key);
			else
				nextKeys.Remove(key);
		}

		/// <summary>Host: the mouse position (pixels) and button 0; the press reaches OnMouseDown.</summary>
		public static void SetMouse(Vector3 position, bool button0Down)
		{
			nextMouse = position;
			nextButton = button0Down;
		}

		internal static void BeginFrame()
		{
			touches = nextTouches;
			keysDown = new HashSet<KeyCode>(nextKeys);
			keysDown.ExceptWith(keys);
			keys = new HashSet<KeyCode>(nextKeys);
			buttonDown = nextButton && !button;
			button = nextButton;
			mouse = nextMouse;
		}

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && Input.button; }
		internal static bool MouseWentDown { get { return buttonDown; } }
		public static Vector3 mousePosition { get { return mouse; } }
	}
}
