/*
 * Slides a zoom slider in and out and passes its value on to scale the dungeon map. The slider is
 * created lazily as a child, placed at the hidden position, and its depth is normalized against
 * baseWidget. Opening tweens it up to the shown position and subscribes to value changes. Closing
 * tweens it back down, unsubscribes, and deactivates the view only when the tween finishes.
 */
using EZGUI;
using UnityEngine;

public class AreaDungeonZoomView : AreaDungeonView
{
    const float EasingDuration = 0.25f;

    [SerializeField]
    UIWidget baseWidget;

    [SerializeField]
    GameObject zoomSliderPrefab;

    /// <summary>
    /// The hidden and shown positions differ only in y, -366 versus -274, so the slider slides 92
    /// units vertically.
    /// </summary>
    readonly Vector3 SliderHideLocalPos = new Vector3(0, -366, 0);

    readonly Vector3 SliderShownLocalPos = new Vector3(0, -274, 0);

    UISlider zoomSlider;

    TweenPosition closingTweener;

    public override void PrePareToOpen ()
    {
        if (zoomSlider == null) {
            zoomSlider = NGUIUtility.InstantiateGetComponent<UISlider> (gameObject, zoomSliderPrefab);
            zoomSlider.transform.localPosition = SliderHideLocalPos;
            NGUIUtility.NormalizeWidgetDepth (zoomSlider.gameObject, baseWidget.depth);
        }
        // The slider is synced to the current floor scale on every open.
        zoomSlider.value = infoInterface.GetFloorNormalizedScale ();
        // This clears the pending close callback, so reopening during the close tween does not let
        // HideView deactivate the reopened view.
        InterruptClosing ();
    }

    protected override void OnOpened ()
    {
        BeginTweenPosition (zoomSlider.gameObject, EasingDuration, SliderShownLocalPos);
        EventDelegate.Add (zoomSlider.onChange, onValueChanged);
    }

    protected override void OnClosing ()
    {
        // Here deactivation is left to HideView, which runs when the close tween finishes.
        ignoreDeactivate = true;
        closingTweener = BeginTweenPosition (zoomSlider.gameObject, EasingDuration, SliderHideLocalPos);
        closingTweener.AddOnFinished (HideView);
        EventDelegate.Remove (zoomSlider.onChange, onValueChanged);
    }

    TweenPosition BeginTweenPosition (GameObject obj, float duration, Vector3 to)
    {
        var tweener = TweenPosition.Begin (obj, duration, to);
        tweener.method = UITweener.Method.EaseOut;
        tweener.steeperCurves = true;
        // With ignoreTimeScale false, the tween follows Time.timeScale.
        tweener.ignoreTimeScale = false;
        return tweener;
    }

    void HideView ()
    {
        Utility.SetActive (gameObject, false);
    }

    void InterruptClosing ()
    {
        Utility.Try<TweenPosition> (closingTweener, (tw) => {
            tw.onFinished.Clear ();
        });
        closingTweener = null;
    }

    void onValueChanged ()
    {
        actionInterface.ScaleDungeonMap (zoomSlider.value);
    }
}
