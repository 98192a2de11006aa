// Stand-in for NGUI's UIButton, UIPanel, UIProgressBar and UISlider: the global types carry NGUI's members on top of EZGUI's same-name controls, so the game's uses of both compile.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIButton : EZGUI.UIButton
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.grey;
    UIButtonColor.State mState = UIButtonColor.State.Normal;

    public bool isEnabled
    {
        get { return controlIsEnabled; }
        set
        {
            controlIsEnabled = value;
            mState = value ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
        }
    }

    public UIButtonColor.State state
    {
        get { return mState; }
        set { mState = value; }
    }

    /// <summary>Puts the button in its starting look.</summary>
    public void OnInit()
    {
        mState = isEnabled ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
    }

    /// <summary>NGUI's click message: runs the onClick delegates of an enabled button.</summary>
    protected virtual void OnClick()
    {
        if (isEnabled)
            EventDelegate.Execute(onClick);
    }

    /// <summary>A tap: EZGUI's pointer events, then NGUI's press/click messages to the object.</summary>
    public override void HostTap()
    {
        if (!HostUsable())
            return;
        base.HostTap();
        if (HostUsable())
            NGUIHost.Tap(this);
    }
}

public class UIPanel : EZGUI.UIPanel
{
    public Vector4 baseClipRegion;
    public Vector2 clipSoftness = new Vector2(4f, 4f);
    public bool softBorderPadding = true;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    int mDepth;
    float mAlpha = 1f;
    Vector2 mClipOffset;

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public GameObject cachedGameObject
    {
        get { return gameObject; }
    }

    public Transform cachedTransform
    {
        get { return transform; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    /// <summary>The clipped area: the base region moved by the clip offset.</summary>
    public Vector4 finalClipRegion
    {
        get { return new Vector4(baseClipRegion.x + mClipOffset.x, baseClipRegion.y + mClipOffset.y, baseClipRegion.z, baseClipRegion.w); }
    }

    public float width
    {
        get { return clipping == UIDrawCall.Clipping.None ? Screen.width : baseClipRegion.z; }
    }

    public void SetDirty()
    {
    }

    public void Invalidate(bool includeChildren)
    {
    }

    /// <summary>How far content of these bounds (in the panel's space) must move to lie in the clipped area.</summary>
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        var r = finalClipRegion;
        return NGUIMath.ConstrainRect(min, max, new Vector2(r.x - r.z / 2f, r.y - r.w / 2f), new Vector2(r.x + r.z / 2f, r.y + r.w / 2f));
    }

    /// <summary>Whether a quad given by its corners is inside the clipped area (always, when the panel does not clip).</summary>
    public bool IsVisible(Vector3 a, Vector3 b, Vector3 c, Vector3 d)
    {
        if (clipping == UIDrawCall.Clipping.None)
            return true;
        var r = finalClipRegion;
        float minX = r.x - r.z / 2f, maxX = r.x + r.z / 2f, minY = r.y - r.w / 2f, maxY = r.y + r.w / 2f;
        var corners = new[] { transform.InverseTransformPoint(a), transform.InverseTransformPoint(b), transform.InverseTransformPoint(c), transform.InverseTransformPoint(d) };
        float loX = float.MaxValue, hiX = float.MinValue, loY = float.MaxValue, hiY = float.MinValue;
        foreach (var p in corners)
        {
            loX = Math.Min(loX, p.x);
            hiX = Math.Max(hiX, p.x);
            loY = Math.Min(loY, p.y);
            hiY = Math.Max(hiY, p.y);
        }
        return hiX >= minX && loX <= maxX && hiY >= minY && loY <= maxY;
    }
}

public class UIProgressBar : EZGUI.UIProgressBar
{
    public List<EventDelegate> onChange = new List<EventDelegate>();

    /// <summary>NGUI's value: setting it runs onChange when it changes.</summary>
    public float value
    {
        get { return Value; }
        set
        {
            float before = Value;
            Value = value;
            if (before != Value)
                EventDelegate.Execute(onChange);
        }
    }
}

public class UISlider : EZGUI.UISlider
{
    public List<EventDelegate> onChange = new List<EventDelegate>();

    /// <summary>NGUI's value: setting it runs onChange when it changes.</summary>
    public float value
    {
        get { return Value; }
        set
        {
            float before = Value;
            Value = value;
            if (before != Value)
                EventDelegate.Execute(onChange);
        }
    }

    public override void HostType(string text)
    {
        float v;
        if (HostUsable() && float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v))
        {
            value = v;
            events.Changed(this);
        }
    }
}

public class UIScrollBar : UISlider
{
}
