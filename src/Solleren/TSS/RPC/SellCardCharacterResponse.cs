/*
 * Bundles a UserPoint, a ResourceSet and a list of CardCharacter objects for JSON exchange.
 * Parsing runs from text through JsonMapper.ToObject into Parse(JsonData) and then Create, and
 * LoadJson gives the IJsonLoadable route. ToString writes user_point, resource and change_card in
 * that order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class SellCardCharacterResponse : IJsonLoadable<SellCardCharacterResponse>
    {
        public SellCardCharacterResponse()
        {
        }
        
        /// <summary>
        /// user_point
        /// </summary>
        public UserPoint UserPoint { get; set; }
        
        /// <summary>
        /// resource
        /// </summary>
        public ResourceSet Resource { get; set; }
        
        /// <summary>
        /// change_card
        /// </summary>
        public List<CardCharacter> ChangeCard { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // UserPoint and Resource go straight to ToJson without a null test, while ChangeCard
            // is checked first and prints null, [] or [a,b] for a null, empty or two-item list.
            var elements = new string[] {
                "\"user_point\":" + this.UserPoint.ToJson(),
                "\"resource\":" + this.Resource.ToJson(),
                "\"change_card\":" + ((ChangeCard == null) ? "null" : "[" + string.Join(",", ChangeCard.Select(i => i.ToJson()).ToArray()) + "]")
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public SellCardCharacterResponse LoadJson(JsonData json)
        {
            // This instance stays unchanged, and the parsed object is returned.
            return SellCardCharacterResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static SellCardCharacterResponse Parse(string json)
        {
            return SellCardCharacterResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static SellCardCharacterResponse Parse(JsonData jsonData)
        {
            // The typed null picks the class Create produces and passes no data.
            return jsonData.Create((SellCardCharacterResponse)null);
        }
    }
}
