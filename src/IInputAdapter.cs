using UnityEngine;

/// <summary>
/// Input adapter interface that is used to mediate access to the current
/// keyboard and mouse input device
/// </summary>
public interface IInputAdapter
{

    #region Gets the current state of the keyboard

    /// <summary>
    /// Returns TRUE if the specified key was pressed down
    /// </summary>
    bool GetKeyDown( KeyCode key );

    /// <summary>
    /// Returns TRUE if the specified key was released
    /// </summary>
    bool GetKeyUp( KeyCode key );

    /// <summary>
    /// Returns the current value of the specified keyboard axis
    /// </summary>
    float GetAxis( string axisName );

    #endregion

    #region Methods to retrieve current mouse state

    /// <summary>
    /// Returns a Vector2 representing the current mouse position
    /// </summary>
    Vector2 GetMousePosition();

    /// <summary>
    /// Returns TRUE if the specified mouse button is being pressed
    /// </summary>
    bool GetMouseButton( int button );

    /// <summary>
    /// Returns TRUE if the specified mouse button was pressed this frame
    /// </summary>
    bool GetMouseButtonDown( int button );

    /// <summary>
    /// Returns TRUE if the specified mouse button was released this frame
    /// </summary>
    bool GetMouseButtonUp( int button ); 

    #endregion

}
