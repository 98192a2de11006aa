/*
 * Holds four integer values for one territory level: bonus material, bonus defense, required fame
 * and required time. Parse and ParseList read it from JSON text, both parsing with
 * JsonMapper.ToObject and building through JsonData.Create. ToString writes the values back.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TerritoryLevelMaster : IJsonLoadable<TerritoryLevelMaster>
    {
        public TerritoryLevelMaster(){}
        
        /// <summary>
        /// Parameter order matches the key order in ToString.
        /// </summary>
        public TerritoryLevelMaster(int bonusMaterial, int bonusDefense, int fameRequired, int timeRequired)
        {
            BonusMaterial = bonusMaterial;
            BonusDefense = bonusDefense;
            FameRequired = fameRequired;
            TimeRequired = timeRequired;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int BonusMaterial { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int BonusDefense { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int FameRequired { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int TimeRequired { get; set; }

        public override string ToString()
        {
            // All four fields are non-nullable ints, so the object always carries exactly four
            // entries with no null fallback:
            // {"bonus_material":…,"bonus_defense":…,"fame_required":…,"time_required":…}.
            var strs = new string[]
            {
                "\"bonus_material\":" + BonusMaterial.ToJson(),
                "\"bonus_defense\":" + BonusDefense.ToJson(),
                "\"fame_required\":" + FameRequired.ToJson(),
                "\"time_required\":" + TimeRequired.ToJson()
            };
            return "{" + string.Join(",", strs) + "}";
        }

        public TerritoryLevelMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TerritoryLevelMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TerritoryLevelMaster Parse(JsonData jsonData)
        {
            return jsonData.Create<TerritoryLevelMaster>();
        }

        /// <summary>
        /// Parses the text once and asks JsonData.Create for a List of this type in a single call.
        /// </summary>
        public static System.Collections.Generic.List<TerritoryLevelMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TerritoryLevelMaster>>();
        }
    }
}
