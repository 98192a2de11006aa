/*
 * Describes one world offered for takeover: id, names, a registration flag, an optional card
 * count, a cp value and a list of items, plus one flag kept outside the JSON. Data comes in
 * through Parse(string), which uses JsonMapper.ToObject to make JsonData and hands it to
 * JsonData.Create. ToString goes the other way and writes each field under a snake_case key.
 * LoadJson reaches the same parse through IJsonLoadable.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TakingOverWorldInfo : IJsonLoadable<TakingOverWorldInfo>
    {
        public TakingOverWorldInfo(){}
        
        /// <summary>
        /// Stores each argument as given, and the item list is kept as the same list object.
        /// IsTakeOverAdvancedWorld is not a parameter, so it stays false.
        /// </summary>
        public TakingOverWorldInfo(int worldId, string worldName, string userName, bool registFlg, int? cardCount, int cp, System.Collections.Generic.List<TakingOverWorldItem> takingOverItems)
        {
            WorldId = worldId;
            WorldName = worldName;
            UserName = userName;
            RegistFlg = registFlg;
            CardCount = cardCount;
            Cp = cp;
            TakingOverItems = takingOverItems;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int WorldId { get; set; }
        /// <summary>
        /// タイプ: string
        /// </summary>
        public string WorldName { get; set; }
        /// <summary>
        /// タイプ: string
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// タイプ: bool
        /// </summary>
        public bool RegistFlg { get; set; }
        /// <summary>
        /// タイプ: int?
        /// </summary>
        public int? CardCount { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int Cp { get; set; }
        /// <summary>
        /// タイプ: array:TakingOverWorldItem
        /// </summary>
        public System.Collections.Generic.List<TakingOverWorldItem> TakingOverItems { get; set; }
        
        /// <summary>
        /// The constructor never sets this flag and ToString never writes it, so it never appears
        /// in the JSON text built here.
        /// </summary>
        public bool IsTakeOverAdvancedWorld { get; set; }
        
        public override string ToString()
        {
            // UserName, CardCount and TakingOverItems are written as a bare null when unset, while
            // WorldName gets no such guard. With two items the last entry becomes
            // "taking_over_items":[a,b], where a and b are each item's ToJson text.
            var strs = new string[]
            {
                "\"world_id\":" + WorldId.ToJson(),
                "\"world_name\":" + WorldName.ToJson(),
                "\"user_name\":" + (UserName == null ? "null" : UserName.ToJson()),
                "\"regist_flg\":" + RegistFlg.ToJson(),
                "\"card_count\":" + (CardCount == null ? "null" : CardCount.ToJson()),
                "\"cp\":" + Cp.ToJson(),
                "\"taking_over_items\":" + (TakingOverItems == null ? "null" : "[" + string.Join(",", TakingOverItems.Select(i => i.ToJson()).ToArray()) + "]")
            };
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Returns a fresh object from Parse rather than filling in the receiver, so callers must
        /// use the return value.
        /// </summary>
        public TakingOverWorldInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TakingOverWorldInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TakingOverWorldInfo Parse(LitJson.Solleren.JsonData jsonData)
        {
            return jsonData.Create<TakingOverWorldInfo>();
        }

        public static System.Collections.Generic.List<TakingOverWorldInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TakingOverWorldInfo>>();
        }
    }
}
