/*
 * Wraps the facility master list returned by the server. Parse(string) converts text to JsonData,
 * and Parse(JsonData) builds the object through JsonExtensions.Create. LoadJson forwards there,
 * and ToString writes the list back as a one-key JSON object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetFacilityMasterをリクエストしたときのレスポンス
    /// </summary>
    public class GetFacilityMasterResponse : IJsonLoadable<GetFacilityMasterResponse> {
        public GetFacilityMasterResponse() {}
        /// <summary>
        /// 施設マスタデータ
        /// </summary>
        public List<FacilityMaster> FacilityMst { get; set; }

        public override String ToString() {
            // FacilityMst is not null-checked, so it must be set first, since Select on null
            // throws. Elements are serialized by ToJson and comma-joined inside brackets, and an
            // empty list gives [].
            string[] objs = {
                "\"facility_mst\":["+string.Join(",", FacilityMst.Select(i => JsonExtensions.ToJson(i))
	        .ToArray()) + "]",
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Does not use the receiving instance's state; use the returned object.
        /// </summary>
        public GetFacilityMasterResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetFacilityMasterResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetFacilityMasterResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetFacilityMasterResponse>(jsonData, null); 
        }
    }
}
