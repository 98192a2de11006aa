/*
 * Holds a list of SkillStock entries and converts it to and from JSON. Input text goes through
 * JsonMapper.ToObject and Parse(JsonData) to Create. ToString renders the list as a JSON array
 * under skill_stock, and LoadJson exposes the same parse for IJsonLoadable.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class DeleteSkillStockResponse : IJsonLoadable<DeleteSkillStockResponse>
    {
        public DeleteSkillStockResponse()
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
            // A null list prints as null and an empty list as [], since Join over no items gives
            // an empty string; two items print as [a,b].
            var elements = new string[] {
                "\"skill_stock\":" + ((SkillStock == null) ? "null" : "[" + string.Join(",", SkillStock.Select(i => i.ToJson()).ToArray()) + "]")
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public DeleteSkillStockResponse LoadJson(JsonData json)
        {
            // Returns the object Parse builds, and the receiver is not modified.
            return DeleteSkillStockResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static DeleteSkillStockResponse Parse(string json)
        {
            return DeleteSkillStockResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static DeleteSkillStockResponse Parse(JsonData jsonData)
        {
            // The null only carries the type used by Create.
            return jsonData.Create((DeleteSkillStockResponse)null);
        }
    }
}
