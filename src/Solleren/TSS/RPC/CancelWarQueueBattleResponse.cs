/*
 * Holds an int action type and a QueueBattle, read from JSON by Parse and written to JSON by
 * ToString. Parse(string) is the text entry and Parse(JsonData) the tree entry, and both end in
 * one Create call. LoadJson wraps Parse(JsonData) for IJsonLoadable.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class CancelWarQueueBattleResponse : IJsonLoadable<CancelWarQueueBattleResponse>
    {
        public CancelWarQueueBattleResponse()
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
            // Keys are fixed snake_case literals, so renaming a property changes nothing in the
            // output unless these strings change too.
            var elements = new string[] {
                "\"action_type\":" + this.ActionType.ToJson(),
                "\"queue\":" + this.Queue.ToJson()
            };
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public CancelWarQueueBattleResponse LoadJson(JsonData json)
        {
            // Any JsonData accepted by Parse works here, and this instance's own fields play no
            // part.
            return CancelWarQueueBattleResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static CancelWarQueueBattleResponse Parse(string json)
        {
            return CancelWarQueueBattleResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static CancelWarQueueBattleResponse Parse(JsonData jsonData)
        {
            // The null argument carries only its static type, which picks what Create builds.
            return jsonData.Create((CancelWarQueueBattleResponse)null);
        }
    }
}
