/*
 * Maps the store controller interface onto Android billing calls in the current activity.
 * Initialization, product checks and FinishBuyCP do nothing on this platform.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Solleren.TSS.Models;
using LitJson.Solleren;

internal class AndroidStoreController : AndroidControllerBase, IStoreController
{
    #region PublicMethods

    public void InitBuy()
    {
        // do nothing
    }

    public void CheckProducts(IEnumerable<string> productIds)
    {
        // do nothing
    }

    public void FinishBuyCP(string startId, string signedData)
    {
        // do nothing
    }

    public void BuyCP(string productId)
    {
        // Product ids are lowercased before the billing request, so "Gem_A" is requested as
        // "gem_a".
        this.pluginCallMethod("requestBilling", productId.ToLower());
    }

    /// <summary>
    /// Serializes the signed data as one JSON string array, for example ["a","b"], or "[]" when the
    /// input is empty, and passes it as a single argument.
    /// </summary>
    public void ConsumePurchase(IEnumerable<string> signedData)
    {
        var value = new StringBuilder();
        var writer = new JsonWriter(value);
        writer.WriteArrayStart();
        foreach (string data in signedData)
        {
            writer.Write(data);
        }
        writer.WriteArrayEnd();
        this.pluginCallMethod("consumePurchase", value.ToString());
    }

    public void RestoreTransaction()
    {
        this.pluginCallMethod("checkUnconsumedPurchases");
    }

    #endregion
}
