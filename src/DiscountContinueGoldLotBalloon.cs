/*
 * Shows or hides a discount balloon together with its children, and fills its three labels. The
 * labels get a fixed caption, the purchase limit inserted into a format string, and the price,
 * which is passed in already as text.
 */
using UnityEngine;

/// <summary>
/// ディスカウントテキストコンテナ
/// </summary>
public class DiscountContinueGoldLotBalloon : MonoBehaviour
{
    [SerializeField]
    private UILabel buyLimitCount = null;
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
        // SetParams only writes text and does not open the balloon, so the labels can be filled
        // while the balloon is hidden.
        this.lotDiscountCPText.text = TermDefinition.Instance.DiscountGoldLotCP;
        this.buyLimitCount.text = string.Format(TermDefinition.Instance.ReamGoldLotBuyLimitCount, limitCount);
        this.priceValue.text = price;
    }
}
