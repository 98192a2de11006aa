using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

/// <summary>
/// Shows one reward on a line: its icon, loaded asynchronously, followed by its name and count,
/// the pair laid out left, centred or right about this object.
/// </summary>
public class RewardItemView : MonoBehaviour
{
	public enum Alignment
	{
		Left,
		Center,
		Right
	}

	/// <summary>Gap between the icon and the text.</summary>
	const float IconTextGap = 4f;

	[SerializeField]
	private SimpleSprite rewardIconSprite;

	[SerializeField]
	private SpriteText rewardText;

	/// <summary>
	/// データ設定
	/// </summary>
	/// <param name="rewardItem">報酬</param>
	/// <param name="alignment">配置</param>
	/// <param name="iconSize">アイコンの幅と高さ</param>
	/// <param name="characterSize">文字の大きさ</param>
	public void SetData(RewardItem rewardItem, Alignment alignment, int iconSize, int characterSize)
	{
		this.rewardText.SetCharacterSize(characterSize);
		this.rewardText.SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
		this.rewardText.Text = rewardItem.FormattedName;
		this.rewardIconSprite.SetSize(iconSize, iconSize);
		this.LoadIcon(rewardItem);

		// The icon's centre and the text's left edge are placed so the pair's total width sits
		// as asked.
		float totalWidth = iconSize + IconTextGap + this.rewardText.TotalWidth;
		float left;
		switch (alignment)
		{
			case Alignment.Center:
				left = -totalWidth / 2f;
				break;
			case Alignment.Right:
				left = -totalWidth;
				break;
			default:
				left = 0f;
				break;
		}
		this.rewardIconSprite.transform.localPosition = new Vector3(left + iconSize / 2f, 0f, 0f);
		this.rewardText.transform.localPosition = new Vector3(left + iconSize + IconTextGap, 0f, 0f);
	}

	/// <summary>
	/// The icon comes from the present item sheet when the reward has an image id, else from the
	/// card thumbnail; with neither it stays hidden.
	/// </summary>
	private void LoadIcon(RewardItem rewardItem)
	{
		Utility.SetActive(this.rewardIconSprite.gameObject, false);
		if (rewardItem.ImageId != null)
		{
			// 30 images per sheet, on a 5-column grid.
			int result = int.Parse(rewardItem.ImageId);
			int imageRectIndex = result % 30;
			GameModel.Current.AssetLoader.GetPresentItemTexture(result / 30, tex =>
			{
				if (this == null)
				{
					return;
				}
				Utility.SetActive(this.rewardIconSprite.gameObject, true);
				this.rewardIconSprite.SetMaterial(new Material(Shader.Find("Unlit/Transparent")));
				this.rewardIconSprite.SetTexture(tex as Texture2D);
				this.rewardIconSprite.SetUVs(new Rect((imageRectIndex % 5) * 0.1953125f, (imageRectIndex / 5) * 0.15625f, 0.1953125f, 0.15625f));
			});
		}
		else if (rewardItem.CardNumber.HasValue)
		{
			CardCharacterMaster cardMaster = GameModel.Current.Master.GetCardMaster(rewardItem.CardNumber.Value);
			if (cardMaster == null)
			{
				return;
			}
			CardThumbnailIndex index = new CardThumbnailIndex(cardMaster.CharacterId);
			GameModel.Current.AssetLoader.GetCardThumbnail(index.Number, tex =>
			{
				if (this == null)
				{
					return;
				}
				Utility.SetActive(this.rewardIconSprite.gameObject, true);
				this.rewardIconSprite.SetMaterial(new Material(Shader.Find("Unlit/Transparent")));
				this.rewardIconSprite.SetTexture(tex as Texture2D);
				this.rewardIconSprite.SetUVs(new Rect(index.U, index.V, index.Width, index.Height));
			});
		}
	}
}
