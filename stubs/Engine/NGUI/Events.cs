// Stand-in for NGUI's event plumbing (EventDelegate, UIEventListener, UICamera, BetterList) and the host's tap on NGUI objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>A callback kept in an NGUI delegate list: a C# delegate, or a method named on a target behaviour.</summary>
public class EventDelegate
{
    public delegate void Callback();

    public bool oneShot;
    MonoBehaviour mTarget;
    string mMethodName;
    Callback mCallback;

    public EventDelegate() { }

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    public MonoBehaviour target
    {
        get { return mTarget; }
    }

    public string methodName
    {
        get { return mMethodName; }
    }

    public bool isValid
    {
        get { return mCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); }
    }

    public bool Execute()
    {
        if (mCallback != null)
        {
            mCallback();
            return true;
        }
        if (mTarget == null || string.IsNullOrEmpty(mMethodName))
            return false;
        var m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        if (m == null)
            return false;
        m.Invoke(mTarget, null);
        return true;
    }

    bool Is(Callback call)
    {
        return mCallback != null && mCallback.Equals(call);
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
            return;
        foreach (var del in list.ToArray())
        {
            if (del == null)
                continue;
            del.Execute();
            if (del.oneShot)
                list.Remove(del);
        }
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null)
            return null;
        var del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null)
            return;
        list.Clear();
        list.Add(del);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null)
            return null;
        foreach (var d in list)
            if (d != null && d.Is(callback))
                return d;
        var del = new EventDelegate(callback);
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        if (list != null && ev != null && !list.Contains(ev))
            list.Add(ev);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null)
            return false;
        return list.RemoveAll(d => d != null && d.Is(callback)) > 0;
    }
}

/// <summary>Per-object click listener: gets the messages a tap sends to the object.</summary>
public class UIEventListener : MonoBehaviour, IHostControl
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public object parameter;
    public VoidDelegate onClick;
    public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go)
    {
        var listener = go.GetComponent<UIEventListener>();
        if (listener == null)
            listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    void OnClick()
    {
        if (onClick != null)
            onClick(gameObject);
    }

    void OnPress(bool isPressed)
    {
        if (onPress != null)
            onPress(gameObject, isPressed);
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

/// <summary>What a tap does to an NGUI object: the press, release and click messages that NGUI's camera sends it.</summary>
public static class NGUIHost
{
    /// <summary>Sends the tap's messages once per object: only the first NGUI receiver on it sends them.</summary>
    public static void Tap(Component self)
    {
        var go = self.gameObject;
        if (!go.activeInHierarchy || InputLocked())
            return;
        foreach (var c in go.GetComponents<Component>())
            if (c is UIButton || c is UIEventListener || c is UIInput)
            {
                if (c != self)
                    return;
                break;
            }
        UICamera.lastHit = new RaycastHit { point = go.transform.position, collider = go.GetComponent<Collider>() };
        UICamera.lastWorldPosition = go.transform.position;
        UICamera.currentTouchObject = go;
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        if (go.activeInHierarchy)
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        if (go.activeInHierarchy)
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        UICamera.currentTouchObject = null;
    }

    static bool dragged;

    /// <summary>A step of the host's finger on an object, as NGUI's camera sends a touch's messages to what it is on:
    /// OnPress(true); OnDragStart and OnDrag(delta) while it moves; on lifting OnDragEnd, OnPress(false), and OnDrop(object)
    /// to what it is lifted over, or OnClick when it never moved. An object in a scroll view drags the view (its prefab's
    /// UIDragScrollView, made here when the blank prefab lacks one). A part with no collider of its own lets the touch
    /// through to the parent that listens for it (a floor's tiles to the floor).</summary>
    public static void Finger(GameObject go, Touch touch, Vector3 pressedAt, GameObject over)
    {
        if (!go.activeInHierarchy || InputLocked())
            return;
        var at = new Vector3(touch.position.x, touch.position.y, pressedAt.z);
        UICamera.lastWorldPosition = EngineHost.WorldPoint(go, at);
        if (go.GetComponents<Collider>().Length == 0 && !go.GetComponents<Component>().Any(c => c is IHostControl))
            for (var t = go.transform.parent; t != null; t = t.parent)
                if (t.gameObject.GetComponents<UIEventListener>().Length > 0)
                {
                    go = t.gameObject;
                    break;
                }
        UICamera.lastHit = new RaycastHit { point = UICamera.lastWorldPosition, collider = go.GetComponents<Collider>().FirstOrDefault() };
        UICamera.currentTouchObject = go;
        if (touch.phase == TouchPhase.Began)
        {
            dragged = false;
            if (NGUITools.FindInParents<UIScrollView>(go) != null && go.GetComponents<UIDragScrollView>().Length == 0)
                go.AddComponent<UIDragScrollView>();
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        }
        else if (touch.phase != TouchPhase.Ended)
        {
            if (!dragged)
                go.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
            dragged = true;
            go.SendMessage("OnDrag", touch.deltaPosition, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            if (dragged)
                go.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            if (dragged && over != null && over != go)
                over.SendMessage("OnDrop", go, SendMessageOptions.DontRequireReceiver);
            else if (!dragged && go.activeInHierarchy)
                go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
        UICamera.currentTouchObject = null;
    }

    /// <summary>Input is off when there are UI cameras and none of them takes touches or the mouse.</summary>
    static bool InputLocked()
    {
        bool any = false;
        foreach (var cam in UICamera.list)
        {
            if (cam == null)
                continue;
            if (cam.useTouch || cam.useMouse)
                return false;
            any = true;
        }
        return any;
    }
}

public class UICamera : MonoBehaviour
{
    public static BetterList<UICamera> list = new BetterList<UICamera>();
    public static RaycastHit lastHit;
    public static Vector3 lastWorldPosition;
    public static GameObject currentTouchObject;
    public static UICamera current;
    public bool useMouse = true;
    public bool useTouch = true;
    public bool useKeyboard = true;

    void Awake()
    {
        list.Add(this);
    }

    void OnDestroy()
    {
        list.Remove(this);
    }
}

/// <summary>NGUI's growable list.</summary>
public class BetterList<T> : IEnumerable<T>
{
    readonly List<T> items = new List<T>();

    public int size
    {
        get { return items.Count; }
    }

    public T this[int i]
    {
        get { return items[i]; }
        set { items[i] = value; }
    }

    public void Add(T item)
    {
        items.Add(item);
    }

    public bool Remove(T item)
    {
        return items.Remove(item);
    }

    public void Clear()
    {
        items.Clear();
    }

    public IEnumerator<T> GetEnumerator()
    {
        return items.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return items.GetEnumerator();
    }
}
