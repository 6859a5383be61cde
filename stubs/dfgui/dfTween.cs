// Stand-in for the df GUI library's tweens. Play marks the tween as playing; nothing is animated,
// as there is no renderer.
using UnityEngine;

public abstract class dfTweenPlayableBase : MonoBehaviour
{
	public bool IsPlaying { get; private set; }

	public virtual void Play()
	{
		IsPlaying = true;
	}
}

public class dfTweenVector2 : dfTweenPlayableBase
{
}

public class dfTweenVector3 : dfTweenPlayableBase
{
}

public class dfTweenColor32 : dfTweenPlayableBase
{
}
