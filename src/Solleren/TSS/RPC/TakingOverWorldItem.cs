/*
 * Holds one named item with a count, the element type of TakingOverWorldInfo.TakingOverItems.
 * Parse turns JSON text or JsonData into an instance through JsonData.Create, and ParseList does
 * the same for a whole list. ToString writes the two fields back under item_name and item_count.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TakingOverWorldItem : IJsonLoadable<TakingOverWorldItem>
    {
        public TakingOverWorldItem(){}
        
        public TakingOverWorldItem(string itemName, int itemCount)
        {
            ItemName = itemName;
            ItemCount = itemCount;
        }

        /// <summary>
        /// タイプ: string
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int ItemCount { get; set; }

        public override string ToString()
        {
            // Neither field is null-guarded, so ItemName goes straight to ToJson. The output
            // always has these two entries in this order.
            var strs = new string[]
            {
                "\"item_name\":" + ItemName.ToJson(),
                "\"item_count\":" + ItemCount.ToJson()
            };
            return "{" + string.Join(",", strs) + "}";
        }

        public TakingOverWorldItem LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TakingOverWorldItem Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TakingOverWorldItem Parse(JsonData jsonData)
        {
            return jsonData.Create<TakingOverWorldItem>();
        }

        /// <summary>
        /// Parses the full text once with JsonMapper.ToObject, then asks JsonData.Create for a List
        /// of this type rather than a single object.
        /// </summary>
        public static System.Collections.Generic.List<TakingOverWorldItem> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TakingOverWorldItem>>();
        }
    }
}
