/*
 * A rank paired with an amount. It is read from JSON through Parse or ParseList and written back
 * by ToString as {"rank":…,"amount":…}.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TrophyInfo : IJsonLoadable<TrophyInfo>
    {
        public TrophyInfo(){}
        
        public TrophyInfo(int rank, int amount)
        {
            Rank = rank;
            Amount = amount;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int Rank { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int Amount { get; set; }

        public override string ToString()
        {
            // Both fields are non-nullable ints, so there is no null fallback, and the key order
            // is fixed as rank then amount.
            var strs = new string[]
            {
                "\"rank\":" + Rank.ToJson(),
                "\"amount\":" + Amount.ToJson()
            };
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Returns a separate TrophyInfo built by Parse; nothing is written into the receiver.
        /// </summary>
        public TrophyInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TrophyInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TrophyInfo Parse(JsonData jsonData)
        {
            return jsonData.Create<TrophyInfo>();
        }

        public static System.Collections.Generic.List<TrophyInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TrophyInfo>>();
        }
    }
}
