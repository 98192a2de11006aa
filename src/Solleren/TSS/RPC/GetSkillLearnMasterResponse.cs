/*
 * Wraps the skill learn master list returned by the server. Parse(string) converts text into
 * JsonData, and Parse(JsonData) builds the object via JsonExtensions.Create. LoadJson forwards to
 * Parse, and ToString serializes the list back as a single-key JSON object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetSkillLearnMasterをリクエストしたときのレスポンス
    /// </summary>
    public class GetSkillLearnMasterResponse : IJsonLoadable<GetSkillLearnMasterResponse> {
        public GetSkillLearnMasterResponse() {}
        /// <summary>
        /// スキル習得マスタ
        /// </summary>
        public List<SkillLearnMaster> SkillLearnMst { get; set; }

        public override String ToString() {
            // SkillLearnMst has no null check, so it must be set before ToString, because Select
            // on null throws. Two entries give [a,b] and none give [].
            string[] objs = {
                "\"skill_learn_mst\":["+string.Join(",", SkillLearnMst.Select(i => JsonExtensions.ToJson(i))
	        .ToArray()) + "]",
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// The instance it is called on stays unchanged; only the return value carries parsed data.
        /// </summary>
        public GetSkillLearnMasterResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetSkillLearnMasterResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetSkillLearnMasterResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetSkillLearnMasterResponse>(jsonData, null); 
        }
    }
}
