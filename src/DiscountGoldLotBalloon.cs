/*
 * Shows or hides a discount balloon together with its children, and fills four labels. Two fixed
 * captions come from TermDefinition, the purchase limit goes through a format string, and the
 * price is passed in already as text.
 */
using UnityEngine;

/// <summary>
/// ディスカウントテキストコンテナ
/// </summary>
public class DiscountGoldLotBalloon : MonoBehaviour
{
    [SerializeField]
    private UILabel buyLimitCount = null;
    [SerializeField]
    private UILabel lotDiscountLimitText = null;
    [SerializeField]
    private UILabel lotDiscountCPText = null;
    [SerializeField]
    private UILabel priceValue = null;

    /// <summary>
    /// 開く
    /// </summary>
    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    /// <summary>
    /// 閉じる
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    /// <summary>
    /// パラメータを設定する
    /// </summary>
    /// <param name="limitCount"></param>
    /// <param name="price"></param>
    public void SetParams(int limitCount, string price)
    {
        // The limit caption is fixed text; the numeric limit goes only into buyLimitCount.
        this.lotDiscountLimitText.text = TermDefinition.Instance.DiscountGoldLotLimit;
        this.lotDiscountCPText.text = TermDefinition.Instance.DiscountGoldLotCP;
        this.buyLimitCount.text = string.Format(TermDefinition.Instance.ReamGoldLotBuyLimitCount, limitCount);
        this.priceValue.text = price;
    }
}
