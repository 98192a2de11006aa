/// <summary>
/// Adds per-frame hooks, called during the fade and the input block, on top of the same four fade
/// notifications.
/// </summary>
public interface IFaderEvent
{

    #region process method
    
    
    /// <summary>
    /// Called in the Frame while the Fade Sequence is being processed
    /// </summary>
    void OnFadeSequenceProcess();

    /// <summary>
    /// Called in the Frame while Blocking Input is being processed
    /// </summary>
    void OnBlockInputProcess();
    
    #endregion
    
    #region on action

    /// <summary>
    /// Called at the beginning of the Fadein Planner
    /// </summary>
    void OnFadeInBegins();
    
    /// <summary>
    /// Called when the Fadein Planner Animation ends
    /// </summary>
    void OnFadeInCompleted();
    
    /// <summary>
    /// Called at the beginning of the Fadeout Planner
    /// </summary>
    void OnFadeOutBegins();
    
    /// <summary>
    /// Called at the end of the Fadeout Planner Animation
    /// </summary>
    void OnFadeOutCompleted();
    
    #endregion
}
