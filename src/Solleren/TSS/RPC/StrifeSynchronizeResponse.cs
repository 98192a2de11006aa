/*
 * Carries the war synchronize info returned for a strife synchronize request. Parse(string) reads
 * text into JsonData, and Parse(JsonData) builds the object via JsonExtensions.Create. LoadJson
 * forwards to Parse, and ToString writes the single property back as a JSON object.
 */
using System;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// StrifeSynchronizeをリクエストしたときのレスポンス
    /// </summary>
    public class StrifeSynchronizeResponse : IJsonLoadable<StrifeSynchronizeResponse> {
        public StrifeSynchronizeResponse() {}
        /// <summary>
        /// ウォーシンクロ情報
        /// </summary>
        public WarSynchronizeInfo WarSynchronizeInfo { get; set; }

        public override String ToString() {
            // The value is not null-checked; it is passed straight to JsonExtensions.ToJson under
            // the key war_synchronize_info.
            string[] objs = {
                "\"war_synchronize_info\":" + JsonExtensions.ToJson(WarSynchronizeInfo),
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Does not fill the instance it is called on; use the returned object.
        /// </summary>
        public StrifeSynchronizeResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static StrifeSynchronizeResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static StrifeSynchronizeResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<StrifeSynchronizeResponse>(jsonData, null); 
        }
    }
}
