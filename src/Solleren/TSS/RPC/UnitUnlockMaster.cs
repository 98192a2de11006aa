/*
 * Wraps a single message string. It is loaded from JSON through Parse or ParseList and written
 * back by ToString as an object with one message key.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class UnitUnlockMaster : IJsonLoadable<UnitUnlockMaster>
    {
        public UnitUnlockMaster(){}
        
        public UnitUnlockMaster(string message)
        {
            Message = message;
        }

        /// <summary>
        /// タイプ: string
        /// </summary>
        public string Message { get; set; }

        public override string ToString()
        {
            // With only one entry the join adds no comma, so the result is {"message":…} around
            // Message's ToJson text, with no null fallback.
            var strs = new string[]
            {
                "\"message\":" + Message.ToJson()
            };
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Returns a new object from Parse rather than loading into this one.
        /// </summary>
        public UnitUnlockMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static UnitUnlockMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static UnitUnlockMaster Parse(JsonData jsonData)
        {
            return jsonData.Create<UnitUnlockMaster>();
        }

        public static System.Collections.Generic.List<UnitUnlockMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<UnitUnlockMaster>>();
        }
    }
}
