/*
 * Holds no data and converts to JSON as an empty object. Parse(string) turns text into JsonData
 * with JsonMapper, Parse(JsonData) passes it to Create, and LoadJson forwards to Parse for
 * IJsonLoadable users.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class SetWarCardsResponse : IJsonLoadable<SetWarCardsResponse>
    {
        public SetWarCardsResponse()
        {
        }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // The result is always {}, because there are no properties whose values could be
            // written.
            return "{}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public SetWarCardsResponse LoadJson(JsonData json)
        {
            return SetWarCardsResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static SetWarCardsResponse Parse(string json)
        {
            // Malformed text fails in JsonMapper.ToObject before Create runs.
            return SetWarCardsResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static SetWarCardsResponse Parse(JsonData jsonData)
        {
            // The typed null tells Create which class to build.
            return jsonData.Create((SetWarCardsResponse)null);
        }
    }
}
