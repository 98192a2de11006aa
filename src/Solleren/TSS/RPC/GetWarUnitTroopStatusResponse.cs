/*
 * Keeps a list of UnitTroopStatus entries and an optional int enemy combat power, and moves them
 * between JSON text and objects. Parsing flows from Parse(string) through JsonMapper.ToObject to
 * Parse(JsonData) and Create. LoadJson reaches the same Parse for IJsonLoadable, and ToString
 * writes both values back as a JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GetWarUnitTroopStatusResponse : IJsonLoadable<GetWarUnitTroopStatusResponse>
    {
        public GetWarUnitTroopStatusResponse()
        {
        }
        
        /// <summary>
        /// unit_troop_status
        /// </summary>
        public List<UnitTroopStatus> UnitTroopStatus { get; set; }
        
        /// <summary>
        /// enemy_combat_power
        /// </summary>
        public int? EnemyCombatPower { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // A null list and EnemyCombatPower 500 give "unit_troop_status":null and
            // "enemy_combat_power": followed by the ToJson output for 500.
            var elements = new string[] {
                "\"unit_troop_status\":" + ((UnitTroopStatus == null) ? "null" : "[" + string.Join(",", UnitTroopStatus.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"enemy_combat_power\":" + ((EnemyCombatPower == null) ? "null" : EnemyCombatPower.ToJson())
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public GetWarUnitTroopStatusResponse LoadJson(JsonData json)
        {
            // The receiver is not filled in, so use the return value.
            return GetWarUnitTroopStatusResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static GetWarUnitTroopStatusResponse Parse(string json)
        {
            return GetWarUnitTroopStatusResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static GetWarUnitTroopStatusResponse Parse(JsonData jsonData)
        {
            // Only the cast's type matters, and Create receives no existing object to fill.
            return jsonData.Create((GetWarUnitTroopStatusResponse)null);
        }
    }
}
