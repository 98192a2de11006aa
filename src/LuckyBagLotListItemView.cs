/*
 * Fills one lucky-bag entry in the lot list. The base SetData sets the shared category, group ID
 * and image. Then the content count and exchange limit are formatted into their labels, and the
 * remaining-uses row is shown only when both of its counts exist. Finally, the draw button and
 * price are set up. The button is enabled only for lots priced in CP that still have stock, and a
 * click asks the controller for a single draw for this group.
 */
using Solleren.TSS.RPC;
using System;
using UniRx;
using UnityEngine;
using Solleren.TSS.Constant;

/// <summary>
/// 福袋くじのリストアイテムのView
/// </summary>
public class LuckyBagLotListItemView : BaseLotListItemView
{
    /// <summary>内容量</summary>
    [SerializeField]
    private UILabel drawingCardCount = null;
    /// <summary>交換上限</summary>
    [SerializeField]
    private UILabel drawableWoldLimitCount = null;
    /// <summary>ご利用可能数</summary>
    [SerializeField]
    private UILabel drawableLimitCount = null;
    /// <summary>くじを引くボタン</summary>
    [SerializeField]
    private NGUIButton drawLotButton = null;
    /// <summary>くじを引くアイコン</summary>
    [SerializeField]
    private UISprite drawLotIcon = null;
    /// <summary>くじを引くバリュー</summary>
    [SerializeField]
    private UILabel drawLotPrice = null;

    public void SetData(LotController controller, LuckyBagLotInfo luckyBagLotInfo)
    {
        SetData(controller, LotCategory.LuckyBag, luckyBagLotInfo.LotGroupId, luckyBagLotInfo.ImageUrl);
        // テキストを割り当てる
        drawingCardCount.text = string.Format(TermDefinition.Instance.DrawingCardCount, luckyBagLotInfo.DrawingCardCount);
        drawableWoldLimitCount.text = string.Format(TermDefinition.Instance.DrawableWoldLimitCount, luckyBagLotInfo.DrawableWoldLimitCount);
        // If either count is null, the row's parent is hidden and the label is cleared, so no
        // half-filled text remains.
        if (luckyBagLotInfo.DrawableLimitCount != null &&
            luckyBagLotInfo.DrawableMaxCount != null)
        {
            Utility.SetActiveSelf(drawableLimitCount.transform.parent.gameObject, true);
            drawableLimitCount.text = string.Format(TermDefinition.Instance.DrawableLimitCount, luckyBagLotInfo.DrawableLimitCount, luckyBagLotInfo.DrawableMaxCount);
        }
        else
        {
            Utility.SetActiveSelf(drawableLimitCount.transform.parent.gameObject, false);
            drawableLimitCount.text = string.Empty;
        }
        // くじを引くボタンを割り当てる
        var enabled = luckyBagLotInfo.Lot.LotPriceType == LotPriceType.Cp && luckyBagLotInfo.Lot.IsRemain;
        // One flag picks the color tag for both the button text and the price: white when the lot
        // can be drawn, gray otherwise.
        drawLotButton.Text = (enabled ? "[FFFFFF]" : "[C8C8C8]") + TermDefinition.Instance.DrawLot;
        // Each SetData call adds another click subscription, released only when this component is
        // destroyed. Reusing the item for another lot would make one click request a draw for
        // every lot set on it.
        drawLotButton.Button.isEnabled = enabled;
        // ドロワー
        drawLotButton.OnClickAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(1))
            .Subscribe(
                _ => controller.OnDrawLot(luckyBagLotInfo.LotGroupId, false))
            .AddTo(this);
        // くじを引くアイコン・値段を割り当てる
        drawLotIcon.spriteName = Constants.CpSpriteNameForNGUI;
        // The icon is always the CP sprite, matching the CP-only enable rule.
        drawLotPrice.text = (enabled ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.LotPrice, luckyBagLotInfo.Lot.Price);
    }
}
