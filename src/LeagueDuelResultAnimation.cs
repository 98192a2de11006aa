/*
 * Reacts to the end of the result animations. It either enables the Next button on a
 * LeagueDuelResultView or shows the final result on a LeagueDuelFinalResultView.
 */
using UnityEngine;

public class LeagueDuelResultAnimation : MonoBehaviour {

    void ResultAnimationFinished()
    {
        // Searches the parent transform, not this object, and does nothing if the parent has no
        // LeagueDuelResultView.
        var leagueResultView = base.transform.parent.GetComponent<LeagueDuelResultView>();
        if (leagueResultView != null)
        {
            leagueResultView.SetNextButtonState(true);
        }
    }

    void FinalResultAnimationFinished()
    {
        // Searches this same object, unlike ResultAnimationFinished, and does nothing if it has no
        // LeagueDuelFinalResultView.
        var leagueFinalResultView = GetComponent<LeagueDuelFinalResultView>();
        if (leagueFinalResultView != null)
        {
            leagueFinalResultView.ShowFinalResult();
        }
    }
}
