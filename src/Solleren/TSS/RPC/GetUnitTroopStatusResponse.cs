/*
 * Gathers a list of UnitTroopStatus, an optional int enemy combat power, a BaseCaptureDetail and a
 * list of CardRarityCollaboPointBonus, and converts them between JSON and objects. Text enters
 * Parse(string), becomes JsonData through JsonMapper and is built by Create in Parse(JsonData).
 * LoadJson gives IJsonLoadable the same path. ToString writes all four values, and any of them can
 * print as null.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GetUnitTroopStatusResponse : IJsonLoadable<GetUnitTroopStatusResponse>
    {
        public GetUnitTroopStatusResponse()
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
        
        /// <summary>
        /// base_capture_detail
        /// </summary>
        public BaseCaptureDetail BaseCaptureDetail { get; set; }
        
        /// <summary>
        /// card_rarity_collabo_point_bonus_list
        /// </summary>
        public List<CardRarityCollaboPointBonus> CardRarityCollaboPointBonusList { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // Every element tests for null first, so an instance with nothing set prints
            // {"unit_troop_status":null,"enemy_combat_power":null,"base_capture_detail":null,"card_rarity_collabo_point_bonus_list":null},
            // and empty lists print as [].
            var elements = new string[] {
                "\"unit_troop_status\":" + ((UnitTroopStatus == null) ? "null" : "[" + string.Join(",", UnitTroopStatus.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"enemy_combat_power\":" + ((EnemyCombatPower == null) ? "null" : EnemyCombatPower.ToJson()),
                "\"base_capture_detail\":" + ((BaseCaptureDetail == null) ? "null" : this.BaseCaptureDetail.ToJson()),
                "\"card_rarity_collabo_point_bonus_list\":" + ((CardRarityCollaboPointBonusList == null) ? "null" : "[" + string.Join(",", CardRarityCollaboPointBonusList.Select(i => i.ToJson()).ToArray()) + "]")
            };
            // Join inserts the three commas the four pairs need.
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public GetUnitTroopStatusResponse LoadJson(JsonData json)
        {
            // Leaves this instance as it is and returns what Parse builds.
            return GetUnitTroopStatusResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static GetUnitTroopStatusResponse Parse(string json)
        {
            return GetUnitTroopStatusResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static GetUnitTroopStatusResponse Parse(JsonData jsonData)
        {
            // The null is cast only to name the type Create should produce.
            return jsonData.Create((GetUnitTroopStatusResponse)null);
        }
    }
}
