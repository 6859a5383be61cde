// Part of the plain stand-in for the UnityEngine game engine (no renderer): the scene, the frame loop
// and the host's entry points (Frame, Run, Reset, Prefab). Not an engine API; the host and tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static bool inFrame, unloadPending;

		/// <summary>What the scripts threw. As the engine does, an exception is logged (to the error
		/// console, once per message) and the frame goes on.</summary>
		public static List<Exception> errors = new List<Exception>();
		static HashSet<string> printed = new HashSet<string>();

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Runs one frame of dt seconds: Start of new scripts, Update, coroutines, LateUpdate,
		/// rigidbodies, trigger contacts, OnMouseDown, OnWillRenderObject, then the deferred destroys and
		/// level unload.</summary>
		public static void Frame(float dt)
		{
			inFrame = true;
			try {
				Time.Advance(dt);
				Input.BeginFrame();
				foreach (var b in Behaviours())
					if (!b.started && b.awoken && b.isEnabled && b.Live) {
						b.started = true;
						if (Call(b, "Start") is IEnumerator routine)
							b.StartCoroutine(routine);
					}
				foreach (var b in Behaviours())
					if (b.started && b.isEnabled && b.Live)
						Call(b, "Update");
				RunCoroutines();
				foreach (var b in Behaviours())
					if (b.started && b.isEnabled && b.Live)
						Call(b, "LateUpdate");
				Physics.Step(Time.deltaTime);
				if (Input.MouseWentDown)
					Physics.MouseDown();
				Render();
				FlushDestroys();
				if (unloadPending) {
					Unload();
					FlushDestroys();
				}
			} finally {
				inFrame = false;
			}
		}

		/// <summary>Runs frames of dt seconds for that many seconds (host time: game time at
		/// Time.timeScale 1; with the game paused it still returns).</summary>
		public static void Run(float seconds, float dt = 1f / 60f)
		{
			int frames = (int)Math.Ceiling(seconds / dt - 1e-4);
			for (int i = 0; i < frames; i++)
				Frame(dt);
		}

		/// <summary>A GameObject outside the scene: never found or updated, its scripts not woken.
		/// Instantiate copies it into the scene. Objects parented under it belong to it.</summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		/// <summary>As the engine's domain reload before play: the scene goes, and every static field of
		/// the Game assembly (engine state and the program's) is set back to its initial value.</summary>
		public static void Reset()
		{
			foreach (var go in scene) {
				go.destroyed = true;
				foreach (var c in go.components)
					c.destroyed = true;
			}
			var types = new List<Type>();
			foreach (var t in typeof(Engine).Assembly.GetTypes())
				if (!t.ContainsGenericParameters && !IsGenerated(t)) {
					RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					types.Add(t);
				}
			foreach (var t in types)
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly)
						f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			// ConstructorInfo.Invoke does not run a type initializer again on .NET 10; a call to it does.
			foreach (var t in types)
				if (t.TypeInitializer != null) {
					var rerun = new DynamicMethod("Rerun" + t.Name, null, Type.EmptyTypes, t.Module, true);
					var il = rerun.GetILGenerator();
					il.Emit(OpCodes.Call, t.TypeInitializer);
					il.Emit(OpCodes.Ret);
					rerun.Invoke(null, null);
				}
		}

		static bool IsGenerated(Type t)
		{
			for (; t != null; t = t.DeclaringType)
				if (t.IsDefined(typeof(CompilerGeneratedAttribute), false))
					return true;
			return false;
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in scene)
				foreach (var c in go.components)
					if (c is MonoBehaviour m)
						list.Add(m);
			return list;
		}

		/// <summary>Calls a script's message method (public or not, declared on its class or a base) if it
		/// has one; what it throws is logged, as the engine does.</summary>
		internal static object Call(Component c, string message, params object[] args)
		{
			MethodInfo m;
			var key = (c.GetType(), message);
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == message && mi.GetParameters().Length == args.Length) {
							m = mi;
							break;
						}
				methods[key] = m;
			}
			if (m == null)
				return null;
			try {
				return m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
				return null;
			}
		}

		internal static void Report(Exception e)
		{
			errors.Add(e);
			if (printed.Add(e.GetType().Name + ": " + e.Message))
				Console.Error.WriteLine("Script error: " + e);
		}

		// Awake once, then OnEnable if the script is enabled.
		internal static void Wake(Component c)
		{
			if (c.destroyed)
				return;
			if (!c.awoken) {
				c.awoken = true;
				c.EngineAwake();
				Call(c, "Awake");
			}
			if (c is MonoBehaviour m && m.isEnabled && m.Live)
				Call(m, "OnEnable");
		}

		// The object and its active children became active (on) or inactive in the scene.
		internal static void Activation(GameObject go, bool on)
		{
			foreach (var c in go.components.ToArray())
				if (on)
					Wake(c);
				else if (c is MonoBehaviour m && m.awoken)
					StopCoroutines(m);
			foreach (var child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Activation(child.gameObject, on);
		}

		// Moves an object and its children into the scene (waking them) or out of it (into a prefab).
		internal static void SetInScene(GameObject go, bool on)
		{
			Mark(go, on);
			if (on && go.Live)
				Activation(go, true);
		}

		static void Mark(GameObject go, bool on)
		{
			if (go.inScene != on) {
				go.inScene = on;
				if (on)
					scene.Add(go);
				else
					scene.Remove(go);
			}
			foreach (var child in go.transform.children)
				Mark(child.gameObject, on);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null)
				return;
			if (o is GameObject go) {
				foreach (var child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (var c in go.components.ToArray())
					RemoveComponent(c);
				go.destroyed = true;
				scene.Remove(go);
				go.transform.parentT?.children.Remove(go.transform);
			} else if (o is Component c) {
				if (c is Transform)
					return;
				RemoveComponent(c);
				c.go.components.Remove(c);
			} else
				o.destroyed = true;
		}

		static void RemoveComponent(Component c)
		{
			if (c is MonoBehaviour m && m.awoken)
				StopCoroutines(m);
			c.destroyed = true;
		}

		static void FlushDestroys()
		{
			while (pendingDestroy.Count > 0) {
				var list = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (var o in list)
					DestroyNow(o);
			}
		}

		// Application.LoadLevel: every root object not kept by DontDestroyOnLoad goes.
		internal static void Unload()
		{
			unloadPending = false;
			foreach (var go in scene.ToArray())
				if (go.transform.parent == null && !go.dontDestroy)
					DestroyNow(go);
		}

		static void Render()
		{
			Camera cam = Camera.main;
			if (cam == null)
				return;
			Camera.current = cam;
			foreach (var b in Behaviours()) {
				var r = b.isEnabled && b.Live ? b.GetComponent<Renderer>() : null;
				if (r != null && r.enabled)
					Call(b, "OnWillRenderObject");
			}
			Camera.current = null;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
				return null;
			if (!owner.Live) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, startFrame = Time.frameCount };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (var co in coroutines)
				if (ReferenceEquals(co.owner, owner))
					co.done = true;
		}

		static void RunCoroutines()
		{
			foreach (var co in coroutines.ToArray()) {
				if (co.done)
					continue;
				if (!co.owner.Live) {
					co.done = true;
					continue;
				}
				if (co.startFrame == Time.frameCount || co.waitFor != null && !co.waitFor.done || Time.timeD < co.waitUntil)
					continue;
				co.waitFor = null;
				Step(co);
			}
			coroutines.RemoveAll(co => co.done);
		}

		// Runs the coroutine to its next yield: null (or any value) waits a frame, WaitForSeconds waits
		// game time, a Coroutine waits for its end, an IEnumerator runs nested.
		static void Step(Coroutine co)
		{
			while (!co.done) {
				IEnumerator top = co.stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Report(e);
					co.done = true;
					return;
				}
				if (!more) {
					co.stack.Pop();
					co.done = co.stack.Count == 0;
					continue;
				}
				switch (top.Current) {
				case WaitForSeconds w:
					co.waitUntil = Time.timeD + w.seconds;
					return;
				case Coroutine other:
					co.waitFor = other;
					return;
				case IEnumerator nested:
					co.stack.Push(nested);
					continue;
				default:
					return;
				}
			}
		}
	}
}
