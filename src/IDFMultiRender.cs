using UnityEngine;

/// <summary>
/// Implemented by classes that are rendered multiple times by dfGUIManager
/// </summary>
public interface IDFMultiRender
{
    /// <summary>
    /// Invoked by the dfGUIManager when a class that implements this
    /// interface is rendered.
    /// </summary>
    /// <returns></returns>
    dfList<dfRenderData> RenderMultiple();
}
