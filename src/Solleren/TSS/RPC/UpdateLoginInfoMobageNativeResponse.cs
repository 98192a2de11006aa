using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// update login info mobage native response.
    /// </summary>
    public class UpdateLoginInfoMobageNativeResponse : IJsonLoadable<UpdateLoginInfoMobageNativeResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public UpdateLoginInfoMobageNativeResponse()
        {
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Replacement login token. It is written back under the key "new_login_token".
        /// </summary>
        public string NewLoginToken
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
                "\"new_login_token\":" + this.NewLoginToken.ToJson()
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
        public UpdateLoginInfoMobageNativeResponse LoadJson(JsonData json)
        {
            // Returns a new instance from Parse. This object is left unchanged.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static UpdateLoginInfoMobageNativeResponse Parse(string json)
        {
            // Reads the text into a JsonData tree, then hands it to the other overload.
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static UpdateLoginInfoMobageNativeResponse Parse(JsonData jsonData)
        {
            // The library's Create helper builds the object from the JsonData tree.
            return jsonData.Create<UpdateLoginInfoMobageNativeResponse>(null);
        }

        #endregion
    }
}
