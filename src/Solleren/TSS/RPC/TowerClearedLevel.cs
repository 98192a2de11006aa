/*
 * Records the cleared level for one tower id. Parse and ParseList load it from JSON text through
 * JsonMapper.ToObject and JsonData.Create, and LoadJson exposes the same path through
 * IJsonLoadable. ToString writes the two ints back as a JSON object.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TowerClearedLevel : IJsonLoadable<TowerClearedLevel>
    {
        public TowerClearedLevel(){}
        
        public TowerClearedLevel(int towerId, int clearedLevel)
        {
            TowerId = towerId;
            ClearedLevel = clearedLevel;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int TowerId { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int ClearedLevel { get; set; }

        public override string ToString()
        {
            // Keys are written in a fixed order, tower_id then cleared_level, joined by a comma
            // inside braces, and neither needs a null fallback.
            var strs = new string[]
            {
                "\"tower_id\":" + TowerId.ToJson(),
                "\"cleared_level\":" + ClearedLevel.ToJson()
            };
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Returns a separate object built by Parse rather than updating the receiver.
        /// </summary>
        public TowerClearedLevel LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TowerClearedLevel Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TowerClearedLevel Parse(JsonData jsonData)
        {
            return jsonData.Create<TowerClearedLevel>();
        }

        public static System.Collections.Generic.List<TowerClearedLevel> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TowerClearedLevel>>();
        }
    }
}
