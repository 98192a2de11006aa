/*
 * A button that flips an on/off state on each click and shows its pressed sprite as the normal
 * sprite while on.
 */
using System;
using Solleren.Extensions;
using UnityEngine;

public class NGUIToggleButton : NGUIButton
{
	private bool _isOn;

	private string normalSpriteName;

	private string pressedSpriteName;

	public bool IsOn
	{
		get
		{
			return _isOn;
		}
		set
		{
			_isOn = value;
			SetSprite(_isOn);
		}
	}

	private void Awake()
	{
		GetDefaultSpriteName();
		SetSprite(IsOn);
	}

	protected void OnClick()
	{
		IsOn = !IsOn;
		base.OnClick();
	}

	private void GetDefaultSpriteName()
	{
		normalSpriteName = Button.normalSprite;
		pressedSpriteName = Button.pressedSprite;
	}

	private void SetSprite(bool isOn)
	{
		// Reloads the sprite names when they are unset, which covers IsOn being set before Awake
		// has run.
		if (string.IsNullOrEmpty(pressedSpriteName) || string.IsNullOrEmpty(normalSpriteName))
		{
			GetDefaultSpriteName();
		}
		Button.normalSprite = ((!isOn) ? normalSpriteName : pressedSpriteName);
	}

	internal void SetOnClickDelegate(Action<NGUIToggleButton> onClickDelegate)
	{
		// Wraps the typed callback so that handlers receive this button as an NGUIToggleButton.
		base.SetOnClickDelegate((NGUIButton btn) => onClickDelegate.TryInvoke((NGUIToggleButton)(object)btn));
	}
}
