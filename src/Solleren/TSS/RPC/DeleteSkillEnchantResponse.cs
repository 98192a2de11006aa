/*
 * Wraps a single Skill for JSON. Parse(string) turns text into JsonData, Parse(JsonData) hands it
 * to Create, and LoadJson serves IJsonLoadable by calling Parse. ToString writes the skill back as
 * a one-key JSON object.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class DeleteSkillEnchantResponse : IJsonLoadable<DeleteSkillEnchantResponse>
    {
        public DeleteSkillEnchantResponse()
        {
        }
        
        /// <summary>
        /// skill
        /// </summary>
        public Skill Skill { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // With one element Join adds no comma, so the output is just {"skill": followed by the
            // Skill's JSON and a closing brace.
            var elements = new string[] {
                "\"skill\":" + this.Skill.ToJson()
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public DeleteSkillEnchantResponse LoadJson(JsonData json)
        {
            // Reads nothing from this instance, and the parsed object comes back as the return
            // value.
            return DeleteSkillEnchantResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static DeleteSkillEnchantResponse Parse(string json)
        {
            return DeleteSkillEnchantResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static DeleteSkillEnchantResponse Parse(JsonData jsonData)
        {
            // The null is cast only so Create knows which type to build.
            return jsonData.Create((DeleteSkillEnchantResponse)null);
        }
    }
}
