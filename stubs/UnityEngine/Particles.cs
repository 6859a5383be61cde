// Part of the plain stand-in for the UnityEngine game engine (no renderer): ParticleSystem (alive for
// its duration), Renderer, ParticleSystemRenderer, Mesh and Material.
using System;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		/// <summary>Seconds of game time the system lives after it starts (when its object wakes).</summary>
		public float duration = 5f;
		[NonSerialized] double startTime;

		internal override void EngineAwake() { startTime = Time.timeD; }

		public bool IsAlive(bool withChildren = true)
		{
			if (Time.timeD - startTime < duration)
				return true;
			if (withChildren)
				foreach (var ps in GetComponentsInChildren<ParticleSystem>())
					if (ps != this && ps.IsAlive(false))
						return true;
			return false;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class ParticleSystemRenderer : Renderer
	{
		public Mesh mesh;
	}

	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];

		/// <summary>A copy of the vertices, as in the engine; setting copies too.</summary>
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = (Vector3[])value.Clone(); } }

		internal override Object CloneAsset()
		{
			var copy = (Mesh)base.CloneAsset();
			copy.verts = (Vector3[])verts.Clone();
			return copy;
		}
	}

	public class Material : Object
	{
	}
}
