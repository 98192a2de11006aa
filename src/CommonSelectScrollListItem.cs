/*
 * One option row: it stores its Option and shows the Option's Name as its label.
 */
using UnityEngine;
using EZGUI;

public class CommonSelectScrollListItem : MonoBehaviour
{
	/// <summary>
	/// スクロールから移動後の文言
	/// </summary>
	[SerializeField]
	private SpriteText text;

	private CommonSelectScrollList.Option option;

	/// <summary>
	/// 外部から、自身が保持しているOptionを取得する。
	/// また、外部から設定させる用のブロックにより設定させる。
	/// </summary>
	public CommonSelectScrollList.Option
		Option
	{
		get
		{
			return option;
		}

		set
		{
			// The label updates on every assignment, before the Option is stored.
			text.Text = value.Name;
			option = value;
		}
	}
}
