using System;

using UnityEngine;

/// <summary>
/// Delegate definitions handling TouchEvents
/// </summary>
/// <param name="control">The control instance on which the event is raised</param>
/// <param name="touchData">Detailed data about the touch event occurring on this instance
/// of dfControl</param>
[dfEventCategory( "Mouse Input" )]
public delegate void ControlMultiTouchEventHandler( dfControl control, dfTouchEventArgs touchData );

/// <summary>
/// Delegate definitions handling MouseEvents
/// </summary>
/// <param name="control">The control instance on which the event is raised</param>
/// <param name="mouseEvent">Detailed data about the mouse event occurring on this instance
/// of dfControl</param>
[dfEventCategory( "Mouse Input" )]
public delegate void MouseEventHandler( dfControl control, dfMouseEventArgs mouseEvent );

/// <summary>
/// Delegate definitions handling Focus events
/// </summary>
/// <param name="control">The control instance on which the event is raised</param>
/// <param name="args">Information about the event that was raised</param>
[dfEventCategory( "Focus" )]
public delegate void FocusEventHandler( dfControl control, dfFocusEventArgs args );

/// <summary>
/// Delegate definitions handling KeyPress events
/// </summary>
/// <param name="control">The control instance on which the event is raised</param>
/// <param name="keyEvent">Detailed data about the KeyPress event occurring on this instance
/// of dfControl</param>
[dfEventCategory( "Keyboard Input" )]
public delegate void KeyPressHandler( dfControl control, dfKeyEventArgs keyEvent );

/// <summary>
/// Delegate definition for handling drag and drop events
/// </summary>
/// <param name="control">The object on which the event is raised</param>
/// <param name="dragEvent">A dfDragEvent instance containing information about the drag event</param>
[dfEventCategory( "Drag and Drop" )]
public delegate void DragEventHandler( dfControl control, dfDragEventArgs dragEvent );

/// <summary>
/// Delegate definitions handling PropertyChanged events
/// </summary>
/// <typeparam name="T">The type of the Value property that was changed</typeparam>
/// <param name="control">The instance on which the event is raised</param>
/// <param name="value">The new value of the control's property</param>
[dfEventCategory( "Properties" )]
public delegate void PropertyChangedEventHandler<T>( dfControl control, T value );

/// <summary>
/// Delegate definition for handling child control notifications
/// </summary>
/// <param name="container">The <see cref="dfControl"/> that owns the child control</param>
/// <param name="child">The <see cref="dfControl"/> that changed</param>
[dfEventCategory( "Child Controls" )]
public delegate void ChildControlEventHandler( dfControl container, dfControl child );

/// <summary>
/// A generic callback handler that simply receives a reference to the control raising the event
/// </summary>
/// <param name="control">The control instance on which the event is raised</param>
[dfEventCategory( "General" )]
public delegate void ControlCallbackHandler( dfControl control );

/// <summary>
/// Delegate definition for handling notifications raised by tweens
/// </summary>
/// <param name="sender">The tween instance raising the notification</param>
[dfEventCategory( "Animation Events" )]
public delegate void TweenNotification( dfTweenPlayableBase sender );
