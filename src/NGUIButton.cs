/*
 * Button base class that lazily finds its required UIButton and UISprite and exposes its label's
 * text. It forwards NGUI's OnClick message to a single registered handler.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UIButton), typeof(UISprite))]
public class NGUIButton : NGUIBase
{
    [SerializeField]
    protected UILabel label;

    private UISprite sprite;
    private UIButton button;

    public UISprite Sprite
    {
        get { return sprite ? sprite : sprite = GetComponent<UISprite>(); }
    }

    public UIButton Button
    {
        get { return button ? button : button = GetComponent<UIButton>(); }
    }

    public string Text
    {
        get { return label.text; }
        set
        {
            this.SetText(value);
        }
    }

    protected virtual void SetText(String text)
    {
        label.text = text;
    }

    private event Action<NGUIButton> onClick;

    protected void OnClick()
    {
        if (onClick != null)
        {
            onClick(this);
        }
    }

    internal void SetOnClickDelegate(Action<NGUIButton> onClickDelegate)
    {
        // Clearing the event first means each call replaces the previous handler rather than
        // adding another.
        onClick = null;
        onClick += onClickDelegate;
    }
}
