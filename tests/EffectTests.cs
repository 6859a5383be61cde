using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	static Camera MainCamera(Quaternion rotation)
	{
		GameObject go = new GameObject("Main Camera") { tag = "MainCamera" };
		go.transform.rotation = rotation;
		return go.AddComponent<Camera>();
	}

	[Fact]
	public void ShurikenGoesAtTheFirstCheckAfterItsParticlesDie()
	{
		// removed is expected to be destroyed and kept, with OnlyDeactivate, only switched off.
		// The null checks below rely on Object's rule that a destroyed object compares equal to
		// null.
		GameObject removed = new GameObject("Hit"), kept = new GameObject("Pooled");
		removed.AddComponent<WFX_AutoDestructShuriken>();
		kept.AddComponent<WFX_AutoDestructShuriken>().OnlyDeactivate = true;
		removed.particleSystem.duration = kept.particleSystem.duration = 0.8f;

		// Dead at 0.8 s, but the next check is at 1 s.
		Engine.Run(0.9f, 0.05f);
		Assert.True(removed != null);
		Assert.True(kept.activeSelf);
		// Another 0.2 s passes the 1 s check: removed now equals null, while kept still exists but
		// is inactive.
		Engine.Run(0.2f, 0.05f);
		Assert.True(removed == null);
		Assert.True(kept != null);
		Assert.False(kept.activeSelf);
	}

	[Fact]
	public void DeleteAfterDelayRemovesTheObjectOnceTheDelayHasPassed()
	{
		GameObject late = new GameObject("Late"), now = new GameObject("Now");
		late.AddComponent<WFX_Demo_DeleteAfterDelay>().delay = 0.5f;
		now.AddComponent<WFX_Demo_DeleteAfterDelay>().delay = 0f;

		// A zero delay is expected to remove its object within the first frame. At 0.45 s the 0.5
		// s object is still there, and by 0.55 s it is gone.
		Engine.Frame(0.05f);
		Assert.True(now == null);
		Engine.Run(0.4f, 0.05f);
		Assert.True(late != null);
		Engine.Run(0.1f, 0.05f);
		Assert.True(late == null);
	}

	[Fact]
	public void RandomDirTurnsTheCopyWithinItsRangesAtAwake()
	{
		GameObject prefab = Engine.Prefab("Debris");
		var dir = prefab.AddComponent<WFX_Demo_RandomDir>();
		dir.min = new Vector3(10, 100, 30);
		dir.max = new Vector3(20, 200, 40);
		// Reseeding with 7 builds a new System.Random, so these draws (x in 10–20, y in 100–200, z
		// in 30–40) are the ones the copy's script should make at wake. It must draw them in x, y,
		// z order with no other draw between.
		Random.seed = 7;
		var expected = new Vector3(Random.Range(10f, 20f), Random.Range(100f, 200f), Random.Range(30f, 40f));

		Random.seed = 7;
		var copy = (GameObject)Object.Instantiate(prefab);
		Near(expected, copy.transform.eulerAngles);

		// The defaults only spin around Y.
		Vector3 spun = new GameObject("Spin").AddComponent<WFX_Demo_RandomDir>().transform.eulerAngles;
		Assert.Equal(0f, spun.x, 3);
		Assert.Equal(0f, spun.z, 3);
		Assert.InRange(spun.y, 0f, 360f);
	}

	[Fact]
	public void WallPressSpawnsTheCurrentParticleOnTheSurface()
	{
		MainCamera(Quaternion.identity);
		var demo = new GameObject("Demo").AddComponent<WFX_Demo>();
		demo.ParticleExamples = new[] { Engine.Prefab("Smoke"), Engine.Prefab("Sparks") };
		demo.exampleIndex = 1;
		GameObject wall = new GameObject("Wall");
		wall.transform.position = new Vector3(0, 0, 10);
		// The box spans x and y from -2 to 2 and z from 9.5 to 10.5. A ray along +z from the
		// camera at the origin therefore meets the near face at z 9.5, where Collider.Raycast
		// gives the normal (0, 0, -1).
		wall.AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);
		wall.AddComponent<WFX_Demo_Wall>().demo = demo;

		// A press beside the wall spawns nothing.
		Input.SetMouse(new Vector3(0, 0), true);
		Engine.Frame(0.05f);
		// The release frame lets the next press count as a fresh press, since mouse-down clicks
		// are raycast only when button 0 goes down.
		Input.SetMouse(new Vector3(400, 240), false);
		Engine.Frame(0.05f);
		Assert.Null(GameObject.Find("Sparks(Clone)"));

		Input.SetMouse(new Vector3(400, 240), true);
		Engine.Frame(0.05f);
		GameObject part = GameObject.Find("Sparks(Clone)");
		Assert.NotNull(part);
		Assert.Null(GameObject.Find("Smoke(Clone)"));
		// The spawned particle is expected at the hit point, facing along the hit normal.
		Near(new Vector3(0, 0, 9.5f), part.transform.position);
		Near(new Vector3(0, 0, -1), part.transform.forward);
	}

	[Fact]
	public void LightTogglesEveryTimeSeconds()
	{
		var slow = new GameObject("Slow").AddComponent<WFX_LightFlicker>();
		var fast = new GameObject("Fast").AddComponent<WFX_LightFlicker>();
		slow.time = 0.1f;
		fast.time = 0f;
		var seen = new List<string>();
		for (int i = 0; i < 6; i++) {
			Engine.Frame(0.05f);
			seen.Add((slow.light.enabled ? "1" : "0") + (fast.light.enabled ? "1" : "0"));
		}

		// Off at start, then every 0.1 s (two frames); time 0 toggles every frame.
		Assert.Equal("00 01 10 11 00 01", string.Join(" ", seen));
	}

	[Fact]
	public void BillboardMeshFacesTheCurrentCameraBeforeEachRender()
	{
		var shared = new Mesh { vertices = new[] { new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1) } };
		GameObject prefab = Engine.Prefab("Flare");
		prefab.AddComponent<WFX_ParticleMeshBillboard>();
		prefab.GetComponent<ParticleSystemRenderer>().mesh = shared;
		prefab.transform.rotation = Quaternion.Euler(0, 90, 20);
		// Instantiate(prefab) copies at the prefab's own position and rotation, so the copy keeps
		// Euler(0, 90, 20). The test expects the copy's renderer to hold its own mesh, not the
		// shared one.
		var copy = (GameObject)Object.Instantiate(prefab);
		Mesh mesh = copy.GetComponent<ParticleSystemRenderer>().mesh;
		Assert.NotSame(shared, mesh);

		// No camera renders: the copy keeps its vertices.
		Engine.Frame(0.05f);
		Near(new Vector3(1, 0, 0), mesh.vertices[0]);

		Camera cam = MainCamera(Quaternion.Euler(30, 45, 0));
		// For each camera turn, the copy's vertices, rotated into world space by the copy's
		// rotation, must equal the shared vertices rotated by the camera's rotation. Mesh.vertices
		// returns a fresh copy on each read.
		foreach (var turn in new[] { Quaternion.Euler(30, 45, 0), Quaternion.Euler(-10, 200, 0) }) {
			cam.transform.rotation = turn;
			Engine.Frame(0.05f);
			for (int i = 0; i < 3; i++)
				Near(turn * shared.vertices[i], copy.transform.rotation * mesh.vertices[i]);
		}
		// Rewriting the copy's mesh must leave the shared mesh's vertices untouched.
		Near(new Vector3(1, 0, 0), shared.vertices[0]);
	}
}
