// Stand-in for the df GUI library's dfControl, the base of every GUI control. There is no renderer:
// a control only holds the values the scripts set and read. DoClick is the host's click.
using UnityEngine;

public class dfControl : MonoBehaviour
{
	public Vector3 RelativePosition { get; set; }

	public float Width { get; set; }

	public float Opacity { get; set; } = 1f;

	public int ZOrder { get; set; }

	public event MouseEventHandler Click;

	/// <summary>
	/// Clicks this control as the library signals it: raises Click, then calls
	/// OnClick(dfControl, dfMouseEventArgs) on every MonoBehaviour of this control's object and then
	/// of each parent up the hierarchy. What a handler throws is logged in Engine.errors, as the
	/// engine logs what scripts throw.
	/// </summary>
	public void DoClick()
	{
		var args = new dfMouseEventArgs(this);
		if (Click != null)
			Click(this, args);
		for (var t = transform; t != null; t = t.parent)
			foreach (var behaviour in t.gameObject.GetComponents<MonoBehaviour>())
				Engine.Call(behaviour, "OnClick", this, args);
	}
}
