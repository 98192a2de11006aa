/*
 * Pairs a CardCharacter with a help message string and converts them between JSON and objects.
 * Parse(string) uses JsonMapper.ToObject, Parse(JsonData) calls Create, and LoadJson forwards to
 * Parse for IJsonLoadable. ToString writes card and help_message as a JSON object.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class UnionSkillEnchantResponse : IJsonLoadable<UnionSkillEnchantResponse>
    {
        public UnionSkillEnchantResponse()
        {
        }
        
        /// <summary>
        /// card
        /// </summary>
        public CardCharacter Card { get; set; }
        
        /// <summary>
        /// help_message
        /// </summary>
        public string HelpMessage { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // Neither Card nor HelpMessage is null-tested, so what a null value produces is left
            // to ToJson.
            var elements = new string[] {
                "\"card\":" + this.Card.ToJson(),
                "\"help_message\":" + this.HelpMessage.ToJson()
            };
            // The two pairs are joined with one comma inside the braces.
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public UnionSkillEnchantResponse LoadJson(JsonData json)
        {
            // Returns the parsed result and ignores this instance.
            return UnionSkillEnchantResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static UnionSkillEnchantResponse Parse(string json)
        {
            return UnionSkillEnchantResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static UnionSkillEnchantResponse Parse(JsonData jsonData)
        {
            // The typed null just names the class for Create.
            return jsonData.Create((UnionSkillEnchantResponse)null);
        }
    }
}
