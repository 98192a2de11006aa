/*
 * Bundles all tower definitions and all floor definitions in two lists. Parse(string) turns the
 * text into JsonData with JsonMapper.ToObject, and JsonData.Create builds the whole object from
 * it. ToString writes each list as a JSON array by joining every element's ToJson text.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public partial class TowerMasters : IJsonLoadable<TowerMasters>
    {
        public TowerMasters(){}
        
        /// <summary>
        /// Stores both lists as the same list objects passed in.
        /// </summary>
        public TowerMasters(System.Collections.Generic.List<TowerMaster> towerMaster, System.Collections.Generic.List<TowerFloorMaster> floorMaster)
        {
            TowerMaster = towerMaster;
            FloorMaster = floorMaster;
        }

        /// <summary>
        /// タイプ: array:TowerMaster
        /// </summary>
        public System.Collections.Generic.List<TowerMaster> TowerMaster { get; set; }
        /// <summary>
        /// タイプ: array:TowerFloorMaster
        /// </summary>
        public System.Collections.Generic.List<TowerFloorMaster> FloorMaster { get; set; }

        public override string ToString()
        {
            // Both lists must be non-null, since Select throws ArgumentNullException on a null
            // source. Two empty lists give {"tower_master":[],"floor_master":[]}.
            var strs = new string[]
            {
                "\"tower_master\":[" + string.Join(",", TowerMaster.Select(i => i.ToJson()).ToArray()) + "]",
                "\"floor_master\":[" + string.Join(",", FloorMaster.Select(i => i.ToJson()).ToArray()) + "]"
            };
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Delegates to Parse, so the caller receives a new TowerMasters and the receiver's lists
        /// stay as they were.
        /// </summary>
        public TowerMasters LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TowerMasters Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TowerMasters Parse(JsonData jsonData)
        {
            return jsonData.Create<TowerMasters>();
        }

        public static System.Collections.Generic.List<TowerMasters> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TowerMasters>>();
        }
    }
}
