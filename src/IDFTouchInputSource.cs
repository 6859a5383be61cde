using UnityEngine;

/// <summary>
/// Represents an input source mapped to fingers on the touch screen
/// </summary>
public interface IDFTouchInputSource
{

    #region Public properties

    /// <summary>
    /// Gets the current number of touches on the screen
    /// </summary>
    int TouchCount { get; }

    /// <summary>
    /// The touch points as captured by Update(). They are exposed together here, while GetTouch
    /// returns one by index.
    /// </summary>
    System.Collections.Generic.IList<dfTouchInfo> Touches { get; }

    #endregion

    #region Public methods

    /// <summary>
    /// Must be invoked each frame by the invoking class in order for the dfIInputAdapter
    /// to properly capture input and calculate velocity, etc.
    /// </summary>
    void Update();

    /// <summary>
    /// Returns a dfTouchInfo class for the touch point at the specified index
    /// </summary>
    dfTouchInfo GetTouch( int index );

    #endregion

}
