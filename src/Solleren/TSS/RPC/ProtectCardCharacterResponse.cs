/*
 * Declares no data properties, so it serves as a typed, empty result for JSON parsing and prints
 * as {}. Parse(string) converts text through JsonMapper and hands the tree to Parse(JsonData),
 * which calls Create. LoadJson reaches the same Parse.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class ProtectCardCharacterResponse : IJsonLoadable<ProtectCardCharacterResponse>
    {
        public ProtectCardCharacterResponse()
        {
        }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // The class has no properties, so fields in parsed JSON have nowhere to land and the
            // text is always {}.
            return "{}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public ProtectCardCharacterResponse LoadJson(JsonData json)
        {
            return ProtectCardCharacterResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static ProtectCardCharacterResponse Parse(string json)
        {
            return ProtectCardCharacterResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static ProtectCardCharacterResponse Parse(JsonData jsonData)
        {
            // The typed null names the class for Create.
            return jsonData.Create((ProtectCardCharacterResponse)null);
        }
    }
}
