/*
 * Pairs a team id with that team's score. Parse and ParseList read it from JSON through
 * JsonMapper.ToObject and JsonData.Create, and ToString writes it back as
 * {"team_id":…,"team_score":…}.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TeamStrifeScore : IJsonLoadable<TeamStrifeScore>
    {
        public TeamStrifeScore(){}
        
        public TeamStrifeScore(int teamId, int teamScore)
        {
            TeamId = teamId;
            TeamScore = teamScore;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int TeamId { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int TeamScore { get; set; }

        public override string ToString()
        {
            // Both values are ints, so no null handling is needed and the output always has
            // exactly these two entries.
            var strs = new string[]
            {
                "\"team_id\":" + TeamId.ToJson(),
                "\"team_score\":" + TeamScore.ToJson()
            };
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Returns Parse's result and leaves the receiver untouched.
        /// </summary>
        public TeamStrifeScore LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TeamStrifeScore Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TeamStrifeScore Parse(JsonData jsonData)
        {
            return jsonData.Create<TeamStrifeScore>();
        }

        public static System.Collections.Generic.List<TeamStrifeScore> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TeamStrifeScore>>();
        }
    }
}
