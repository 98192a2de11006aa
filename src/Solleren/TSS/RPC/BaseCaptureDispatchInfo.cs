/*
 * Describes one dispatch toward a capture target: the sender's user name, village Position,
 * arrival time text, and optional combat and destroy power. JSON text is parsed singly or as a
 * list through JsonMapper.ToObject and JsonExtensions.Create. ToString writes the five fields back
 * as one JSON object.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class BaseCaptureDispatchInfo : IJsonLoadable<BaseCaptureDispatchInfo>
    {
        public BaseCaptureDispatchInfo()
        {
        }

        public BaseCaptureDispatchInfo(string userName, Position villagePos, string arrivalTime, int? combatPower, int? destroyPower)
        {
            UserName = userName;
            VillagePos = villagePos;
            ArrivalTime = arrivalTime;
            CombatPower = combatPower;
            DestroyPower = destroyPower;
        }

        public string UserName { get; set; }

        public Position VillagePos { get; set; }

        /// <summary>
        /// Kept as raw text; no time parsing or comparison happens in this type.
        /// </summary>
        public string ArrivalTime { get; set; }

        public int? CombatPower { get; set; }

        public int? DestroyPower { get; set; }

        public override string ToString()
        {
            // Only CombatPower and DestroyPower are null-checked, so with DestroyPower unset the
            // field reads "destroy_power":null. UserName, VillagePos and ArrivalTime go to ToJson
            // as they are.
            string[] fields = new string[]
            {
                "\"user_name\":" + JsonExtensions.ToJson(UserName),
                "\"village_pos\":" + JsonExtensions.ToJson(VillagePos),
                "\"arrival_time\":" + JsonExtensions.ToJson(ArrivalTime),
                "\"combat_power\":" + (!CombatPower.HasValue ? "null" : JsonExtensions.ToJson(CombatPower)),
                "\"destroy_power\":" + (!DestroyPower.HasValue ? "null" : JsonExtensions.ToJson(DestroyPower))
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Returns the Parse result; the receiver is left untouched.
        /// </summary>
        public BaseCaptureDispatchInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static BaseCaptureDispatchInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static BaseCaptureDispatchInfo Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (BaseCaptureDispatchInfo)null);
        }

        public static List<BaseCaptureDispatchInfo> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<BaseCaptureDispatchInfo>)null);
        }
    }
}
