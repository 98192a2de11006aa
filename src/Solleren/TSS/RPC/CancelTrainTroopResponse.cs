/*
 * Maps an int action type and a ResourceStatus between JSON and C#. Parsing runs from string to
 * JsonData via JsonMapper, then from JsonData to an instance via Create. LoadJson offers the same
 * through the IJsonLoadable interface, and ToString serializes the two properties back into a
 * braces-wrapped JSON object.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class CancelTrainTroopResponse : IJsonLoadable<CancelTrainTroopResponse>
    {
        public CancelTrainTroopResponse()
        {
        }
        
        /// <summary>
        /// action_type
        /// </summary>
        public int ActionType { get; set; }
        
        /// <summary>
        /// resource_status
        /// </summary>
        public ResourceStatus ResourceStatus { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // ResourceStatus is not null-checked before ToJson, so what a null value produces
            // depends on ToJson.
            var elements = new string[] {
                "\"action_type\":" + this.ActionType.ToJson(),
                "\"resource_status\":" + this.ResourceStatus.ToJson()
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public CancelTrainTroopResponse LoadJson(JsonData json)
        {
            // Returns a separate object from Parse and leaves this one untouched.
            return CancelTrainTroopResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static CancelTrainTroopResponse Parse(string json)
        {
            return CancelTrainTroopResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static CancelTrainTroopResponse Parse(JsonData jsonData)
        {
            // Casting null to the class type only selects the type Create works on.
            return jsonData.Create((CancelTrainTroopResponse)null);
        }
    }
}
