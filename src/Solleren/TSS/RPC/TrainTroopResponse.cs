/*
 * Holds an int action type and a QueueTroop, and converts them between JSON and C#. Parse(string)
 * runs JsonMapper.ToObject, Parse(JsonData) calls Create, and LoadJson forwards to Parse for
 * IJsonLoadable. ToString writes the pair back as a JSON object.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TrainTroopResponse : IJsonLoadable<TrainTroopResponse>
    {
        public TrainTroopResponse()
        {
        }
        
        /// <summary>
        /// action_type
        /// </summary>
        public int ActionType { get; set; }
        
        /// <summary>
        /// queue
        /// </summary>
        public QueueTroop Queue { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // Queue gets no null test before ToJson, so its null form is up to ToJson.
            var elements = new string[] {
                "\"action_type\":" + this.ActionType.ToJson(),
                "\"queue\":" + this.Queue.ToJson()
            };
            // Pairs A and B join as {A,B}.
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public TrainTroopResponse LoadJson(JsonData json)
        {
            // Leaves this instance untouched and returns the result of Parse.
            return TrainTroopResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static TrainTroopResponse Parse(string json)
        {
            return TrainTroopResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static TrainTroopResponse Parse(JsonData jsonData)
        {
            // The typed null names the class that Create builds.
            return jsonData.Create((TrainTroopResponse)null);
        }
    }
}
