/*
 * Moves an int action type and a QueueBattle between JSON and C#. JSON text enters through
 * Parse(string), becomes JsonData via JsonMapper, and reaches Create in Parse(JsonData). LoadJson
 * is the IJsonLoadable hook onto that path, and ToString produces the matching JSON object.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class DispatchUnitResponse : IJsonLoadable<DispatchUnitResponse>
    {
        public DispatchUnitResponse()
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
            // Each element is a "key":value pair whose key is a literal, and the output follows
            // this array's order.
            var elements = new string[] {
                "\"action_type\":" + this.ActionType.ToJson(),
                "\"queue\":" + this.Queue.ToJson()
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public DispatchUnitResponse LoadJson(JsonData json)
        {
            // The current object is not filled in; the parsed result is returned instead.
            return DispatchUnitResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static DispatchUnitResponse Parse(string json)
        {
            return DispatchUnitResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static DispatchUnitResponse Parse(JsonData jsonData)
        {
            // The typed null tells Create which class to build and passes no existing object.
            return jsonData.Create((DispatchUnitResponse)null);
        }
    }
}
