/*
 * Has no properties, so it gives JSON parsing a typed, empty result and always prints as {}.
 * Parse(string) converts text with JsonMapper and passes the tree to Parse(JsonData), which calls
 * Create, and LoadJson reaches the same method.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class SetBirthdateResponse : IJsonLoadable<SetBirthdateResponse>
    {
        public SetBirthdateResponse()
        {
        }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // There are no properties to serialize, so the text is the same whatever JSON was
            // parsed.
            return "{}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public SetBirthdateResponse LoadJson(JsonData json)
        {
            return SetBirthdateResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static SetBirthdateResponse Parse(string json)
        {
            return SetBirthdateResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static SetBirthdateResponse Parse(JsonData jsonData)
        {
            // The null cast only names the type for Create.
            return jsonData.Create((SetBirthdateResponse)null);
        }
    }
}
