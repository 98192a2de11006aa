using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// charge cp Mobage native response.
    /// </summary>
    public class ChargeCpMobageNativeResponse : IJsonLoadable<ChargeCpMobageNativeResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public ChargeCpMobageNativeResponse()
        {
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// user point.
        /// </summary>
        public UserPoint UserPoint
        {
            // Written back under the key "user_point" as a nested value.
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // UserPoint is passed to ToJson without a null check, unlike the checked fields in
            // other replies.
            string[] list = new string[]
            {
                "\"user_point\":" + this.UserPoint.ToJson()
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
        public ChargeCpMobageNativeResponse LoadJson(JsonData json)
        {
            // Returns a new instance from Parse. This object is left unchanged.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static ChargeCpMobageNativeResponse Parse(string json)
        {
            // Reads the text into a JsonData tree, then hands it to the other overload.
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static ChargeCpMobageNativeResponse Parse(JsonData jsonData)
        {
            // The library's Create helper builds the object from the JsonData tree.
            return jsonData.Create<ChargeCpMobageNativeResponse>(null);
        }

        #endregion
    }
}
