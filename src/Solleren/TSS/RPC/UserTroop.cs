/*
 * Holds three integer troop values, for the front, middle and back cards. JSON is read through
 * Parse, ParseList or LoadJson, each ending in JsonData.Create, and ToString writes the three ints
 * back. TowerFloorMaster embeds one as its optional user_troop.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class UserTroop : IJsonLoadable<UserTroop>
    {
        public UserTroop(){}
        
        /// <summary>
        /// Argument order, front then middle then back, matches the key order in ToString.
        /// </summary>
        public UserTroop(int frontCardTroop, int middleCardTroop, int backCardTroop)
        {
            FrontCardTroop = frontCardTroop;
            MiddleCardTroop = middleCardTroop;
            BackCardTroop = backCardTroop;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int FrontCardTroop { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int MiddleCardTroop { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int BackCardTroop { get; set; }

        public override string ToString()
        {
            // Three fixed entries in front, middle, back order; the ints need no null handling.
            var strs = new string[]
            {
                "\"front_card_troop\":" + FrontCardTroop.ToJson(),
                "\"middle_card_troop\":" + MiddleCardTroop.ToJson(),
                "\"back_card_troop\":" + BackCardTroop.ToJson()
            };
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Returns Parse's new object and leaves the receiver's values as they were.
        /// </summary>
        public UserTroop LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static UserTroop Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static UserTroop Parse(JsonData jsonData)
        {
            return jsonData.Create<UserTroop>();
        }

        public static System.Collections.Generic.List<UserTroop> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<UserTroop>>();
        }
    }
}
