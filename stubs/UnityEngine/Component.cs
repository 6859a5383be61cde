// Part of the plain stand-in for the UnityEngine game engine (no renderer): Component, Behaviour and
// MonoBehaviour (the base of the scripts) with coroutines, and the RequireComponent attribute.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		internal bool Live { get { return !destroyed && go != null && go.Live; } }

		// Called once, when the component first wakes in the scene (where a script gets Awake).
		internal virtual void EngineAwake() { }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }

		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public AudioSource audio { get { return go.audio; } }
		public Light light { get { return go.light; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		/// <summary>A disabled script gets no Start, Update or LateUpdate; enabling calls OnEnable.</summary>
		public bool enabled
		{
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (value && this is MonoBehaviour && awoken && Live)
					Engine.Call(this, "OnEnable");
			}
		}
	}

	/// <summary>The base of the scripts. The engine calls their Awake, OnEnable, Start, Update,
	/// LateUpdate, OnTriggerEnter, OnMouseDown and OnWillRenderObject, public or
	/// not.</summary>
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine to its first yield now, then on in the frame loop after Update.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				var m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
					return StartCoroutine((IEnumerator)m.Invoke(this, null));
			}
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}
	}

	public class YieldInstruction { }

	/// <summary>A running coroutine; yielding it waits until it has finished.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
		internal double waitUntil;
		internal Coroutine waitFor;
		internal int startFrame;
		internal bool done;
	}

	/// <summary>Waits that many seconds of game time (scaled by Time.timeScale).</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
