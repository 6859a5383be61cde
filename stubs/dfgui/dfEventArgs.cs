// Stand-in for the df GUI library's event argument types and event category attribute. Only the
// mouse event carries data (the clicked control); the others are named by src's delegates.
using System;

public class dfMouseEventArgs
{
	public dfMouseEventArgs(dfControl source)
	{
		Source = source;
	}

	public dfControl Source { get; private set; }
}

public class dfTouchEventArgs
{
}

public class dfFocusEventArgs
{
}

public class dfKeyEventArgs
{
}

public class dfDragEventArgs
{
}

[AttributeUsage(AttributeTargets.All)]
public class dfEventCategoryAttribute : Attribute
{
	public dfEventCategoryAttribute(string category)
	{
	}
}
