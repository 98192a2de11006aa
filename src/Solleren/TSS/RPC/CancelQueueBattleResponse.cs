/*
 * Maps an int action type and a QueueBattle to and from JSON. Parse(string) builds a JsonData tree
 * with JsonMapper and passes it to Parse(JsonData), which calls Create. LoadJson reaches the same
 * path for IJsonLoadable callers, and ToString writes the fields back as a JSON object.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class CancelQueueBattleResponse : IJsonLoadable<CancelQueueBattleResponse>
    {
        public CancelQueueBattleResponse()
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
            // Queue reaches ToJson with no null test, so a null Queue is written however ToJson
            // treats null.
            var elements = new string[] {
                "\"action_type\":" + this.ActionType.ToJson(),
                "\"queue\":" + this.Queue.ToJson()
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public CancelQueueBattleResponse LoadJson(JsonData json)
        {
            // Nothing on this instance is read or changed, so the caller must keep the returned
            // object.
            return CancelQueueBattleResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static CancelQueueBattleResponse Parse(string json)
        {
            return CancelQueueBattleResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static CancelQueueBattleResponse Parse(JsonData jsonData)
        {
            // The typed null holds no data and only tells Create which type to build.
            return jsonData.Create((CancelQueueBattleResponse)null);
        }
    }
}
