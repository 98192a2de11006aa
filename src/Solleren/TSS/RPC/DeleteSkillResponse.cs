/*
 * Has no data properties, so it only gives JSON parsing a typed result and prints as an empty
 * object. Parse(string) feeds JsonMapper output to Parse(JsonData), which calls Create, and
 * LoadJson routes there too.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class DeleteSkillResponse : IJsonLoadable<DeleteSkillResponse>
    {
        public DeleteSkillResponse()
        {
        }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // With no properties there is nothing to join, so the text is always the fixed {}
            // whatever JSON was parsed.
            return "{}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public DeleteSkillResponse LoadJson(JsonData json)
        {
            return DeleteSkillResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static DeleteSkillResponse Parse(string json)
        {
            return DeleteSkillResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static DeleteSkillResponse Parse(JsonData jsonData)
        {
            // The typed null picks the class for Create.
            return jsonData.Create((DeleteSkillResponse)null);
        }
    }
}
