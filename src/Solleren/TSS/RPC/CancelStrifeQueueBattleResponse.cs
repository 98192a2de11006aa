/*
 * Converts between JSON and an object holding an int action type and a QueueBattle. Text goes
 * through JsonMapper.ToObject into Parse(JsonData) and then to Create. ToString emits both fields
 * as one JSON object keyed action_type and queue. LoadJson is the instance entry point
 * IJsonLoadable asks for, and it defers to Parse.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class CancelStrifeQueueBattleResponse : IJsonLoadable<CancelStrifeQueueBattleResponse>
    {
        public CancelStrifeQueueBattleResponse()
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
            // Each entry is a finished "key":value pair, and the order of entries here sets the
            // order in the output.
            var elements = new string[] {
                "\"action_type\":" + this.ActionType.ToJson(),
                "\"queue\":" + this.Queue.ToJson()
            };
            // With pairs A and B the result is {A,B}, because Join adds no comma after the last
            // pair.
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public CancelStrifeQueueBattleResponse LoadJson(JsonData json)
        {
            return CancelStrifeQueueBattleResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static CancelStrifeQueueBattleResponse Parse(string json)
        {
            // Malformed text fails inside JsonMapper.ToObject, before Create is reached.
            return CancelStrifeQueueBattleResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static CancelStrifeQueueBattleResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((CancelStrifeQueueBattleResponse)null);
        }
    }
}
