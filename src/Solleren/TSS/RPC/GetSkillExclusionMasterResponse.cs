/*
 * Wraps the skill exclusion master list from the server and moves it between JSON and objects.
 * Parse(string) reads text into JsonData, and Parse(JsonData) builds the object with
 * JsonExtensions.Create. LoadJson forwards to Parse, and ToString writes the list under one array
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetSkillExclusionMasterをリクエストしたときのレスポンス
    /// </summary>
    public class GetSkillExclusionMasterResponse : IJsonLoadable<GetSkillExclusionMasterResponse> {
        public GetSkillExclusionMasterResponse() {}
        /// <summary>
        /// スキル併用制限マスタ
        /// </summary>
        public List<SkillExclusionMaster> SkillExclusionMst { get; set; }

        public override String ToString() {
            // SkillExclusionMst must be non-null, since Select on null throws. Elements pass
            // through ToJson and are comma-joined, so an empty list gives
            // "skill_exclusion_mst":[].
            string[] objs = {
                "\"skill_exclusion_mst\":["+string.Join(",", SkillExclusionMst.Select(i => JsonExtensions.ToJson(i))
	        .ToArray()) + "]",
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Ignores the receiving instance's fields; callers must use the returned object.
        /// </summary>
        public GetSkillExclusionMasterResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetSkillExclusionMasterResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetSkillExclusionMasterResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetSkillExclusionMasterResponse>(jsonData, null); 
        }
    }
}
