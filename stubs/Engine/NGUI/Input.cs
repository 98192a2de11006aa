// Stand-in for NGUI's UIInput: the typed value, its label, and the change/submit delegates.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds a field's text, mirrors it to a child UILabel (showing defaultText when empty) and runs
/// onChange or onSubmit with current set to the field. HostType runs the whole select, set, submit
/// and deselect sequence in one call.
/// </summary>
public class UIInput : MonoBehaviour, IHostControl
{
    public enum OnReturnKey { Default, Submit, NewLine }

    public static UIInput current;

    public string defaultText = "";
    public int characterLimit;
    public OnReturnKey onReturnKey = OnReturnKey.Default;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    string mValue = "";
    bool mSelected;
    UILabel mLabel;

    /// <summary>The label that shows the value: the UILabel among the children, made when first needed.</summary>
    public UILabel label
    {
        get
        {
            if (mLabel == null)
            {
                mLabel = GetComponentInChildren<UILabel>();
                if (mLabel == null)
                {
                    var go = new GameObject("Label");
                    go.transform.parent = transform;
                    mLabel = go.AddComponent<UILabel>();
                }
            }
            return mLabel;
        }
        set { mLabel = value; }
    }

    public bool isSelected
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value)
                return;
            mSelected = value;
            if (value)
                OnSelectEvent();
            else
                OnDeselectEvent();
        }
    }

    /// <summary>The text; setting a new one (cut to characterLimit) shows it and runs onChange.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            var v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit)
                v = v.Substring(0, characterLimit);
            if (v == mValue)
                return;
            mValue = v;
            label.text = string.IsNullOrEmpty(v) ? defaultText : v;
            var before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }

    public void Submit()
    {
        var before = current;
        current = this;
        EventDelegate.Execute(onSubmit);
        current = before;
    }

    protected void OnSelectEvent()
    {
        mSelected = true;
    }

    protected void OnDeselectEvent()
    {
        mSelected = false;
    }

    protected virtual void OnSelect(bool isSelected)
    {
        if (isSelected)
            OnSelectEvent();
        else
            OnDeselectEvent();
    }

    /// <summary>
    /// Pressing and dragging do nothing in this stub, unlike NGUI's UIInput, which uses them to
    /// place the caret and select text.
    /// </summary>
    protected virtual void OnPress(bool isPressed)
    {
    }

    protected virtual void OnDrag(Vector2 delta)
    {
    }

    public string HostText
    {
        get { return mValue; }
    }

    public void HostTap()
    {
        if (enabled)
            NGUIHost.Tap(this);
    }

    /// <summary>Typing: the field is selected, takes the text, and the return key submits it.</summary>
    public void HostType(string text)
    {
        if (!enabled || !gameObject.activeInHierarchy)
            return;
        OnSelect(true);
        value = text;
        if (onReturnKey != OnReturnKey.NewLine)
            Submit();
        OnSelect(false);
    }
}
