/*
 * Pairs a count with a cost. Parse or ParseList parses the text with JsonMapper.ToObject and
 * builds objects with JsonData.Create. ToString writes both ints back under count and cost.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class UnionCostMaster : IJsonLoadable<UnionCostMaster>
    {
        public UnionCostMaster(){}
        
        public UnionCostMaster(int count, int cost)
        {
            Count = count;
            Cost = cost;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int Cost { get; set; }

        public override string ToString()
        {
            // There are always two fixed entries and no null handling, since both fields are value
            // types.
            var strs = new string[]
            {
                "\"count\":" + Count.ToJson(),
                "\"cost\":" + Cost.ToJson()
            };
            return "{" + string.Join(",", strs) + "}";
        }

        public UnionCostMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static UnionCostMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static UnionCostMaster Parse(JsonData jsonData)
        {
            return jsonData.Create<UnionCostMaster>();
        }

        /// <summary>
        /// Parses the whole text once and asks JsonData.Create for a List of this type.
        /// </summary>
        public static System.Collections.Generic.List<UnionCostMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<UnionCostMaster>>();
        }
    }
}
