/*
 * A single rank star whose sprite SetStar shows or hides. It is hidden at Start unless SetStar ran
 * first, and it can be revealed through the RankStarShowing animation, which reports completion
 * through a callback.
 */
using System;
using Solleren;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;

public class StrifeRankStar : MonoBehaviour
{
    public bool HasStar
    {
        get
        {
            return hasStar;
        }
    }

    [SerializeField]
    SimpleSprite star;
    
    private bool hasStar;

    private void Start()
    {
        Utility.SetActive(star.gameObject, HasStar);
    }

    public void SetStar(bool stared)
    {
        hasStar = stared;
        Utility.SetActive(star.gameObject, HasStar);
    }

    public void PlayAnimation(Action callback)
    {
        SetStar(true);
        // The tint alpha is set to 0 as the animation starts, and the callback runs only when the
        // task completes.
        star.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0f));

        var task = AnimationUtility.CreateAnimationTask(GetComponent<Animation>(), "RankStarShowing");
        task.OnComplete(t => callback());

        GameModel.Current.StartTask(task);
    }
}
