/*
 * Wraps the skill element restriction master list from the server. Text enters through
 * Parse(string), becomes JsonData, and Parse(JsonData) builds the object via
 * JsonExtensions.Create. LoadJson forwards to Parse, and ToString writes the list back as a JSON
 * object with one key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetSkillElementRestrictionMasterをリクエストしたときのレスポンス
    /// </summary>
    public class GetSkillElementRestrictionMasterResponse : IJsonLoadable<GetSkillElementRestrictionMasterResponse> {
        public GetSkillElementRestrictionMasterResponse() {}
        /// <summary>
        /// スキル属性制限マスタ
        /// </summary>
        public List<SkillElementRestrictionMaster> SkillElementRestrictionMst { get; set; }

        public override String ToString() {
            // This list is null-checked, so an unset value yields
            // "skill_element_restriction_mst":null rather than a failure. A non-null list has each
            // element serialized by ToJson and joined with commas inside brackets. An empty list
            // yields [], and one element yields [a].
            string[] objs = {
                "\"skill_element_restriction_mst\":" + (SkillElementRestrictionMst == null ? "null" : "["+string.Join(",", SkillElementRestrictionMst.Select(i => JsonExtensions.ToJson(i))
		        .ToArray()) + "]"),
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// The receiving instance is not used; the parsed data lives only in the returned object.
        /// </summary>
        public GetSkillElementRestrictionMasterResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetSkillElementRestrictionMasterResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetSkillElementRestrictionMasterResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetSkillElementRestrictionMasterResponse>(jsonData, null); 
        }
    }
}
