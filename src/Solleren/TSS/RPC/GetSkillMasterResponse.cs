/*
 * Wraps the skill master list sent by the server. Parse(string) reads text into JsonData, and
 * Parse(JsonData) builds the object through JsonExtensions.Create. LoadJson forwards to Parse, and
 * ToString writes the list back under one key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetSkillMasterをリクエストしたときのレスポンス
    /// </summary>
    public class GetSkillMasterResponse : IJsonLoadable<GetSkillMasterResponse> {
        public GetSkillMasterResponse() {}
        /// <summary>
        /// スキルマスタデータ
        /// </summary>
        public List<SkillMaster> SkillMst { get; set; }

        public override String ToString() {
            // SkillMst must be non-null because Select on a null list throws. Each skill is
            // serialized by ToJson and joined with commas, and an empty list gives "skill_mst":[].
            string[] objs = {
                "\"skill_mst\":["+string.Join(",", SkillMst.Select(i => JsonExtensions.ToJson(i))
	        .ToArray()) + "]",
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Reads nothing from the receiving instance; use the returned object.
        /// </summary>
        public GetSkillMasterResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetSkillMasterResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetSkillMasterResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetSkillMasterResponse>(jsonData, null); 
        }
    }
}
