/*
 * A tip entry with an id and a name. It is read from JSON through Parse or ParseList, using
 * JsonMapper.ToObject and then JsonData.Create, and written back by ToString under tips_id and
 * name.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TipsMaster : IJsonLoadable<TipsMaster>
    {
        public TipsMaster(){}
        
        public TipsMaster(int tipsId, string name)
        {
            TipsId = tipsId;
            Name = name;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int TipsId { get; set; }
        /// <summary>
        /// タイプ: string
        /// </summary>
        public string Name { get; set; }

        public override string ToString()
        {
            // Name is not checked for null before ToJson, unlike the optional strings in
            // TowerMaster or TakingOverWorldInfo.
            var strs = new string[]
            {
                "\"tips_id\":" + TipsId.ToJson(),
                "\"name\":" + Name.ToJson()
            };
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Builds a new TipsMaster through Parse and leaves this one as it was.
        /// </summary>
        public TipsMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TipsMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TipsMaster Parse(JsonData jsonData)
        {
            return jsonData.Create<TipsMaster>();
        }

        public static System.Collections.Generic.List<TipsMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TipsMaster>>();
        }
    }
}
