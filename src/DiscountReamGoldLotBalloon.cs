/*
 * Balloon for the discounted ream gold lot. Open and Close toggle its whole hierarchy. SetParams
 * fills the CP discount label, the purchase limit (the lot's DrawableLimitCount formatted into a
 * term template) and the CP price from a ReamLot.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;

public class DiscountReamGoldLotBalloon : MonoBehaviour
{
    /// <summary>
    /// リアムゴールドロット購入回数制限
    /// </summary>
    [SerializeField]
    SpriteText buyLimitCount;

    [SerializeField]
    SpriteText lotDiscountCPText;

    [SerializeField]
    SpriteText priceValue;

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    public void SetParams(ReamLot info)
    {
        lotDiscountCPText.Text = TermDefinition.Instance.DiscountGoldLotCP;
        buyLimitCount.Text = string.Format(TermDefinition.Instance.ReamGoldLotBuyLimitCount, info.DrawableLimitCount);
        priceValue.Text = info.Cost.Cp.ToString();
    }
}
