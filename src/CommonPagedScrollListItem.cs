/*
 * Fills one list row from a newline-separated record: the first line is the date, the second the
 * title and the third the body, with title and body trimmed to fixed widths.
 */
using UnityEngine;
using EZGUI;

using Solleren.TSS.Constant;

/// <summary>
/// リストアイテム描画用のコンポーネント
/// 
/// 日付、タイトル、説明文のString配列を持つ。
/// </summary>
public class CommonPagedScrollListItem : MonoBehaviour
{
	[SerializeField] private SimpleSprite background;
	[SerializeField] private SpriteText timeAndName;
	[SerializeField] private SpriteText text;

	/// <summary>
	/// アイテムのパラメータをセットする
	/// </summary>
	public void SetData(string str, int index)
	{
		// Even indices push the background to z = 4, so alternate rows differ.
		if(index % 2 == 0) background.transform.localPosition = new Vector3(0, 0, 4);

		string[] dataArray = str.Split('\n');
		timeAndName.Text = dataArray[0] + "  " + TruncateString(dataArray[1], 44);
		text.Text = TruncateString(dataArray[2], 285);
	}

	private string TruncateString(string str, int maxWidth)
	{
		// Widths are measured with the body label's font, even for the title.
		if (text.GetWidth(str) <= maxWidth) return str;

		while (text.GetWidth(str) > maxWidth)
		{
			str = str.Substring(0, str.Length - 1);
		}
		return str;
	}
}
