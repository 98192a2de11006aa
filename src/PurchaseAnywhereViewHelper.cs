using Solleren.TSS.Models;

/// <summary>
/// Holds one product price and checks it against the age-based spending limit.
/// </summary>
public class PurchaseAnywhereViewHelper
{
	/// <summary>
	/// 価格情報
	/// </summary>
    private double? price;
	
	/// <summary>
	/// CPチャージが可能か判定する
	/// </summary>
	/// <returns>チャージ購入が可能な場合はtrue、無理な場合はfalse</returns>
	/// <param name="totalPurchaseAmount">累計購入金額</param>
	/// <param name="age">年齢</param>
	/// <param name="purchasePrice">チャージ購入金額</param>
    public bool CanBuyCP(double totalPurchaseAmount, int age, double purchasePrice)
    {
        // A missing limit or one that will not parse allows the purchase, so only a numeric limit
        // restricts buying.
        string limit = GameModel.Current.CpCharger.GetCPPurchaseLimit(age);
        if (string.IsNullOrEmpty(limit))
        {
            return true;
        }

        double limitAmount;
        if (!double.TryParse(limit, out limitAmount))
        {
            return true;
        }

        // The limit is inclusive: limit 5000, spent 4000, price 1000 gives 5000 >= 5000, so buying
        // is allowed.
        return limitAmount >= totalPurchaseAmount + purchasePrice;
    }

	/// <summary>
	/// CPチャージ価格を文字列として取得
	/// 
	/// 未設定時は空文字列を返到す
	/// </summary>
	/// <returns>The price text.</returns>
	public string GetPriceText()
	{
		//金額の設定を確認
		if ( this.price.HasValue )
		{
			//金額が設定されていたらそのまま返す
			return this.price.Value.ToString();
		}

		//金額が設定されていなかったら空文字を返す
		return string.Empty;
	}

	/// <summary>
	/// 購入可能かチェックする。
	/// </summary>
	/// <returns><c>true</c>, if avaliable for purchase was checkeded, <c>false</c> otherwise.</returns>
	/// <param name="totalPurchaseAmount">Total purchase amount.</param>
	/// <param name="age">Age.</param>
	public bool CheckAvaliableForPurchase(double totalPurchaseAmount, int age)
	{
		//金額情報のチェック
		if ( !this.price.HasValue )
		{
			//金額情報が設定されていない場合は購入不可
			return false;
		}

		//CP購入可能かチェック
		return this.CanBuyCP( totalPurchaseAmount, age, this.price.Value );
	}
	
	/// <summary>
	/// 値段を更新
	/// </summary>
	/// <param name="priceText">Price text.</param>
    public void UpdatePrice(string priceText)
    {
		// Text that does not parse clears the price, which makes CheckAvaliableForPurchase return
		// false.
		double priceTemp;
		
		//値段テキストをチェック
		if ( double.TryParse( priceText, out priceTemp ) )
		{
			//値段テキストから正常に数値取得できる場合はそのまま値を更新
			this.price = priceTemp;
		}
		else
		{
			//正常に値が取得できない場合を設定を初期値に戻す
			this.price = null;
		}
    }
}
