/*
 * Carries a CardCharacter and a help message string between JSON and C#. Parsing runs
 * JsonMapper.ToObject in Parse(string), then Create in Parse(JsonData). LoadJson exposes that path
 * for IJsonLoadable, and ToString writes the two properties back out as a JSON object keyed card
 * and help_message.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class UnionSkillLimitBreakResponse : IJsonLoadable<UnionSkillLimitBreakResponse>
    {
        public UnionSkillLimitBreakResponse()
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
            // Card and HelpMessage go to ToJson unchecked, so a null value prints however ToJson
            // handles null.
            var elements = new string[] {
                "\"card\":" + this.Card.ToJson(),
                "\"help_message\":" + this.HelpMessage.ToJson()
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public UnionSkillLimitBreakResponse LoadJson(JsonData json)
        {
            // Nothing on this instance is read or set, so keep the returned object.
            return UnionSkillLimitBreakResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static UnionSkillLimitBreakResponse Parse(string json)
        {
            return UnionSkillLimitBreakResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static UnionSkillLimitBreakResponse Parse(JsonData jsonData)
        {
            // Only the cast's static type reaches Create as information.
            return jsonData.Create((UnionSkillLimitBreakResponse)null);
        }
    }
}
