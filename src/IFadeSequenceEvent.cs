using UnityEngine;

/// <summary>
/// Fade-in and fade-out start and finish notifications; each Begins call comes before the matching
/// Completed call.
/// </summary>
public interface IFadeSequenceEvent
{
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
}
