/*
 * Holds a list of CardCharacter objects under the cards key and converts it between JSON and C#.
 * Text goes through JsonMapper.ToObject into Parse(JsonData) and Create, and LoadJson offers the
 * same for IJsonLoadable.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class UnionAddSkillStockResponse : IJsonLoadable<UnionAddSkillStockResponse>
    {
        public UnionAddSkillStockResponse()
        {
        }
        
        /// <summary>
        /// cards
        /// </summary>
        public List<CardCharacter> Cards { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // No null test guards Cards, so it must be non-null when ToString runs, because Select
            // throws ArgumentNullException on a null source; an empty list prints "cards":[].
            var elements = new string[] {
                "\"cards\":[" + string.Join(",", Cards.Select(i => i.ToJson()).ToArray()) + "]"
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public UnionAddSkillStockResponse LoadJson(JsonData json)
        {
            // The parsed object is returned, and this one is not changed.
            return UnionAddSkillStockResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static UnionAddSkillStockResponse Parse(string json)
        {
            return UnionAddSkillStockResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static UnionAddSkillStockResponse Parse(JsonData jsonData)
        {
            // The cast null carries only the type for Create.
            return jsonData.Create((UnionAddSkillStockResponse)null);
        }
    }
}
