/*
 * Wraps the card assist ability master list sent back by the server and converts it between JSON
 * and objects. Text enters through Parse(string), becomes JsonData, and Parse(JsonData) builds the
 * object with JsonExtensions.Create. LoadJson forwards to Parse, and ToString emits the list as a
 * JSON array under one key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetCardAssistAbilityMasterをリクエストしたときのレスポンス
    /// </summary>
    public class GetCardAssistAbilityMasterResponse : IJsonLoadable<GetCardAssistAbilityMasterResponse> {
        public GetCardAssistAbilityMasterResponse() {}
        /// <summary>
        /// カードアビリティサポートマスタ
        /// </summary>
        public List<CardAssistAbilityMaster> CardAssistAbilityMst { get; set; }

        public override String ToString() {
            // Requires CardAssistAbilityMst to be non-null, since Select on a null list throws.
            // Each element is serialized by ToJson and joined by commas, so three masters give
            // [a,b,c] and none give [].
            string[] objs = {
                "\"card_assist_ability_mst\":["+string.Join(",", CardAssistAbilityMst.Select(i => JsonExtensions.ToJson(i))
	        .ToArray()) + "]",
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Reads nothing from the receiving instance; the result is only in the return value.
        /// </summary>
        public GetCardAssistAbilityMasterResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetCardAssistAbilityMasterResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetCardAssistAbilityMasterResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetCardAssistAbilityMasterResponse>(jsonData, null); 
        }
    }
}
