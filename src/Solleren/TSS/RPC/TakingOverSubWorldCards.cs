/*
 * Holds a world id and a list of card ids, and converts them to and from JSON text. Parse(string)
 * turns the text into JsonData with JsonMapper.ToObject, and JsonData.Create builds the object
 * from it. LoadJson makes that same path reachable through IJsonLoadable. ToString goes the other
 * way and writes the fields under snake_case keys.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TakingOverSubWorldCards : IJsonLoadable<TakingOverSubWorldCards>
    {
        public TakingOverSubWorldCards(){}
        
        public TakingOverSubWorldCards(int worldId, System.Collections.Generic.List<int> cardId)
        {
            WorldId = worldId;
            CardId = cardId;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int WorldId { get; set; }
        /// <summary>
        /// タイプ: array:int
        /// </summary>
        public System.Collections.Generic.List<int> CardId { get; set; }

        public override string ToString()
        {
            // CardId has no null guard, and Select throws ArgumentNullException on a null source,
            // so the list must be set before ToString runs. An empty list still yields
            // "card_id":[] because joining zero elements gives an empty string.
            var strs = new string[]
            {
                "\"world_id\":" + WorldId.ToJson(),
                "\"card_id\":[" + string.Join(",", CardId.Select(i => i.ToJson()).ToArray()) + "]"
            };
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Returns a new object from the static Parse and leaves the instance it is called on
        /// unchanged.
        /// </summary>
        public TakingOverSubWorldCards LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TakingOverSubWorldCards Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TakingOverSubWorldCards Parse(JsonData jsonData)
        {
            return jsonData.Create<TakingOverSubWorldCards>();
        }

        public static System.Collections.Generic.List<TakingOverSubWorldCards> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TakingOverSubWorldCards>>();
        }
    }
}
