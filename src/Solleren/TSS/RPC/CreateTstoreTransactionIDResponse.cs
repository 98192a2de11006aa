/*
 * Holds a single transaction id, Tid, moving it between JSON text and object form. Incoming text
 * becomes a JsonData tree via JsonMapper.ToObject, and Parse(JsonData) then creates the object
 * through Create; LoadJson forwards to the same path. ToString emits the one field as {"tid":...}.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// CreateTstoreTransactionIDResponse.
    /// </summary>
    public class CreateTstoreTransactionIDResponse : IJsonLoadable<CreateTstoreTransactionIDResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public CreateTstoreTransactionIDResponse()
        {
        }

        #endregion

        #region PROPERTIES

        public string Tid
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // The array has one entry, because the comma after it is an allowed trailing comma and
            // not a second, empty element.
            string[] list = new string[]
            {
                "\"tid\":" + this.Tid.ToJson()
                , 

            };
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public CreateTstoreTransactionIDResponse LoadJson(JsonData json)
        {
            // Returns a freshly parsed object; the current instance is left as it was.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static CreateTstoreTransactionIDResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static CreateTstoreTransactionIDResponse Parse(JsonData jsonData)
        {
            return jsonData.Create<CreateTstoreTransactionIDResponse>(null);
        }

        #endregion
    }
}
