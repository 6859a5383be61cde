// Part of the plain stand-in for the UnityEngine game engine (no renderer): GameObject, a named, tagged
// object of the scene (or of a prefab) holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool self = true, inScene, dontDestroy;
		readonly Transform tr;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		/// <summary>A new object in the scene, with a Transform.</summary>
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool scene)
		{
			this.name = name;
			tr = new Transform { go = this, awoken = true };
			components.Add(tr);
			if (scene) {
				inScene = true;
				Engine.scene.Add(this);
			}
		}

		public Transform transform { get { return tr; } }

		public bool activeSelf { get { return self; } }

		public bool activeInHierarchy { get { return self && (tr.parentT == null || tr.parentT.gameObject.activeInHierarchy); } }

		// In the scene, not destroyed and active: found, updated and hit.
		internal bool Live { get { return !destroyed && inScene && activeInHierarchy; } }

		/// <summary>Activating wakes the components (Awake once, OnEnable); deactivating stops their
		/// coroutines.</summary>
		public void SetActive(bool value)
		{
			if (self == value || destroyed)
				return;
			bool was = activeInHierarchy;
			self = value;
			if (inScene && was != activeInHierarchy)
				Engine.Activation(this, value);
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t && !c.destroyed)
					return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (var c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in components)
				if (c is T t && !c.destroyed)
					list.Add(t);
			return list.ToArray();
		}

		/// <summary>Searches this object, then its children depth first, active objects only.</summary>
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (var child in tr.children) {
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			list.AddRange(go.GetComponents<T>());
			foreach (var child in go.tr.children)
				Collect(child.gameObject, list, includeInactive);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds the components named by [RequireComponent] first; Awake and OnEnable run at once
		/// when the object is active in the scene.</summary>
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform))
				return tr;
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type0) == null)
					AddComponent(req.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (Live)
				Engine.Wake(c);
			return c;
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		/// <summary>The first active scene object with that name, or null.</summary>
		public static GameObject Find(string name)
		{
			foreach (var go in Engine.scene)
				if (go.name == name && go.Live)
					return go;
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			foreach (var go in Engine.scene)
				if (go.tag == tag && go.Live)
					return go;
			return null;
		}
	}
}
