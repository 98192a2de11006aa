/*
 * Fills one reward row with a text label and an optional ticket icon cut from a shared texture.
 * SetData or SetNoneData choose the label and then call SetImage, which shows or hides the icon,
 * picks its UV cell and shifts the label to make room. GetHeight lets a caller lay rows out by the
 * label's rendered height.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// The ticket rects are UV cells, each half the texture wide and a quarter tall. Types 01 to 04
/// fill the left column, stepping 0.25 in v. Types 06 and 05 sit in the right column at v 0.25 and
/// v 0.75.
/// </summary>
internal class DungeonRewardItem : MonoBehaviour
{
	#region Image Rect

	/// <summary>
	/// チケットタイプ01のRect
	/// </summary>
	private static readonly Rect ticketType01 = new Rect(0f, 0f, 0.5f, 0.25f);

	/// <summary>
	/// チケットタイプ02のRect
	/// </summary>
	private static readonly Rect ticketType02 = new Rect(0f, 0.25f, 0.5f, 0.25f);

	/// <summary>
	/// チケットタイプ03のRect
	/// </summary>
	private static readonly Rect ticketType03 = new Rect(0f, 0.5f, 0.5f, 0.25f);

	/// <summary>
	/// チケットタイプ04のRect
	/// </summary>
	private static readonly Rect ticketType04 = new Rect(0f, 0.75f, 0.5f, 0.25f);

	/// <summary>
	/// チケットタイプ05のRect
	/// </summary>
	private static readonly Rect ticketType05 = new Rect(0.5f, 0.75f, 0.5f, 0.25f);

	/// <summary>
	/// チケットタイプ06のRect
	/// </summary>
	private static readonly Rect ticketType06 = new Rect(0.5f, 0.25f, 0.5f, 0.25f);

	#endregion

	[SerializeField]
	private SpriteText text;

	[SerializeField]
	private SimpleSprite image;

	#region Public Function

	/// <summary>
	/// 自身の行見出し高さを取得します。
	/// </summary>
	/// <returns></returns>
	public float GetHeight()
	{
		// The height comes from the label's MeshRenderer world-space bounds, so it follows the
		// current text and scale rather than a fixed row size.
		return text.GetComponent<MeshRenderer>().bounds.size.y;
	}

	/// <summary>
	/// 獲得できなかった際の見栄えをセットします。
	/// </summary>
	public void SetNoneData()
	{
		text.Text = TermDefinition.Instance.Nothing;
		// A null rect leaves the icon's previous UVs in place, which does not matter here because
		// the icon is hidden.
		SetImage(false,null);
	}

  /// <summary>
  /// リワードデータをもとに見た目をセットします。
  /// </summary>
  /// <param name="item"></param>
  public void SetData(RewardItem item)
  {
    text.Text = item.GetRewardTypesDescription();

    // Only reward types 7, 8, 9, 12, 14 and 27 show an icon, each with its own ticket cell. Every
    // other value, listed or not, hides the icon. The label is set before the switch in every
    // case.
    switch(item.RewardType)
    {
    case 1:
      SetImage(false, null);
      break;

    case 2:
      SetImage(false, null);
      break;

    case 3:
      SetImage(false, null);
      break;

    case 4:
      SetImage(false, null);
      break;

		case 5:
			SetImage(false, null);
			break;

		case 6:
			SetImage(false, null);
			break;

		case 7:
			// ＥＰ回復
			SetImage(true, ticketType03);
			break;

		case 8:
			// 再出撃権回復
			SetImage(true, ticketType02);
			break;

		case 9:
			// 再出撃権回復２
			SetImage(true, ticketType01);
			break;

		case 12:
			// 再出撃権回復（イベント）
			SetImage(true, ticketType04);
			break;

		case 14:
			// ハード攻略専用、再出撃権回復
			SetImage(true, ticketType05);
			break;

		case 27:
			// 掃滅戦、再出撃権
			SetImage(true, ticketType06);
			break;

		case 13:
			SetImage(false, null);
			break;

    case 10:
      SetImage(false, null);
      break;

    case 16:
      SetImage(false, null);
      break;

    default:
      // よくわからない文言
      SetImage(false, null);
      break;
    }
	}

	/// <summary>
	/// 画像の状態をセットします
	/// </summary>
	/// <param name="showImage">イメージ表示するか否か</param>
	/// <param name="rect">画像のUV</param>
	private void SetImage(bool showImage, Rect? rect)
	{
		image.Hide(!showImage);

		// UVs change only when a rect is given, so hiding the icon keeps the last cell it used.
		if(rect != null)
		{
			image.SetUVs(rect.Value);
		}

		var p = text.transform.localPosition;
		// With the icon shown, the label moves 23 units right to clear it. With the icon hidden,
		// the label returns to x 0, so rows stay aligned whichever path set them last.
		p.x = showImage ? 23f : 0f;
		text.transform.localPosition = p;
	}

	#endregion
}
