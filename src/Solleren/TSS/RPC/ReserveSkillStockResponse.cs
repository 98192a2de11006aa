/*
 * Holds a UserPoint and a list of CardCharacter objects and converts them between JSON and C#.
 * Parse(string) runs JsonMapper.ToObject, Parse(JsonData) calls Create, and LoadJson forwards
 * there for IJsonLoadable. ToString writes user_point and the cards array.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class ReserveSkillStockResponse : IJsonLoadable<ReserveSkillStockResponse>
    {
        public ReserveSkillStockResponse()
        {
        }
        
        /// <summary>
        /// user_point
        /// </summary>
        public UserPoint UserPoint { get; set; }
        
        /// <summary>
        /// cards
        /// </summary>
        public List<CardCharacter> Cards { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // Cards has no null test, so ToString requires a non-null list, because Select throws
            // ArgumentNullException on a null source; an empty list prints "cards":[].
            var elements = new string[] {
                "\"user_point\":" + this.UserPoint.ToJson(),
                "\"cards\":[" + string.Join(",", Cards.Select(i => i.ToJson()).ToArray()) + "]"
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public ReserveSkillStockResponse LoadJson(JsonData json)
        {
            // Returns the result of Parse without touching this instance.
            return ReserveSkillStockResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static ReserveSkillStockResponse Parse(string json)
        {
            return ReserveSkillStockResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static ReserveSkillStockResponse Parse(JsonData jsonData)
        {
            // The cast null only tells Create which type to build.
            return jsonData.Create((ReserveSkillStockResponse)null);
        }
    }
}
