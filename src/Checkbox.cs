/*
 * Extends UIButton with a checked state whose setter shows or hides checkedSprite to match each
 * assigned value.
 */
using UnityEngine;

/// <summary>
/// ボタンコンポーネントを内包しつつ、チェック表現可能なチェックボックス
/// ※ UIImageButton使用していない
/// </summary>
public class Checkbox : UIButton {
	[SerializeField] UISprite checkedSprite;
	bool _IsChecked;

	public bool IsChecked {
		get { return _IsChecked; }
		set {
			_IsChecked = value;

			Utility.SetActiveSelf(checkedSprite.gameObject, _IsChecked);
		}
	}

	/// <summary>
	/// チェックボタン表現切り替え
	/// </summary>
	public void ToggleSprite () {
		this.IsChecked = !this.IsChecked;
	}

	public void SetCheckedSpriteColor(Color color)
	{
		this.checkedSprite.color = color;
		// Flags the sprite so that NGUI redraws it with the new color.
		this.checkedSprite.MarkAsChanged();
	}
}
