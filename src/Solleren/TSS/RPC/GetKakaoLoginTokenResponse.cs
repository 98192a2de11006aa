using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// get kakao login token response.
    /// </summary>
    public class GetKakaoLoginTokenResponse : IJsonLoadable<GetKakaoLoginTokenResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public GetKakaoLoginTokenResponse()
        {
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Login token from the reply. It is written back under the key "login_token".
        /// </summary>
        public string LoginToken
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // The comma after the last entry adds no element to the array, so the joined output
            // has no trailing comma.
            string[] list = new string[]
            {
                "\"login_token\":" + this.LoginToken.ToJson()
                , 

            };
            // The braces turn the joined "key":value pairs into one JSON object.
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public GetKakaoLoginTokenResponse LoadJson(JsonData json)
        {
            // Returns a new instance built by Parse. This object is left unchanged.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static GetKakaoLoginTokenResponse Parse(string json)
        {
            // Reads the text into a JsonData tree first, so both overloads build the object the
            // same way.
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static GetKakaoLoginTokenResponse Parse(JsonData jsonData)
        {
            // The object is built by the library's Create helper from the JsonData tree.
            return jsonData.Create<GetKakaoLoginTokenResponse>(null);
        }

        #endregion
    }
}
