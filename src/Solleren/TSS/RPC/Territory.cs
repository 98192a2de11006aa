/*
 * A named territory with a Position. JSON comes in through Parse, ParseList or LoadJson, each
 * ending in JsonData.Create. It goes out through ToString, which nests Pos's own ToJson output
 * under the pos key.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class Territory : IJsonLoadable<Territory>
    {
        public Territory(){}
        
        public Territory(string name, Position pos)
        {
            Name = name;
            Pos = pos;
        }

        /// <summary>
        /// タイプ: string
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// タイプ: Position
        /// </summary>
        public Position Pos { get; set; }

        public override string ToString()
        {
            // Name and Pos are written without a null check, so what a missing value looks like in
            // the output depends on what ToJson does with null.
            var strs = new string[]
            {
                "\"name\":" + Name.ToJson(),
                "\"pos\":" + Pos.ToJson()
            };
            return "{" + string.Join(",", strs) + "}";
        }

        public Territory LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static Territory Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static Territory Parse(JsonData jsonData)
        {
            return jsonData.Create<Territory>();
        }

        public static System.Collections.Generic.List<Territory> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<Territory>>();
        }
    }
}
