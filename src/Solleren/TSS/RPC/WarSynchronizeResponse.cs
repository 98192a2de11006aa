/*
 * Carries the war synchronize info returned by the server. Parse(string) converts text into
 * JsonData, and Parse(JsonData) builds the object with JsonExtensions.Create. LoadJson forwards to
 * Parse, and ToString writes the single property back as a JSON object.
 */
using System;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// WarSynchronizeをリクエストしたときのレスポンス
    /// </summary>
    public class WarSynchronizeResponse : IJsonLoadable<WarSynchronizeResponse> {
        public WarSynchronizeResponse() {}
        /// <summary>
        /// ウォーシンクロ情報
        /// </summary>
        public WarSynchronizeInfo WarSynchronizeInfo { get; set; }

        public override String ToString() {
            // WarSynchronizeInfo is passed directly to JsonExtensions.ToJson without a null check.
            string[] objs = {
                "\"war_synchronize_info\":" + JsonExtensions.ToJson(WarSynchronizeInfo),
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Does not populate the receiving instance; only the return value holds parsed data.
        /// </summary>
        public WarSynchronizeResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static WarSynchronizeResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static WarSynchronizeResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<WarSynchronizeResponse>(jsonData, null); 
        }
    }
}
