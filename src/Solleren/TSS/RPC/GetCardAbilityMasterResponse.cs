/*
 * Wraps the card ability master list returned by the server. Parse(string) converts text to
 * JsonData, and Parse(JsonData) hands it to JsonExtensions.Create to build the object. LoadJson
 * forwards to Parse, and ToString writes the list back as a JSON object with one array-valued key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetCardAbilityMasterをリクエストしたときのレスポンス
    /// </summary>
    public class GetCardAbilityMasterResponse : IJsonLoadable<GetCardAbilityMasterResponse> {
        public GetCardAbilityMasterResponse() {}
        /// <summary>
        /// カードアビリティマスタ
        /// </summary>
        public List<CardAbilityMaster> CardAbilityMst { get; set; }

        public override String ToString() {
            // CardAbilityMst has no null check, so it must be set before ToString, because Select
            // on null throws. An empty list serializes as "card_ability_mst":[].
            string[] objs = {
                "\"card_ability_mst\":["+string.Join(",", CardAbilityMst.Select(i => JsonExtensions.ToJson(i))
	        .ToArray()) + "]",
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// The receiving instance is not used; only the returned object holds parsed data.
        /// </summary>
        public GetCardAbilityMasterResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetCardAbilityMasterResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetCardAbilityMasterResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetCardAbilityMasterResponse>(jsonData, null); 
        }
    }
}
