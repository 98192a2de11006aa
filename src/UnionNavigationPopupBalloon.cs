using EZGUI;
using UnityEngine;

/// <summary>
/// ユニオンシーン_ナビゲーション吹き出し
/// Balloon that tells where to drag a card, shown over a deck slot, optionally with the button
/// that sets the recommended materials.
/// </summary>
public class UnionNavigationPopupBalloon : MonoBehaviour
{
	/// <summary>吹き出しの位置（デッキ位置からのずれ）</summary>
	[SerializeField]
	private Vector3 offset = new Vector3(0, 50, -5);

	[SerializeField]
	private SpriteText balloonText = null;

	/// <summary>おすすめ素材ボタン</summary>
	public UIButton recommendedMaterialsButton;

	/// <summary>
	/// 表示
	/// </summary>
	/// <param name="text">案内文</param>
	/// <param name="deckPos">指すデッキ位置</param>
	/// <param name="showsRecommendedMaterialsButton">おすすめ素材ボタンを出すか</param>
	public void Show(string text, Vector3 deckPos, bool showsRecommendedMaterialsButton)
	{
		Utility.SetActiveSelf(base.gameObject, true);
		this.balloonText.Text = "[#24162A]" + text;
		base.transform.localPosition = deckPos + this.offset;
		Utility.SetActiveSelf(this.recommendedMaterialsButton.gameObject, showsRecommendedMaterialsButton);
	}

	/// <summary>
	/// 非表示
	/// </summary>
	public void Hide()
	{
		Utility.SetActiveSelf(base.gameObject, false);
	}
}
