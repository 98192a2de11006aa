/*
 * Holds one response with a list of cleared levels plus a stamina value and its time. It is read
 * from JSON through Parse and LoadJson and written back by ToString as one object.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;

using Solleren.TSS;
using Solleren.TSS.RPC;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    public class GetTowerInfoResponse : IJsonLoadable<GetTowerInfoResponse> {

        public List<TowerClearedLevel> TowerClearedLevel { get; set; }
        public Int32 StartRecoveredStamina { get; set; }
        public string StartRecoveredTime { get; set; }

        public override string ToString() {
            // The this. prefix names the property, which shares its name with the
            // TowerClearedLevel type; an empty list prints "tower_cleared_level":[]. A null
            // StartRecoveredTime prints the literal null, while StartRecoveredStamina, an Int32,
            // prints 0 when unset.
            var elements = new []{
                "\"tower_cleared_level\":[" + string.Join(",", this.TowerClearedLevel.Select(i => i.ToJson()).ToArray()) + "]",
                "\"start_recovered_stamina\":" + StartRecoveredStamina.ToJson(),
                "\"start_recovered_time\":" + (StartRecoveredTime == null ? "null" : StartRecoveredTime.ToJson())
            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        public GetTowerInfoResponse LoadJson(JsonData json) {
            return GetTowerInfoResponse.Parse(json);
        }

        public static GetTowerInfoResponse Parse(string json) {
            return GetTowerInfoResponse.Parse(JsonMapper.ToObject(json));
        }

        public static GetTowerInfoResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (GetTowerInfoResponse)null);
        }

    }

}
