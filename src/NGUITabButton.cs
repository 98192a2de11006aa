/*
 * A tab button that shows its pressed sprite as the normal sprite while selected, and sizes its
 * sprite and box collider to fit its label text.
 */
using System;
using UnityEngine;

public class NGUITabButton : NGUIButton
{
	private string normalSpriteName;

	private string pressedSpriteName;

	[SerializeField]
	protected int buttonSideMargin = 80;

	[SerializeField]
	protected int minWidth = 180;

	[SerializeField]
	protected int colliderSideOffset = -9;

	protected BoxCollider _buttonCollider;

	protected BoxCollider ButtonCollider
	{
		get
		{
			return _buttonCollider ?? (_buttonCollider = Utility.GetComponent<BoxCollider>(base.gameObject));
		}
	}

	public bool IsSelected { get; protected set; }

	protected virtual void Awake()
	{
		// Captures the original sprite names once so that SetSelected can swap between them later.
		normalSpriteName = Button.normalSprite;
		pressedSpriteName = Button.pressedSprite;
	}

	public virtual void SetSelected(bool isSelected)
	{
		IsSelected = isSelected;
		if (IsSelected)
		{
			Button.normalSprite = pressedSpriteName;
		}
		else
		{
			Button.normalSprite = normalSpriteName;
		}
	}

	protected override void SetText(string text)
	{
		base.SetText(text);
		int widthWithMargins = label.width + buttonSideMargin;
		int spriteWidth = Math.Max(widthWithMargins, minWidth);
		Sprite.width = spriteWidth;
		// With label width 200 and margin 80 the sprite is 280 wide, above the 180 minimum, and an
		// offset of -9 on each side makes the collider 262.
		int colliderWidth = spriteWidth + colliderSideOffset * 2;
		ButtonCollider.size = VecUtility.SetX(ButtonCollider.size, colliderWidth);
	}

	public void SetDepth(int depth)
	{
		Sprite.depth = depth;
		label.depth = depth + 1;
	}
}
