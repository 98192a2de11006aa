/*
 * Describes one tower floor: ids, level, name, stamina cost, an optional UserTroop, NPC cards,
 * rewards and an optional list of nullable skill ids. It is loaded from JSON by Parse and
 * ParseList through JsonMapper.ToObject and JsonData.Create. ToString rebuilds a JSON object by
 * nesting each child's ToJson output. TowerMasters holds a list of these as FloorMaster, next to
 * its TowerMaster list.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TowerFloorMaster : IJsonLoadable<TowerFloorMaster>
    {
        public TowerFloorMaster(){}
        
        /// <summary>
        /// The nine arguments map one to one onto the properties, and the list arguments are stored
        /// as the same list objects.
        /// </summary>
        public TowerFloorMaster(int floorId, int towerId, int floorLevel, string floorName, int needStamina, UserTroop userTroop, System.Collections.Generic.List<CardCharacter> npcCards, System.Collections.Generic.List<RewardItem> towerReward, System.Collections.Generic.List<int?> towerSkillBlackList)
        {
            FloorId = floorId;
            TowerId = towerId;
            FloorLevel = floorLevel;
            FloorName = floorName;
            NeedStamina = needStamina;
            UserTroop = userTroop;
            NpcCards = npcCards;
            TowerReward = towerReward;
            TowerSkillBlackList = towerSkillBlackList;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int FloorId { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int TowerId { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int FloorLevel { get; set; }
        /// <summary>
        /// タイプ: string
        /// </summary>
        public string FloorName { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int NeedStamina { get; set; }
        /// <summary>
        /// タイプ: UserTroop
        /// </summary>
        public UserTroop UserTroop { get; set; }
        /// <summary>
        /// タイプ: array:CardCharacter
        /// </summary>
        public System.Collections.Generic.List<CardCharacter> NpcCards { get; set; }
        /// <summary>
        /// タイプ: array:RewardItem
        /// </summary>
        public System.Collections.Generic.List<RewardItem> TowerReward { get; set; }
        /// <summary>
        /// タイプ: array:int?
        /// </summary>
        public System.Collections.Generic.List<int?> TowerSkillBlackList { get; set; }

        public override string ToString()
        {
            // UserTroop and TowerSkillBlackList fall back to a literal null when unset. NpcCards
            // and TowerReward must be non-null, because Select throws ArgumentNullException on a
            // null source. An empty NpcCards still yields "npc_cards":[], while a null
            // TowerSkillBlackList yields "tower_skill_black_list":null rather than [], so the two
            // cases stay distinct. Each element of the skill list is an int? and is passed to
            // ToJson as it is.
            var strs = new string[]
            {
                "\"floor_id\":" + FloorId.ToJson(),
                "\"tower_id\":" + TowerId.ToJson(),
                "\"floor_level\":" + FloorLevel.ToJson(),
                "\"floor_name\":" + FloorName.ToJson(),
                "\"need_stamina\":" + NeedStamina.ToJson(),
                "\"user_troop\":" + (UserTroop == null ? "null" : UserTroop.ToJson()),
                "\"npc_cards\":[" + string.Join(",", NpcCards.Select(i => i.ToJson()).ToArray()) + "]",
                "\"tower_reward\":[" + string.Join(",", TowerReward.Select(i => i.ToJson()).ToArray()) + "]",
                "\"tower_skill_black_list\":" + (TowerSkillBlackList == null ? "null" : "[" + string.Join(",", TowerSkillBlackList.Select(i => i.ToJson()).ToArray()) + "]")
            };
            // Joins the nine entries with commas into a single object.
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Returns the object Parse builds; the receiver is not modified.
        /// </summary>
        public TowerFloorMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TowerFloorMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TowerFloorMaster Parse(JsonData jsonData)
        {
            return jsonData.Create<TowerFloorMaster>();
        }

        public static System.Collections.Generic.List<TowerFloorMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TowerFloorMaster>>();
        }
    }
}
