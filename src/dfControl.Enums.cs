using System;

/// <summary>
/// Indicates whether a control will anchor itself
/// to an edge of its container when the container
/// is resized.
/// </summary>
[Flags]
public enum dfAnchorStyle
{
	/// <summary>
    /// Do not anchor to any container edge
	/// </summary>
	None = 0,

    /// <summary>
    /// Reposition this control so that it is anchored
    /// to the top edge of its container.
    /// </summary>
    Top = 1 << 0,

    /// <summary>
    /// Reposition this control so that it is anchored
    /// to the bottom edge of its container.
    /// </summary>
    Bottom = 1 << 1,

    /// <summary>
    /// Reposition this control so that it is anchored
    /// to the left edge of its container.
    /// </summary>
    Left = 1 << 2,

    /// <summary>
    /// Reposition this control so that it is anchored
    /// to the right edge of its container.
    /// </summary>
    Right = 1 << 3,

    /// <summary>
    /// Reposition this control so that it is anchored
    /// to all edges of its container.  This style takes
    /// precedence over other anchor styles.
    /// </summary>
    All = Top | Bottom | Left | Right,

    ///<summary>
    ///Center the control horizontally inside its container.
    ///</summary>
    CenterHorizontal = 1 << 6,

    ///<summary>
    ///Center the control vertically inside its container.
    ///</summary>
    CenterVertical = 1 << 7,

    /// <summary>
    /// The values of Left, Right, Top, and Bottom
    /// are interpreted as being a percentage of the
    /// containers' size.
    /// </summary>
    Proportional = 1 << 8
}

/// <summary>
/// With no explicit values, Horizontal is 0 and Vertical is 1. default(dfControlOrientation) is
/// therefore Horizontal. Unlike dfAnchorStyle this is not a flags enum, so the two values should
/// not be combined.
/// </summary>
public enum dfControlOrientation
{
	Horizontal,
	Vertical
}

/// <summary>
/// Indicates the current stage in the drag and drop process
/// of a dfControl
/// </summary>
public enum dfDragDropState
{
	/// <summary>
	/// No drag and drop action is currently in progress
	/// </summary>
	None,

	/// <summary>
	/// Drag and drop action is in progress
	/// </summary>
	Dragging,

	/// <summary>
	/// The dragged item was successfully dropped on a target
	/// </summary>
	Dropped,

	/// <summary>
	/// The drag and drop action was denied by the potential drop target
	/// </summary>
	Denied,

	/// <summary>
	/// The drag and drop action was cancelled before it could be picked up
	/// </summary>
	Cancelled,

	/// <summary>
	/// The drag and drop action was cancelled before a drop target could
	/// be identified
	/// </summary>
	CancelledNoTarget
}
