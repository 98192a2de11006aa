using System.Collections.Generic;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// Store purchase flow: InitBuy first, then CheckProducts, BuyCP, FinishBuyCP and
    /// ConsumePurchase.
    /// </summary>
    public interface IStoreController
    {
        /// <summary>
        /// Store Contact Initialize
        /// </summary>
        void InitBuy();

        /// <summary>
        /// Check  Product to Store With productIds 
        ///<param name="productIds"> Product to check </param>
        /// </summary>
        
        void CheckProducts(IEnumerable<string> productIds);

        /// <summary>
        /// Purchase the product you selected with CP.
        ///<param name="productId"> Product selected </param>
        /// </summary>
        void BuyCP(string productId);

        /// <summary>
        /// This completes the purchase.
        ///<param name="startId"> ID of the started purchase </param>
        /// <param name="signedData"> Signed data of the purchased product </param>
        /// </summary>
        void FinishBuyCP(string startId, string signedData);

        /// <summary>
        /// This completes the consumption.
        ///<param name="signedData"> Signed data of the purchased products </param>
        /// </summary>
        ///  
        void ConsumePurchase(IEnumerable<string> signedData);

        /// <summary>
        /// Call the restore process This is used when you want to restore a payment for a smartphone payment carrier
        /// </summary>
        void RestoreTransaction();
    }
}
