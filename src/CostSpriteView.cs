/*
 * Sets a cost icon's sprite from the lot price type and an optional ticket lot type, then sizes
 * its UIRect to a square whose side is the larger atlas dimension; a 40x30 sprite gets a 40x40
 * rect.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;

/// <summary>
/// 費用の表示スプライトビュー
/// </summary>
public class CostSpriteView : NGUIBase
{
    [UnityEngine.SerializeField]
    UISprite    sprite;


    /// <summary>
    /// 初期化
    /// </summary>
	public void InitializeUI(LotPriceType lotPriceType, TicketLotType? ticketLotType = null)
    {
		sprite.spriteName = Constants.GetLotPriceSpriteNameForNGUI(lotPriceType, ticketLotType);

		var atlasSprite = sprite.GetAtlasSprite();
		var uiRect = sprite.GetComponent<UIRect>();

		//表示アイテムはアスペクト比固定
		if (atlasSprite.width != atlasSprite.height)
		{
			if (atlasSprite.width > atlasSprite.height)
				uiRect.SetRect(0, 0, atlasSprite.width, atlasSprite.width);
			else
				uiRect.SetRect(0, 0, atlasSprite.height, atlasSprite.height);
		}
		else
			uiRect.SetRect(0, 0, atlasSprite.width, atlasSprite.height);

		//位置を再セット(改良)
		uiRect.transform.localPosition = uiRect.transform.localPosition;
    }
}
