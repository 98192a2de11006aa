/*
 * Carries an int action type and a QueueBattle, turned into objects by Parse and into JSON text by
 * ToString. Parse(string) runs JsonMapper.ToObject and passes the tree on, and Parse(JsonData)
 * builds the instance with Create. LoadJson calls Parse for the IJsonLoadable interface.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class DispatchStrifeUnitResponse : IJsonLoadable<DispatchStrifeUnitResponse>
    {
        public DispatchStrifeUnitResponse()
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
            // ActionType is an int, so it always has a value to write, while Queue has no null
            // test before ToJson.
            var elements = new string[] {
                "\"action_type\":" + this.ActionType.ToJson(),
                "\"queue\":" + this.Queue.ToJson()
            };
            // The pairs are comma-joined and wrapped in braces to form one JSON object.
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public DispatchStrifeUnitResponse LoadJson(JsonData json)
        {
            return DispatchStrifeUnitResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static DispatchStrifeUnitResponse Parse(string json)
        {
            return DispatchStrifeUnitResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static DispatchStrifeUnitResponse Parse(JsonData jsonData)
        {
            // Casting null to this type only steers Create to the right class.
            return jsonData.Create((DispatchStrifeUnitResponse)null);
        }
    }
}
