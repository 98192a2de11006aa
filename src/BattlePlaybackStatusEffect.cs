/*
 * Shows a floating status-effect label over a battle card during battle playback. A caller places
 * it with SetPositionByIndex and starts it with StartAnimation. StartAnimation picks the tint and
 * background by effect type, drives the card's HP bar for heals, stores the callback and plays the
 * attached Animation at the given speed. OnAnimationEnd then runs that callback once and destroys
 * the object, so each instance shows a single effect.
 */
using System;
using EZGUI;
using UnityEngine;
using Rect = UnityEngine.Rect;
using Regex = System.Text.RegularExpressions.Regex;

public class BattlePlaybackStatusEffect : MonoBehaviour
{
    private const float offsetY = 20f;

    [SerializeField]
    private SpriteText label;

    [SerializeField]
    private SimpleSprite background;

    /// <summary>
    /// Tint per effect type, in the same index order as backgroundRects: 0 positive, 1 negative, 2
    /// heal.
    /// </summary>
    private static readonly Color[] labalColors = new Color[]
    {
        new Color(0.336f, 0.430f, 0.500f, 0.5f),
        new Color(0.5f, 0.37f, 0.37f, 0.5f),
        new Color(57f / 255f, 202f / 255f, 86f / 255f, 121f / 255f)
    };

    /// <summary>
    /// Atlas pixel regions for the background sprite, in the same index order as labalColors.
    /// </summary>
    private static readonly Rect[] backgroundRects = new Rect[]
    {
        Rect.MinMaxRect(164f, 913f, 486f, 863f  ),
        Rect.MinMaxRect(164f, 963f, 486f, 913f  ),
        Rect.MinMaxRect(164f, 863f, 486f, 811f  )
    };

    private Action onAnimationEnd;

    public void StartAnimation(BattlePlaybackCard battlePlaybackCard, string text, float speed, BattleReportModel.EffectType type, Action callback)
    {
        // A call made while the animation is still playing is ignored entirely, so the earlier
        // text and callback stay in place.
        if (this.GetComponent<Animation>().isPlaying)
        {
            return;
        }

        // Any type without a case here keeps the tint and background already on the label.
        switch (type)
        {
            case BattleReportModel.EffectType.Positive:
                this.label.GetComponent<Renderer>().material.SetColor("_TintColor", labalColors[0]);
                background.SetUVsFromPixelCoords(backgroundRects[0]);
                break;

            case BattleReportModel.EffectType.Negative:
                this.label.GetComponent<Renderer>().material.SetColor("_TintColor", labalColors[1]);
                background.SetUVsFromPixelCoords(backgroundRects[1]);
                break;

            case BattleReportModel.EffectType.Heal:
                this.label.GetComponent<Renderer>().material.SetColor("_TintColor", labalColors[2]);
                background.SetUVsFromPixelCoords(backgroundRects[2]);

                // Strips every non-digit and negates the result, e.g. "+120" becomes 120 and then
                // -120 for StartHpBarAnimation; the text must contain at least one digit for
                // int.Parse to succeed.
                var regex = new Regex("[^0-9]"); 
                int num = -1 * int.Parse(regex.Replace(text, string.Empty));

                battlePlaybackCard.StartHpBarAnimation(num);
                break;
        }

        this.label.Text = text;
        this.onAnimationEnd = callback;

        // Speed is applied before Play so the whole run uses it.
        AnimationUtility.SetSpeedTo(this.GetComponent<Animation>(), speed);

        Utility.SetActive(this.gameObject, true);
        this.GetComponent<Animation>().Play();
    }

    public void SetPositionByIndex(int index)
    {
        // E.g. index 3 puts the label 60 units above the parent origin.
        var offset = index * offsetY;
        this.transform.localPosition = new Vector3(0f, offset, 0f);
    }

    private void OnAnimationEnd()
    {
        // The callback is cleared after it runs so it fires only once; the object is destroyed
        // whether or not a callback was stored.
        if (this.onAnimationEnd != null)
        {
            this.onAnimationEnd();
            this.onAnimationEnd = null;

            Utility.SetActive(this.gameObject, false);
        }
        
        GameObject.Destroy(this.gameObject);
    }
}
