/*
 * Shows a win or lose banner, chosen by Type from a vertical strip of four sprite regions, and
 * plays its animation once, calling a supplied callback when it ends.
 */
using System;
using EZGUI;
using UnityEngine;

public class ChainDuelEffectWinOrLoseView : MonoBehaviour
{
    [SerializeField] private Type type;

    private Action animationCallback;

    #region private
    private static readonly Rect[] imageRects = new Rect[] {
        new Rect (0f, 0f, 334f, 107f),
        new Rect (0f, 107f, 334f, 107f),
        new Rect (0f, 214f, 334f, 107f),
        new Rect (0f, 321f, 334f, 107f)
    };
    #endregion private

    public void SetImage(Type type)
    {
        this.type = type;
        // Each Type value indexes a row 107 pixels high, so Win2 (2) selects the region starting
        // at y 214.
        Rect uv = Utility.ToImageUVs(imageRects[(int)type], gameObject.GetComponent<Renderer>().material.mainTexture);
        SimpleSprite sprite = gameObject.GetComponent<SimpleSprite>();
        sprite.SetUVs(uv);
    }

    public void Hide(bool hide)
    {
        Utility.SetActive(gameObject, !hide);
    }

    public void StartAnimation(Action callback)
    {
        // A call while the animation is playing is ignored, and so is its callback.
        if (GetComponent<Animation>().isPlaying)
        {
            return;
        }
        
        Hide(false);
        animationCallback = callback;
        GetComponent<Animation>().Play();
    }

    /// <summary>
    /// Runs the stored callback once and clears it so a later end cannot repeat it, then hides the
    /// banner.
    /// </summary>
    private void OnAnimationEnd()
    {
        if (animationCallback != null)
        {
            animationCallback?.Invoke();
            animationCallback = null;
        }

        Hide(true);
    }

    private void Start()
    {
        SetImage(type);
    }

    public enum Type
    {
        Lose,
        Win,
        Win2,
        Win3,
    }
}
