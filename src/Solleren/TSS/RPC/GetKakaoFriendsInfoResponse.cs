/*
 * Carries a list of KakaoFriendInfo entries and converts it between JSON and object form.
 * Parse(string) builds a JsonData tree with JsonMapper.ToObject, then Parse(JsonData) creates the
 * object via Create, and LoadJson reuses that path. ToString writes the list back out, guarding
 * against null.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// GetKakaoFriendsInfoResponse.
    /// </summary>
    public class GetKakaoFriendsInfoResponse : IJsonLoadable<GetKakaoFriendsInfoResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public GetKakaoFriendsInfoResponse()
        {
        }

        #endregion

        #region PROPERTIES

        public List<KakaoFriendInfo> FriendsInfoList
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // A null FriendsInfoList is written as the literal null. Otherwise each entry's ToJson
            // text is joined with commas inside brackets, so two friends give [f1,f2] and an empty
            // list gives [].
            string[] list = new string[]
            {
                "\"friends_info_list\":" + ((object)this.FriendsInfoList == null ? "null" : "[" + string.Join(",", (from i in this.FriendsInfoList select i.ToJson()).ToArray()) + "]")
                , 

            };
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public GetKakaoFriendsInfoResponse LoadJson(JsonData json)
        {
            // Returns the result of Parse; this instance is not filled in.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static GetKakaoFriendsInfoResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static GetKakaoFriendsInfoResponse Parse(JsonData jsonData)
        {
            return jsonData.Create<GetKakaoFriendsInfoResponse>(null);
        }

        #endregion
    }
}
