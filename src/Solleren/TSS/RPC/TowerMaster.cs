/*
 * Holds a tower's id, name, description and limit-time text. Parse and ParseList read it from JSON
 * through JsonMapper.ToObject and JsonData.Create, and ToString writes it back. TowerMasters
 * groups a list of these with the floor entries.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TowerMaster : IJsonLoadable<TowerMaster>
    {
        public TowerMaster(){}
        
        public TowerMaster(int towerId, string towerName, string description, string limitTimeText)
        {
            TowerId = towerId;
            TowerName = towerName;
            Description = description;
            LimitTimeText = limitTimeText;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int TowerId { get; set; }
        /// <summary>
        /// タイプ: string
        /// </summary>
        public string TowerName { get; set; }
        /// <summary>
        /// タイプ: string
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// タイプ: string
        /// </summary>
        public string LimitTimeText { get; set; }

        public override string ToString()
        {
            // Only LimitTimeText gets a null fallback and becomes "limit_time_text":null when
            // unset. TowerName and Description go to ToJson without a check.
            var strs = new string[]
            {
                "\"tower_id\":" + TowerId.ToJson(),
                "\"tower_name\":" + TowerName.ToJson(),
                "\"description\":" + Description.ToJson(),
                "\"limit_time_text\":" + (LimitTimeText == null ? "null" : LimitTimeText.ToJson())
            };
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Returns a new object from Parse and leaves the receiver unchanged.
        /// </summary>
        public TowerMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TowerMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TowerMaster Parse(JsonData jsonData)
        {
            return jsonData.Create<TowerMaster>();
        }

        public static System.Collections.Generic.List<TowerMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TowerMaster>>();
        }
    }
}
