using UnityEngine;

/// <summary>
/// Effects demo: spawnParticle creates the current example effect, ParticleExamples[exampleIndex].
/// </summary>
public class WFX_Demo : MonoBehaviour {

	public GameObject[] ParticleExamples;
	public int exampleIndex;

	public GameObject spawnParticle()
	{
		return (GameObject)Instantiate(ParticleExamples[exampleIndex], ParticleExamples[exampleIndex].transform.position, ParticleExamples[exampleIndex].transform.rotation);
	}
}
