/*
 * Shows one base URL as a row of the selection popup list and tints its background: the
 * selected-item color when its text equals the current selection, white otherwise.
 */
using Solleren.TSS.Constant;
using UnityEngine;

/// <summary>
/// スクロールリストの、スクロール内の要素1つずつに適用するスクリプト
/// </summary>
public class BaseURLSelectionPopupListItem : NGUIBase {
	[SerializeField]
	private UILabel baseURL;
	[SerializeField]
	private UISprite background;

	public string BaseURL
	{
		get { return baseURL.text; }
	}

	/// <summary>
	/// 与えられた値でBaseURLを設定する
	/// </summary>
	/// <param name="baseURL">Base URL.</param>
	public void SetData(string baseURL)
	{
		this.baseURL.text = baseURL;
	}

	public void SetBackgroundColor(string currentSelectBaseURL)
	{
		background.color = BaseURL == currentSelectBaseURL ? Constants.SelectedItemBGColor : Color.white;
	}

}
