/*
 * Holds a list of CardCharacter objects and converts it between JSON and C#. Parsing runs
 * JsonMapper.ToObject, Parse(JsonData) and Create in that order, with LoadJson as the
 * IJsonLoadable route. ToString emits the list as an array under the card key.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GetCardCharacterResponse : IJsonLoadable<GetCardCharacterResponse>
    {
        public GetCardCharacterResponse()
        {
        }
        
        /// <summary>
        /// card
        /// </summary>
        public List<CardCharacter> Card { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // A null Card gives null, an empty list gives [], and three cards give [a,b,c], with
            // each item written by its own ToJson.
            var elements = new string[] {
                "\"card\":" + ((Card == null) ? "null" : "[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]")
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public GetCardCharacterResponse LoadJson(JsonData json)
        {
            // Returns the parsed object and leaves this one unchanged.
            return GetCardCharacterResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static GetCardCharacterResponse Parse(string json)
        {
            return GetCardCharacterResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static GetCardCharacterResponse Parse(JsonData jsonData)
        {
            // The null only fixes the target type for Create.
            return jsonData.Create((GetCardCharacterResponse)null);
        }
    }
}
