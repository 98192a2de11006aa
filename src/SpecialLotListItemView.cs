/*
 * Fills one special-lot entry in the lot list. The base SetData sets the shared category, group ID
 * and image. Then the content count is formatted, and the remaining-uses row is shown only when
 * both of its counts exist. The draw button is enabled only for CP-priced lots with stock, and a
 * click asks the controller for a single draw for this group.
 */
using Solleren.TSS.RPC;
using UniRx;
using UnityEngine;
using Solleren.TSS.Constant;
using System;

/// <summary>
/// スぺシャルくじのリストアイテムのView
/// </summary>
public class SpecialLotListItemView : BaseLotListItemView
{
    /// <summary>内容量</summary>
    [SerializeField]
    private UILabel drawingCardCount = null;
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

    public void SetData(LotController controller, SpecialLotInfo specialLotInfo)
    {
        SetData(controller, LotCategory.Special, specialLotInfo.LotGroupId, specialLotInfo.ImageUrl);
        // テキストを割り当てる
        drawingCardCount.text = string.Format(TermDefinition.Instance.DrawingCardCount, specialLotInfo.DrawingCardCount);
        // If either count is null, the row's parent is hidden and the label is cleared.
        if (specialLotInfo.DrawableLimitCount != null &&
            specialLotInfo.DrawableMaxCount != null)
        {
            Utility.SetActiveSelf(drawableLimitCount.transform.parent.gameObject, true);
            drawableLimitCount.text = string.Format(TermDefinition.Instance.DrawableLimitCount, specialLotInfo.DrawableLimitCount, specialLotInfo.DrawableMaxCount);
        }
        else
        {
            Utility.SetActiveSelf(drawableLimitCount.transform.parent.gameObject, false);
            drawableLimitCount.text = string.Empty;
        }
        // くじを引くボタンを割り当てる
        var enabled = specialLotInfo.Lot.LotPriceType == LotPriceType.Cp && specialLotInfo.Lot.IsRemain;
        // The same flag colors the button text and the price: white when the lot can be drawn,
        // gray otherwise.
        drawLotButton.Text = (enabled ? "[FFFFFF]" : "[C8C8C8]") + TermDefinition.Instance.DrawLot;
        // Each SetData call adds another click subscription, released only when this component is
        // destroyed.
        drawLotButton.Button.isEnabled = enabled;
        // ドロワー
        drawLotButton.OnClickAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(1))
            .Subscribe(
                _ => controller.OnDrawLot(specialLotInfo.LotGroupId, false))
            .AddTo(this);
        // くじを引くアイコン・値段を割り当てる
        drawLotIcon.spriteName = Constants.CpSpriteNameForNGUI;
        // The price label always pairs with the CP icon set just above.
        drawLotPrice.text = (enabled ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.LotPrice, specialLotInfo.Lot.Price);
    }
}
