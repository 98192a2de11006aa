/*
 * Carries a login token, a numeric user id and an account id string, converted between JSON and
 * object form. Parse(string) makes a JsonData tree with JsonMapper.ToObject and passes it to
 * Parse(JsonData), which builds the object through Create. LoadJson follows the same route, and
 * ToString writes all three fields back as one JSON object.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// get 1758play login token response.
    /// </summary>
    public class Get1758playLoginTokenResponse : IJsonLoadable<Get1758playLoginTokenResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public Get1758playLoginTokenResponse()
        {
        }

        #endregion

        #region PROPERTIES

        public string LoginToken
        {
            get; set;
        }

        /// <summary>
        /// A plain int, so ToString always writes a value for it; 0 on a new instance.
        /// </summary>
        public int HagameUserid
        {
            get; set;
        }

        public string HagameAccountId
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            string[] list = new string[]
            {
                "\"login_token\":" + this.LoginToken.ToJson()
                , "\"hagame_userid\":" + this.HagameUserid.ToJson()
                , "\"hagame_accountId\":" + this.HagameAccountId.ToJson()
                , 

            };
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public Get1758playLoginTokenResponse LoadJson(JsonData json)
        {
            // Returns a new instance from Parse; nothing is copied into this one.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static Get1758playLoginTokenResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static Get1758playLoginTokenResponse Parse(JsonData jsonData)
        {
            return jsonData.Create<Get1758playLoginTokenResponse>(null);
        }

        #endregion
    }
}
