/*
 * Wraps the world setting master list from the server and converts it between JSON and objects.
 * Parse(string) reads text into JsonData, and Parse(JsonData) builds the object with
 * JsonExtensions.Create. LoadJson forwards to Parse, and ToString writes the list back under one
 * array key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetWorldSettingMasterをリクエストしたときのレスポンス
    /// </summary>
    public class GetWorldSettingMasterResponse : IJsonLoadable<GetWorldSettingMasterResponse> {
        public GetWorldSettingMasterResponse() {}
        /// <summary>
        /// ワールド設定マスタ
        /// </summary>
        public List<WorldSettingMaster> WorldSettingMasters { get; set; }

        public override String ToString() {
            // WorldSettingMasters must be non-null here because Select on null throws. Elements
            // are serialized by ToJson and comma-joined inside brackets, and an empty list gives
            // "world_setting_masters":[].
            string[] objs = {
                "\"world_setting_masters\":["+string.Join(",", WorldSettingMasters.Select(i => JsonExtensions.ToJson(i))
	        .ToArray()) + "]",
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Ignores the receiving instance; the parsed result is only in the return value.
        /// </summary>
        public GetWorldSettingMasterResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetWorldSettingMasterResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetWorldSettingMasterResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetWorldSettingMasterResponse>(jsonData, null); 
        }
    }
}
