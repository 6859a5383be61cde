using UnityEngine;

/// <summary>
/// Rolling barrel; it is removed when it reaches Rambo.
/// </summary>
public class ThunglanControl : MonoBehaviour {

	public void xoa()
	{
		Destroy(gameObject);
	}
}
