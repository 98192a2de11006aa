// Stand-in for NGUI's containers and scrolling (UIWidgetContainer, UIButtonColor, UITable, UIGrid, UIScrollView, UIDragScrollView, UICenterOnChild, UICenterOnClick, SpringPanel, UIRoot, UIDraggableCamera, UISpriteAnimation): order and place children, no rendering.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
    public enum State { Normal, Hover, Pressed, Disabled }
}

public class UITable : UIWidgetContainer
{
    public delegate void OnReposition();
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public int columns;
    public Vector2 padding = Vector2.zero;
    public Sorting sorting = Sorting.None;
    public bool hideInactive = true;
    public bool repositionNow;
    public OnReposition onReposition;

    /// <summary>The children to lay out, in order: active ones, sorted as the sorting says.</summary>
    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            var t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf)
                list.Add(t);
        }
        if (sorting == Sorting.Alphabetic)
            list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        else if (sorting != Sorting.None)
            Sort(list);
        return list;
    }

    protected virtual void Sort(List<Transform> list)
    {
        list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
    }

    /// <summary>Stacks the children downwards in order, each by its widgets' height and the padding.</summary>
    public virtual void Reposition()
    {
        repositionNow = false;
        float y = 0f;
        foreach (var t in GetChildList())
        {
            var b = NGUIMath.CalculateRelativeWidgetBounds(t);
            t.localPosition = new Vector3(padding.x, y - padding.y, t.localPosition.z);
            y -= b.size.y + padding.y * 2f;
        }
        if (onReposition != null)
            onReposition();
    }

    void Start()
    {
        Reposition();
    }

    void LateUpdate()
    {
        if (repositionNow)
            Reposition();
    }
}

public class UIGrid : UIWidgetContainer
{
    public delegate void OnReposition();
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public bool repositionNow;
    public OnReposition onReposition;

    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            var t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf)
                list.Add(t);
        }
        return list;
    }

    public void AddChild(Transform t)
    {
        if (t == null)
            return;
        t.parent = transform;
        Reposition();
    }

    public bool RemoveChild(Transform t)
    {
        if (t == null || t.parent != transform)
            return false;
        t.parent = null;
        Reposition();
        return true;
    }

    /// <summary>Puts the children in cells, in order, maxPerLine to a line.</summary>
    public void Reposition()
    {
        repositionNow = false;
        int i = 0;
        foreach (var t in GetChildList())
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int cell = maxPerLine > 0 ? i % maxPerLine : i;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * cell, -cellHeight * line, t.localPosition.z)
                : new Vector3(cellWidth * line, -cellHeight * cell, t.localPosition.z);
            i++;
        }
        if (onReposition != null)
            onReposition();
    }

    void Start()
    {
        Reposition();
    }

    void LateUpdate()
    {
        if (repositionNow)
            Reposition();
    }
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public delegate void OnDragNotification();

    /// <summary>Called when a finger that dragged the view is lifted (UICenterOnChild recentres on it).</summary>
    public OnDragNotification onDragFinished;
    Vector3 mLastWorld;
    bool mPressed;

    public Movement movement = Movement.Horizontal;
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    Bounds mBounds;
    bool mCalculatedBounds;

    UIProgressBar mVertical;

    public UIProgressBar horizontalScrollBar { get; set; }
    /// <summary>The prefab's vertical scroll bar: a child made the first time it is asked for, as the scene has one.</summary>
    public UIProgressBar verticalScrollBar
    {
        get
        {
            if (mVertical == null)
            {
                var go = new GameObject("verticalScrollBar");
                go.transform.parent = transform;
                mVertical = go.AddComponent<UIProgressBar>();
            }
            return mVertical;
        }
        set { mVertical = value; }
    }

    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted; }
    }

    public Bounds bounds
    {
        get
        {
            if (!mCalculatedBounds)
            {
                mCalculatedBounds = true;
                mBounds = NGUIMath.CalculateRelativeWidgetBounds(transform);
            }
            return mBounds;
        }
    }

    public void InvalidateBounds()
    {
        mCalculatedBounds = false;
    }

    /// <summary>Moves the content back to its start (no offset).</summary>
    public void ResetPosition()
    {
        InvalidateBounds();
        var p = panel;
        if (p != null)
        {
            MoveRelative(new Vector3(p.clipOffset.x, p.clipOffset.y, 0f));
        }
    }

    public void UpdatePosition()
    {
        InvalidateBounds();
    }

    /// <summary>A finger pressed on (or lifted from) the view's content; lifting it ends the drag.</summary>
    public void Press(bool pressed)
    {
        mPressed = pressed;
        mLastWorld = UICamera.lastWorldPosition;
        if (!pressed && onDragFinished != null)
            onDragFinished();
    }

    /// <summary>The content follows the finger (the world point NGUI's camera last saw it at).</summary>
    public void Drag()
    {
        if (!mPressed)
            return;
        var now = UICamera.lastWorldPosition;
        var parent = transform.parent;
        var moved = parent == null ? now - mLastWorld : parent.InverseTransformPoint(now) - parent.InverseTransformPoint(mLastWorld);
        mLastWorld = now;
        MoveRelative(new Vector3(moved.x, moved.y, 0f));
    }

    /// <summary>Moves the content by the given amount; the panel's clip offset moves the other way.</summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        var p = panel;
        if (p != null)
            p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
    }
}

/// <summary>Hands a finger's press and drag on its object to the scroll view (the one it lies in, unless set).</summary>
public class UIDragScrollView : MonoBehaviour
{
    UIScrollView mScroll;

    public UIScrollView scrollView
    {
        get { return mScroll != null ? mScroll : (mScroll = NGUITools.FindInParents<UIScrollView>(gameObject)); }
        set { mScroll = value; }
    }

    void OnPress(bool pressed)
    {
        if (scrollView != null)
            scrollView.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (scrollView != null)
            scrollView.Drag();
    }
}

/// <summary>Moves a panel to a position; the stand-in gets there on the next frame.</summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        var sp = go.GetComponent<SpringPanel>();
        if (sp == null)
            sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        var before = transform.localPosition;
        transform.localPosition = target;
        var panel = GetComponent<UIPanel>();
        if (panel != null)
            panel.clipOffset = new Vector2(panel.clipOffset.x - (target.x - before.x), panel.clipOffset.y - (target.y - before.y));
        enabled = false;
        if (onFinished != null)
            onFinished();
    }
}

/// <summary>Centers its scroll view on one of its children.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public float springStrength = 8f;
    public OnCenterCallback onCenter;
    public SpringPanel.OnFinished onFinished;
    GameObject mCenteredObject;

    public GameObject centeredObject
    {
        get { return mCenteredObject; }
    }

    /// <summary>Listens for the end of its scroll view's drags, to recentre then.</summary>
    void OnEnable()
    {
        var scroll = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scroll != null)
            scroll.onDragFinished = Recenter;
    }

    /// <summary>Centers on the active child nearest the scroll view's centre.</summary>
    public void Recenter()
    {
        var scroll = NGUITools.FindInParents<UIScrollView>(gameObject);
        var center = scroll == null ? transform.position : Center(scroll);
        Transform target = null;
        for (int i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i);
            if (child.gameObject.activeSelf && (target == null || Vector3.Distance(child.position, center) < Vector3.Distance(target.position, center)))
                target = child;
        }
        if (target != null)
            CenterOn(target);
    }

    /// <summary>The scroll view's centre in the world: its panel's clip centre, which stays put as the content scrolls.</summary>
    static Vector3 Center(UIScrollView scroll)
    {
        var panel = scroll.panel;
        var region = panel == null ? Vector4.zero : panel.finalClipRegion;
        return scroll.transform.TransformPoint(new Vector3(region.x, region.y, 0f));
    }

    public void CenterOn(Transform target)
    {
        if (target == null)
            return;
        mCenteredObject = target.gameObject;
        // the centred object is told at once; onFinished follows when the spring ends
        if (onCenter != null)
            onCenter(mCenteredObject);
        var scroll = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scroll != null)
        {
            scroll.onDragFinished = Recenter;
            var parent = scroll.transform.parent;
            var center = Center(scroll);
            var offset = parent == null ? center - target.position : parent.InverseTransformPoint(center) - parent.InverseTransformPoint(target.position);
            var sp = SpringPanel.Begin(scroll.gameObject, scroll.transform.localPosition + new Vector3(offset.x, offset.y, 0f), springStrength);
            sp.onFinished = onFinished;
        }
        else if (onFinished != null)
            onFinished();
    }
}

public class UIRoot : MonoBehaviour
{
    public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    public bool fitWidth;
    public bool fitHeight = true;

    /// <summary>The height the UI is laid out for: the manual height when constrained, else the screen's.</summary>
    public int activeHeight
    {
        get
        {
            if (scalingStyle == Scaling.Flexible)
                return Math.Max(minimumHeight, Math.Min(maximumHeight, Screen.height));
            return manualHeight;
        }
    }
}

/// <summary>A camera dragged within bounds; its Start and Update are public so subclasses can call them.</summary>
public class UIDraggableCamera : MonoBehaviour
{
    public Vector2 scale = Vector2.one;

    public void Start()
    {
    }

    public void Update()
    {
    }
}

/// <summary>A tap on the object centers the UICenterOnChild above it on the object.</summary>
public class UICenterOnClick : MonoBehaviour, IHostControl
{
    void OnClick()
    {
        var center = GetComponentInParent<UICenterOnChild>();
        if (center != null && center.enabled)
            center.CenterOn(transform);
    }

    public string HostText
    {
        get { return ""; }
    }

    public void HostTap()
    {
        NGUIHost.Tap(this);
    }

    public void HostType(string text)
    {
    }
}

public class UISpriteAnimation : MonoBehaviour
{
    protected int mFPS = 30;
    protected string mPrefix = "";
    protected bool mLoop = true;
    protected bool mSnap = true;
    protected UISprite mSprite;
    protected float mDelta;
    protected int mIndex;
    protected bool mActive = true;
    protected List<string> mSpriteNames = new List<string>();

    public int framesPerSecond
    {
        get { return mFPS; }
        set { mFPS = value; }
    }

    public bool isPlaying
    {
        get { return mActive; }
    }

    protected virtual void Start()
    {
        mSprite = GetComponent<UISprite>();
        if (mSprite != null && !string.IsNullOrEmpty(mSprite.spriteName) && mSpriteNames.Count == 0)
            mSpriteNames.Add(mSprite.spriteName);
    }

    /// <summary>Steps through the sprite names at the frame rate.</summary>
    protected virtual void Update()
    {
        if (!mActive || mSpriteNames.Count < 2 || mFPS <= 0)
            return;
        mDelta += Time.deltaTime;
        float rate = 1f / mFPS;
        if (rate >= mDelta)
            return;
        mDelta -= rate;
        if (++mIndex >= mSpriteNames.Count)
        {
            mIndex = 0;
            mActive = mLoop;
        }
        if (mActive && mSprite != null)
            mSprite.spriteName = mSpriteNames[mIndex];
    }
}
