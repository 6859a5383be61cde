// Part of the plain stand-in for the UnityEngine game engine (no renderer): Transform, the position and
// rotation of an object, local to its parent, with the parent chain and children (no scale).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;

		internal Transform() { }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }

		// World position = parent.position + parent.rotation * localPosition.
		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.position + parentT.rotation * localPos; }
			set { localPos = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Setting the parent keeps the world position and rotation. Under a prefab object the
		/// object becomes part of the prefab.</summary>
		public Transform parent { get { return parentT; } set { SetParent(value); } }

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			if (ReferenceEquals(p, parentT))
				return;
			Vector3 pos = position;
			Quaternion rot = rotation;
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
			if (p != null && p.gameObject.inScene != gameObject.inScene)
				Engine.SetInScene(gameObject, p.gameObject.inScene);
		}

		public Transform root { get { return parentT == null ? this : parentT.root; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Turns by the Euler angles (degrees) about the object's own axes.</summary>
		public void Rotate(Vector3 eulerAngles) { localRot = localRot * Quaternion.Euler(eulerAngles); }

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 1e-10f)
				rotation = Quaternion.LookRotation(dir, worldUp);
		}
	}
}
