// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenRotation, TweenAlpha): run over their duration in the engine's time, then fire onFinished.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each Update waits out the delay, moves the factor by the frame's time over duration, eases it in
/// Sample and hands it to the subclass's OnUpdate to set position, rotation or alpha; a Once tween
/// then stops at its end and fires onFinished with current set to itself.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
    public enum Style { Once, Loop, PingPong }

    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public bool steeperCurves;
    public bool ignoreTimeScale = true;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float mFactor;
    float mDirection = 1f;
    float mDelayLeft;

    public float tweenFactor
    {
        get { return mFactor; }
        set { mFactor = Mathf.Clamp01(value); Sample(mFactor, false); }
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        mDelayLeft = delay;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        mFactor = mDirection > 0f ? 0f : 1f;
        Sample(mFactor, false);
    }

    public void SetOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Set(onFinished, del);
    }

    public void AddOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Add(onFinished, del);
    }

    public void RemoveOnFinished(EventDelegate del)
    {
        onFinished.Remove(del);
    }

    /// <summary>Advances by the frame's time; at the end it stops (Once) or turns round, and fires onFinished.</summary>
    void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= delta;
            return;
        }
        mFactor += duration > 0f ? mDirection * delta / duration : mDirection;
        bool finished = false;
        if (mFactor >= 1f || mFactor <= 0f)
        {
            if (style == Style.Once)
            {
                mFactor = Mathf.Clamp01(mFactor);
                finished = true;
            }
            else if (style == Style.Loop)
                mFactor = mFactor >= 1f ? mFactor - 1f : mFactor + 1f;
            else
            {
                mFactor = Mathf.Clamp01(mFactor);
                mDirection = -mDirection;
            }
        }
        Sample(mFactor, finished);
        if (finished)
        {
            enabled = false;
            var before = current;
            current = this;
            EventDelegate.Execute(onFinished);
            current = before;
        }
    }

    void Sample(float factor, bool isFinished)
    {
        float val = factor;
        // Only the three sine eases apply here: BounceIn and BounceOut stay linear and
        // steeperCurves is ignored, whereas NGUI bends both and also applies its animationCurve.
        if (method == Method.EaseIn)
            val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
        else if (method == Method.EaseOut)
            val = Mathf.Sin(0.5f * Mathf.PI * val);
        else if (method == Method.EaseInOut)
            val = val - Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
        OnUpdate(val, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>The object's tween of type T (added when missing), set to run from the start over the duration.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        var comp = go.GetComponent<T>();
        if (comp == null)
            comp = go.AddComponent<T>();
        comp.style = Style.Once;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mDirection = 1f;
        comp.mDelayLeft = 0f;
        comp.onFinished.Clear();
        comp.enabled = true;
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from * (1f - factor) + to * factor;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        var comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f)
        {
            comp.tweenFactor = 1f;
            comp.enabled = false;
        }
        return comp;
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localRotation = Quaternion.Euler(from * (1f - factor) + to * factor);
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    /// <summary>The alpha of the object's widget (or panel).</summary>
    public float value
    {
        get
        {
            var w = GetComponent<UIRect>();
            if (w != null)
                return w.alpha;
            var p = GetComponent<UIPanel>();
            return p != null ? p.alpha : 1f;
        }
        set
        {
            var w = GetComponent<UIRect>();
            if (w != null)
                w.alpha = value;
            var p = GetComponent<UIPanel>();
            if (p != null)
                p.alpha = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }
}
