/*
 * Wraps one OAuth token string and converts it between JSON and object form. Parse(string) makes a
 * JsonData tree with JsonMapper.ToObject and passes it to Parse(JsonData), which builds the object
 * through Create. LoadJson uses that same route, and ToString writes the field back as
 * {"oauth_token":...}.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// GetOAuthTokenMobageNativeResponse.
    /// </summary>
    public class GetOAuthTokenMobageNativeResponse : IJsonLoadable<GetOAuthTokenMobageNativeResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public GetOAuthTokenMobageNativeResponse()
        {
        }

        #endregion

        #region PROPERTIES

        public string OauthToken
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // The trailing comma is legal C# and adds no element, so exactly one pair is joined
            // and no comma appears before the closing brace.
            string[] list = new string[]
            {
                "\"oauth_token\":" + this.OauthToken.ToJson()
                , 

            };
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public GetOAuthTokenMobageNativeResponse LoadJson(JsonData json)
        {
            // Builds a fresh object from json; the token on this instance is not changed.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static GetOAuthTokenMobageNativeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static GetOAuthTokenMobageNativeResponse Parse(JsonData jsonData)
        {
            return jsonData.Create<GetOAuthTokenMobageNativeResponse>(null);
        }

        #endregion
    }
}
