/*
 * Stores an int action type and a QueueBattle, with Parse reading them from JSON and ToString
 * writing them back out. Parse(string) converts text with JsonMapper, and Parse(JsonData) calls
 * Create. LoadJson forwards to Parse to satisfy IJsonLoadable.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class DispatchWarUnitResponse : IJsonLoadable<DispatchWarUnitResponse>
    {
        public DispatchWarUnitResponse()
        {
        }
        
        /// <summary>
        /// action_type
        /// </summary>
        public int ActionType { get; set; }
        
        /// <summary>
        /// queue
        /// </summary>
        public QueueBattle Queue { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // Queue is given to ToJson as is, with no null test, so null handling lies with
            // ToJson.
            var elements = new string[] {
                "\"action_type\":" + this.ActionType.ToJson(),
                "\"queue\":" + this.Queue.ToJson()
            };
            // For two pairs A and B the result is {A,B}.
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public DispatchWarUnitResponse LoadJson(JsonData json)
        {
            // Ignores this instance and returns the result of Parse.
            return DispatchWarUnitResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static DispatchWarUnitResponse Parse(string json)
        {
            // Bad JSON text fails in JsonMapper.ToObject before any instance is built.
            return DispatchWarUnitResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static DispatchWarUnitResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((DispatchWarUnitResponse)null);
        }
    }
}
