using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// create transaction mobage native response.
    /// </summary>
    public class CreateTransactionMobageNativeResponse : IJsonLoadable<CreateTransactionMobageNativeResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public CreateTransactionMobageNativeResponse()
        {
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Transaction id from the reply. It is written back under the key "transaction_id".
        /// </summary>
        public string TransactionId
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // The comma after the last entry adds no element, so the output has one pair.
            string[] list = new string[]
            {
                "\"transaction_id\":" + this.TransactionId.ToJson()
                , 

            };
            // The braces wrap the joined pairs as one JSON object.
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public CreateTransactionMobageNativeResponse LoadJson(JsonData json)
        {
            // Returns a new instance from Parse. This object is left unchanged.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static CreateTransactionMobageNativeResponse Parse(string json)
        {
            // Reads the text into a JsonData tree, then hands it to the other overload.
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static CreateTransactionMobageNativeResponse Parse(JsonData jsonData)
        {
            // The library's Create helper builds the object from the JsonData tree.
            return jsonData.Create<CreateTransactionMobageNativeResponse>(null);
        }

        #endregion
    }
}
