using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// UserLoginGameOAuthDena response.
    /// </summary>
    public class UserLoginGameOAuthDenaResponse : IJsonLoadable<UserLoginGameOAuthDenaResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public UserLoginGameOAuthDenaResponse()
        {
        }

        #endregion

        #region PROPERTIES
        /// <summary>
        /// login token.
        /// </summary>
        public string LoginToken
        {
            // Written back under the key "login_token".
            get; set;
        }
        /// <summary>
        /// agreement flg.
        /// </summary>
        public bool AgreementFlg
        {
            // Written back under the key "agreement_flg". It is a plain bool, so it always writes
            // true or false.
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // The comma after the last entry adds no element, so the joined output has exactly two
            // pairs.
            string[] list = new string[]
            {
                "\"login_token\":" + this.LoginToken.ToJson()
                , "\"agreement_flg\":" + this.AgreementFlg.ToJson()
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
        public UserLoginGameOAuthDenaResponse LoadJson(JsonData json)
        {
            // Returns a new instance from Parse rather than filling this one.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static UserLoginGameOAuthDenaResponse Parse(string json)
        {
            // Reads the text into a JsonData tree, then builds the object from that tree.
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static UserLoginGameOAuthDenaResponse Parse(JsonData jsonData)
        {
            // The library's Create helper builds the object from the JsonData tree.
            return jsonData.Create<UserLoginGameOAuthDenaResponse>(null);
        }

        #endregion
    }
}
