using System;
using EZGUI;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// One row of the present box: the present's icon, name and count, why and when it was given, its
/// receive limit, and a button that receives this one present.
/// </summary>
public class PresentBoxListItem : MonoBehaviour
{
	/// <summary>Icon width; the present sheet's icons are 80% as high.</summary>
	private const int IconWidth = 80;

	[SerializeField]
	private AssetBundlePresentIconSprite presentIcon;

	[SerializeField]
	private SpriteText presentName;

	[SerializeField]
	private SpriteText distributeReason;

	[SerializeField]
	private SpriteText distributeDate;

	[SerializeField]
	private SpriteText receiveLimitText;

	[SerializeField]
	private UIButton receiveButton;

	private PresentItem item;

	private Action<PresentItem> onReceive;

	/// <summary>
	/// データ設定
	/// </summary>
	/// <param name="item">プレゼント</param>
	/// <param name="onReceive">受け取りボタン</param>
	public void SetData(PresentItem item, Action<PresentItem> onReceive)
	{
		this.item = item;
		this.onReceive = onReceive;

		this.presentName.Text = item.DistributeCount.HasValue
			? item.PresentName + " x" + item.DistributeCount.Value
			: item.PresentName;
		this.distributeReason.Text = item.DistributeReason ?? string.Empty;
		this.distributeDate.Text = item.DistributeDate ?? string.Empty;
		this.receiveLimitText.Text = item.ReceiveLimitText ?? string.Empty;
		this.receiveButton.Text = TermDefinition.Instance.Receive;
		this.receiveButton.SetInputDelegate(this.OnReceiveButton);

		// A card shows its character, anything else its picture on the present sheet.
		if (item.CardNumber.HasValue)
		{
			this.presentIcon.LoadCharacterThumbnail(item.CardNumber.Value);
		}
		else if (item.ImageId != null)
		{
			this.presentIcon.LoadPresentIconImage(int.Parse(item.ImageId), IconWidth);
		}
	}

	private void OnReceiveButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.onReceive != null)
		{
			this.onReceive(this.item);
		}
	}
}
