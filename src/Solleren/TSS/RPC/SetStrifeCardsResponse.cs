/*
 * Carries no data, so parsing yields a typed empty object and ToString yields {}. Text runs
 * through JsonMapper.ToObject in Parse(string), and the resulting JsonData reaches Create in
 * Parse(JsonData). LoadJson gives IJsonLoadable the same route.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class SetStrifeCardsResponse : IJsonLoadable<SetStrifeCardsResponse>
    {
        public SetStrifeCardsResponse()
        {
        }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // The output is constant, since the class has no properties to write.
            return "{}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public SetStrifeCardsResponse LoadJson(JsonData json)
        {
            // Returns the parsed object, and this instance is not read.
            return SetStrifeCardsResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static SetStrifeCardsResponse Parse(string json)
        {
            return SetStrifeCardsResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static SetStrifeCardsResponse Parse(JsonData jsonData)
        {
            // Only the type of the cast null matters here.
            return jsonData.Create((SetStrifeCardsResponse)null);
        }
    }
}
