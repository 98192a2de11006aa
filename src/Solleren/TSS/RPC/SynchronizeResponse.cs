/*
 * Carries the logged-in user's info returned by a synchronize request. Text goes through
 * Parse(string) into JsonData, and Parse(JsonData) builds the object with JsonExtensions.Create.
 * LoadJson forwards to Parse, and ToString writes the one property back as JSON.
 */
using System;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// Synchronizeをリクエストしたときのレスポンス
    /// </summary>
    public class SynchronizeResponse : IJsonLoadable<SynchronizeResponse> {
        public SynchronizeResponse() {}
        /// <summary>
        /// ログインユーザ情報
        /// </summary>
        public LoginUserInfo LoginUserInfo { get; set; }

        public override String ToString() {
            // LoginUserInfo is handed straight to JsonExtensions.ToJson with no null check.
            string[] objs = {
                "\"login_user_info\":" + JsonExtensions.ToJson(LoginUserInfo),
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Ignores the receiving instance; the parsed data is only in the return value.
        /// </summary>
        public SynchronizeResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static SynchronizeResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static SynchronizeResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<SynchronizeResponse>(jsonData, null); 
        }
    }
}
