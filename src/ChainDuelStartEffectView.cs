/*
 * Plays the chain duel start effect. StartAnimation resets and shows the view, then plays its
 * StartEffect clip, and the animation callback methods start the show or hide clips on the front
 * and background chains. OnAnimationEnd hands control back through the stored callback and hides
 * the view. A call while the effect is already playing is ignored, callback included.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChainDuelStartEffectView : MonoBehaviour
{
    #region private
    /// <summary>
    /// Every chain is placed here before each run, so the chains start from the same place however
    /// the last run ended.
    /// </summary>
    private static readonly Vector3 chainDefaultPosition = new Vector3(600.0f, 0.0f, 0.0f);
    private const float frontChainAnimationSpeed = 1.55f;
    #endregion private

    [SerializeField] private List<GameObject> frontChains = new List<GameObject>();
    [SerializeField] private List<GameObject> backgroundChains = new List<GameObject>();

    private Action onAnimationEnd;

    public void StartAnimation(Action callback)
    {
        if (GetComponent<Animation>().isPlaying)
        {
            return;
        }

        Hide(false);
        onAnimationEnd = callback;
        GetComponent<Animation>().Play("StartEffect");
    }

    public void Hide(bool hide)
    {
        // Resetting happens before activation, so chains never appear at their previous positions.
        if (!hide)
        {
            ResetChainPositions();
        }
        Utility.SetActiveRecursively(gameObject, !hide);
    }

    private void ResetChainPositions()
    {
        foreach (GameObject frontChain in frontChains)
        {
            frontChain.transform.localPosition = chainDefaultPosition;
        }
        foreach (GameObject backgroundChain in backgroundChains)
        {
            backgroundChain.transform.localPosition = chainDefaultPosition;
        }
    }

    #region animation callbacks

    private void OnFrontChainsShow()
    {
        foreach (GameObject chain in frontChains)
        {
            // Speed is set on every state in the chain's Animation, so the next clip plays at 1.55
            // times normal speed.
            foreach (AnimationState state in chain.GetComponent<Animation>())
            {
                state.speed = frontChainAnimationSpeed;
            }
            chain.GetComponent<Animation>().Play("ChainShowing");
        }
    }

    private void OnFrontChainsHide()
    {
        foreach (GameObject chain in frontChains)
        {
            foreach (AnimationState state in chain.GetComponent<Animation>())
            {
                state.speed = frontChainAnimationSpeed;
            }
            chain.GetComponent<Animation>().Play("ChainHiding");
        }
    }

    private void OnBackgroundChainsShow()
    {
        foreach (GameObject chain in backgroundChains)
        {
            chain.GetComponent<Animation>().Play("ChainShowing");
        }
    }

    private void OnBackgroundChainsHide()
    {
        foreach (GameObject chain in backgroundChains)
        {
            foreach (AnimationState state in chain.GetComponent<Animation>())
            {
                state.speed = frontChainAnimationSpeed;
            }
            chain.GetComponent<Animation>().Play("ChainHiding");
        }
    }

    /// <summary>
    /// Runs the stored callback once and clears it so a later end cannot call it again, then hides
    /// and deactivates the view.
    /// </summary>
    private void OnAnimationEnd()
    {
        if (onAnimationEnd != null)
        {
            onAnimationEnd?.Invoke();
            onAnimationEnd = null;
        }
        Hide(true);
    }
    #endregion
}
