// Part of the plain stand-in for the UnityEngine game engine (no renderer): Object, the base of every
// engine object, with the null semantics of destroyed objects, Destroy, Instantiate and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		// A destroyed object compares equal to null and is false, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		public override int GetHashCode() { return id; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>Removes the object at the end of the frame (at once when called between frames).
		/// A GameObject goes with its children; a component goes alone.</summary>
		public static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			if (Engine.inFrame) {
				if (!Engine.pendingDestroy.Contains(obj))
					Engine.pendingDestroy.Add(obj);
			} else
				Engine.DestroyNow(obj);
		}

		/// <summary>Keeps the object's root across Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
				go.transform.root.gameObject.dontDestroy = true;
		}

		/// <summary>Copies a GameObject (or the object of a component) with its children at its own place,
		/// or copies an asset such as a Mesh.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? (original as Component)?.gameObject;
			if (go != null)
				return Instantiate(original, go.transform.position, go.transform.rotation);
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			return original.CloneAsset();
		}

		/// <summary>Copies a GameObject with its children and the serialized fields of its components into
		/// the scene, named "name(Clone)". References inside the copied hierarchy point to the copies.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
				return original.CloneAsset();
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(src, null, map);
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					CopyFields(c, pair.Value, map);
			Engine.SetInScene(copy, true);
			return original is Component ? (Object)map[original] : copy;
		}

		internal virtual Object CloneAsset()
		{
			var copy = (Object)MemberwiseClone();
			copy.id = ++nextId;
			copy.name = name + "(Clone)";
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
			go.self = src.self;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			if (parent != null) {
				go.transform.parentT = parent;
				parent.children.Add(go.transform);
			}
			foreach (var c in src.components) {
				if (c is Transform || c.destroyed)
					continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = go;
				if (c is Behaviour b)
					((Behaviour)n).isEnabled = b.isEnabled;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (var child in src.transform.children)
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		// The engine copies serialized fields: public ones (and, for the engine's own components, all
		// fields but [NonSerialized] runtime state), of serializable types. Private fields of scripts keep
		// their initial values.
		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f, t.Namespace == "UnityEngine"))
						f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
		}

		static bool Serialized(FieldInfo f, bool engineType)
		{
			if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType))
				return false;
			// A public auto-property of a stand-in stands for a serialized field.
			if (!engineType && !f.IsPublic && !f.Name.EndsWith("k__BackingField"))
				return false;
			return SerializableType(f.FieldType);
		}

		static bool SerializableType(Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return SerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return SerializableType(t.GetGenericArguments()[0]);
			return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(IEnumerable).IsAssignableFrom(t);
		}

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType)
				return v;
			if (v is Object o)
				return map.TryGetValue(o, out var mapped) ? mapped : o;
			if (v is Array a) {
				var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					n.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return n;
			}
			if (v is IList list) {
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var item in list)
					n.Add(CopyValue(item, map, depth));
				return n;
			}
			if (depth >= 7)
				return null;
			var copy = Activator.CreateInstance(v.GetType(), true);
			for (Type t = v.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f, false))
						f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
			return copy;
		}
	}
}
