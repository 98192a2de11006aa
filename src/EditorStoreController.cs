using System.Collections.Generic;
using Solleren.TSS.Models;

/// <summary>
/// <see cref="UnityEditor"/>向けのストアコントローラ
/// </summary>
public class EditorStoreController : IStoreController
{
    /// <summary>
    /// 課金機能初期化
    /// <para>アプリ起動時に呼ぶと死ぬので呼んではいけない</para>
    /// <para>InitBuy → CheckProducts と呼んでくだされ</para>
    /// </summary>
    public void InitBuy()
    {
    }

    /// <summary>
    /// 商品情報問い合わせ
    /// </summary>
    /// <param name="productIds">Google課金商品リスト(Contents)に表示するPID(ポイントID)</param>
    public void CheckProducts(IEnumerable<string> productIds)
    {
    }

    /// <summary>
    /// 課金依頼を行う
    /// </summary>
    public void BuyCP(string productId)
    {
    }

    /// <summary>
    /// 購入したレシートデータをサーバに検証依頼する
    /// サーバの返却値が正常であればconsumePurchaseが呼ばれる
    /// <para>処理時間を延長したいときは<see cref="GameModel.IncrementalWaitTime"/>を使う</para>
    /// </summary>
    public void FinishBuyCP(string startId, string signedData)
    {
    }

    /// <summary>
    /// チャージ完了を通知する
    /// </summary>
    public void ConsumePurchase(IEnumerable<string> signedData)
    {
    }

    /// <summary>
    /// 未成約の商品がないかチェック
    /// </summary>
    public void RestoreTransaction()
    {
    }
}
