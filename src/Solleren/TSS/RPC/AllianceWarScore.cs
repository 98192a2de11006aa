/*
 * Pairs an alliance id with its integer war score and moves the pair between JSON text and
 * objects. Parse and ParseList pass JsonMapper.ToObject output to JsonExtensions.Create. ToString
 * builds the object by hand with the keys alliance_id and alliance_score.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class AllianceWarScore : IJsonLoadable<AllianceWarScore>
    {
        public AllianceWarScore()
        {
        }

        public AllianceWarScore(int allianceId, int allianceScore)
        {
            AllianceId = allianceId;
            AllianceScore = allianceScore;
        }

        public int AllianceId { get; set; }

        /// <summary>
        /// This score is non-nullable, unlike AllianceScore on AllianceWarInfo, so ToString never
        /// writes null for it here.
        /// </summary>
        public int AllianceScore { get; set; }

        public override string ToString()
        {
            string[] fields = new string[]
            {
                "\"alliance_id\":" + JsonExtensions.ToJson(AllianceId),
                "\"alliance_score\":" + JsonExtensions.ToJson(AllianceScore)
            };
            return "{" + string.Join(",", fields) + "}";
        }

        public AllianceWarScore LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static AllianceWarScore Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static AllianceWarScore Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (AllianceWarScore)null);
        }

        public static List<AllianceWarScore> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<AllianceWarScore>)null);
        }
    }
}
