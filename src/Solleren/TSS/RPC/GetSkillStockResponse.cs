/*
 * Wraps a list of SkillStock entries for JSON exchange. Text is turned into JsonData by
 * JsonMapper, then into an instance by Create inside Parse(JsonData). LoadJson gives IJsonLoadable
 * the same route, and ToString writes the list under skill_stock.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GetSkillStockResponse : IJsonLoadable<GetSkillStockResponse>
    {
        public GetSkillStockResponse()
        {
        }
        
        /// <summary>
        /// skill_stock
        /// </summary>
        public List<SkillStock> SkillStock { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // The null check keeps Select off a null list, on which it would throw, and an empty
            // list prints as [] because Join over no items is empty.
            var elements = new string[] {
                "\"skill_stock\":" + ((SkillStock == null) ? "null" : "[" + string.Join(",", SkillStock.Select(i => i.ToJson()).ToArray()) + "]")
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public GetSkillStockResponse LoadJson(JsonData json)
        {
            // Works from the argument alone, and nothing in this instance is read.
            return GetSkillStockResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static GetSkillStockResponse Parse(string json)
        {
            return GetSkillStockResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static GetSkillStockResponse Parse(JsonData jsonData)
        {
            // Only the static type of the cast null matters to Create.
            return jsonData.Create((GetSkillStockResponse)null);
        }
    }
}
