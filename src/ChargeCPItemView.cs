/*
 * Shows one CP product. SetData parses the price, writes the CP amount and price text, and sizes
 * and positions the bonus balloon through ChargeCPItemBalloonView when a bonus message exists.
 * CreateButton must run first, because SetData and UpdateEnableState both use purchaseButton. The
 * button is enabled only for a parsed price that stays within the age-based purchase limit.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;

public class ChargeCPItemView : MonoBehaviour
{
    [SerializeField]
    SpriteText chargePoint;
    
    /// @user ボーナスCP表示用ゲームオブジェクト
    [SerializeField]
    GameObject bonus;

    [SerializeField]
    UISlicedSprite bonusSprite;

    /// @user 購入ボタンのプレハブ
    [SerializeField]
    GameObject purchaseButtonPrefab;

    [SerializeField]
    GameObject balloonTip;

    private double? price;
    private CommonUIButton purchaseButton;
    private ChargeCPItemBalloonView balloonView;

    /// <summary>
    /// Null until CreateButton has run.
    /// </summary>
    public UIButton Button
    {
        get { return purchaseButton; }
    }

    /// <summary>
    /// 画面の表示項目に対する商品情報
    /// </summary>
    /// <param name="data">サーバから取得した商品情報</param>
    public void SetData(CpProductMaster data)
    {
        // The balloon helper is looked up on the same GameObject before the bonus branch uses it.
        balloonView = GetComponent<ChargeCPItemBalloonView>();
        
        UpdatePrice(data.Price);
        
        // チャージCP量の表示
        chargePoint.Text = "[#FFBE00]" + data.Cp + TermDefinition.Instance.CP;

        // ボーナスに数字が入っている場合のみ表示を行う
        if (string.IsNullOrEmpty(data.BonusPointMessage) == false)
        {
            Utility.SetActiveRecursively(bonus, true);
            SpriteText bonusLabel = bonus.GetComponentInChildren<SpriteText>();
            bonusLabel.Text = "[#24162A]" + data.BonusPointMessage;
            bonusSprite.width = balloonView.GetBonusBalloonWidth(bonusLabel);
            Vector3 bonusPos = bonus.transform.localPosition;
            bonus.transform.localPosition = balloonView.GetBonusLocalPosition(bonusPos, bonusSprite.width);
        }
        else
        {
            Utility.SetActiveRecursively(bonus, false);
        }

        string priceText = GetPriceText();
        purchaseButton.Text = TermDefinition.Instance.MoneySymbol + priceText;
    }

    private void UpdatePrice(string priceText)
    {
        double priceValue;
        // For example, "1200" gives 1200. Text that does not parse leaves price null, which
        // disables the button and shows only the money symbol.
        if (double.TryParse(priceText, out priceValue))
        {
            this.price = priceValue;
        }
        else
        {
            this.price = null;
        }
    }

    /// <summary>
    /// 購入できるかどうかを更新する
    /// </summary>
    public void UpdateEnableState(double totalPurchaseAmount, int age)
    {
        this.purchaseButton.controlIsEnabled = this.price.HasValue && CanBuyCP(totalPurchaseAmount, age, this.price.Value);
    }

    /// <summary>
    /// 価格を文字列で返す
    /// </summary>
    private string GetPriceText()
    {
        if (this.price.HasValue)
        {
            return this.price.Value.ToString();
        }
        return string.Empty;
    }

    /// <summary>
    /// 購入できるかどうかの判定を行う
    /// </summary>
    private bool CanBuyCP(double totalPurchaseAmount, int age, double purchasePrice) 
    {
        // An empty or unparsable limit for the age means no cap, and the check returns true.
        // Otherwise total plus price must stay within the limit: limit 5000, total 4000 and price
        // 1200 give 5200, so the button is disabled.
        string cpPurchaseLimit = Solleren.TSS.Models.GameModel.Current.CpCharger.GetCPPurchaseLimit(age);
        if (string.IsNullOrEmpty(cpPurchaseLimit))
        {
            return true;
        }
        double limitHigh;
        if (!double.TryParse(cpPurchaseLimit, out limitHigh))
        {
            return true;
        }
        return limitHigh >= totalPurchaseAmount + purchasePrice;
    }

    /// <summary>
    /// 購入ボタンの生成
    /// </summary>
    public void CreateButton()
    {
        GameObject instantiatedButton = Instantiate(purchaseButtonPrefab);
        // The button is parented to this item, so its fixed local position is relative to the
        // item.
        instantiatedButton.transform.parent = this.transform;
        instantiatedButton.transform.localPosition = new Vector3(0, -10, -1);
        purchaseButton = instantiatedButton.GetComponent<CommonUIButton>();
        purchaseButton.SetSize(82, 42);
    }
}
