/*
 * Turns a particle mesh to face whichever camera is rendering. Awake copies the renderer's mesh
 * and saves its vertices. OnWillRenderObject then rebuilds the vertices from those saved originals
 * before each render.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystemRenderer))]
public class WFX_ParticleMeshBillboard : MonoBehaviour
{
	private Mesh mesh;
	private Vector3[] vertices;
	private Vector3[] rvertices;

	void Awake()
	{
		mesh = (Mesh)Instantiate(GetComponent<ParticleSystemRenderer>().mesh);
		GetComponent<ParticleSystemRenderer>().mesh = mesh;
		
		vertices = new Vector3[mesh.vertices.Length];

		for(int i = 0; i < vertices.Length; i++)
			vertices[i] = mesh.vertices[i];
		
		rvertices = new Vector3[vertices.Length];
	}

	void OnWillRenderObject()
	{
		if (mesh == null || Camera.current == null) return;

		Quaternion rot = Quaternion.LookRotation(Camera.current.transform.forward, Camera.current.transform.up);
		Quaternion irot = Quaternion.Inverse(transform.rotation);

		for(int i = 0; i < rvertices.Length; i++)
		{
			// Each pass starts from the saved originals, so rotations never build up across
			// frames.
			rvertices[i] = rot * vertices[i];
			rvertices[i] = irot * rvertices[i];
		}

		mesh.vertices = rvertices;
	}
}
