/*
 * Holds a list of UnitTroopStatus entries and an optional int enemy combat power, and exchanges
 * them with JSON. Parse(string) runs JsonMapper.ToObject and passes the tree to Parse(JsonData),
 * which calls Create. LoadJson forwards to the same method for IJsonLoadable. ToString writes both
 * values, printing null for a missing list or for a combat power with no value.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GetStrifeUnitTroopStatusResponse : IJsonLoadable<GetStrifeUnitTroopStatusResponse>
    {
        public GetStrifeUnitTroopStatusResponse()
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
            // EnemyCombatPower is int?, so an unset value prints null while a set one goes through
            // ToJson; the list prints null, [] or [a,b] for a null, empty or two-item list.
            var elements = new string[] {
                "\"unit_troop_status\":" + ((UnitTroopStatus == null) ? "null" : "[" + string.Join(",", UnitTroopStatus.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"enemy_combat_power\":" + ((EnemyCombatPower == null) ? "null" : EnemyCombatPower.ToJson())
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public GetStrifeUnitTroopStatusResponse LoadJson(JsonData json)
        {
            return GetStrifeUnitTroopStatusResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static GetStrifeUnitTroopStatusResponse Parse(string json)
        {
            return GetStrifeUnitTroopStatusResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static GetStrifeUnitTroopStatusResponse Parse(JsonData jsonData)
        {
            // The cast null carries no data, and its type alone tells Create what to build.
            return jsonData.Create((GetStrifeUnitTroopStatusResponse)null);
        }
    }
}
