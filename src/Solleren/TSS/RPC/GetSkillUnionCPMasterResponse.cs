/*
 * Wraps the skill union CP master list from the server. Text goes through Parse(string) into
 * JsonData, then Parse(JsonData) builds the object with JsonExtensions.Create. LoadJson forwards
 * to Parse, and ToString writes the list back as a JSON array under one key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetSkillUnionCPMasterをリクエストしたときのレスポンス
    /// </summary>
    public class GetSkillUnionCPMasterResponse : IJsonLoadable<GetSkillUnionCPMasterResponse> {
        public GetSkillUnionCPMasterResponse() {}
        /// <summary>
        /// スキル進化マスタ
        /// </summary>
        public List<SkillUnionCPMaster> SkillUnionCpMst { get; set; }

        public override String ToString() {
            // SkillUnionCpMst is not null-checked, so it must be assigned first, since Select on
            // null throws. Three entries give [a,b,c] from their ToJson outputs, and an empty list
            // gives [].
            string[] objs = {
                "\"skill_union_cp_mst\":["+string.Join(",", SkillUnionCpMst.Select(i => JsonExtensions.ToJson(i))
	        .ToArray()) + "]",
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Does not fill the instance it is called on; callers keep the returned object.
        /// </summary>
        public GetSkillUnionCPMasterResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetSkillUnionCPMasterResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetSkillUnionCPMasterResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetSkillUnionCPMasterResponse>(jsonData, null); 
        }
    }
}
