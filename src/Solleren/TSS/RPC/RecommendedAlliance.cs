/*
 * A record for one suggested alliance: the alliance, its leader's name, current and maximum member
 * counts, mood and experience ids, and a description. Two boolean flags sit beside the server
 * fields. The constructor does not set them, so they start false, and ToString does not write
 * them. Parsing and ToString follow the same pattern as the other RPC records.
 */
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Solleren.TSS.RPC
{
    public class RecommendedAlliance : IJsonLoadable<RecommendedAlliance>
    {
        public RecommendedAlliance() { }

        public RecommendedAlliance(Alliance alliance, string leaderName, int member, int maxMember, int moodId, int experienceId, string description)
        {
            Alliance = alliance;
            LeaderName = leaderName;
            Member = member;
            MaxMember = maxMember;
            MoodId = moodId;
            ExperienceId = experienceId;
            Description = description;
        }

        /// <summary>
        /// IsJoinRequested and IsChecked are not part of the constructor or the ToString output.
        /// </summary>
        public bool IsJoinRequested { get; set; }
        public bool IsChecked { get; set; }
        public Alliance Alliance { get; set; }
        public string LeaderName { get; set; }
        /// <summary>
        /// Member and MaxMember are stored as given; nothing here compares or bounds them.
        /// </summary>
        public int Member { get; set; }
        public int MaxMember { get; set; }
        public int MoodId { get; set; }
        public int ExperienceId { get; set; }
        public string Description { get; set; }

        public override string ToString()
        {
            // Description alone is written as the literal null when unset; every other field goes
            // straight to ToJson.
            String[] formattedValues =
            {
                "\"alliance\":" + JsonExtensions.ToJson(Alliance),
                "\"leader_name\":" + JsonExtensions.ToJson(LeaderName),
                "\"member\":" + JsonExtensions.ToJson(Member),
                "\"max_member\":" + JsonExtensions.ToJson(MaxMember),
                "\"mood_id\":" + JsonExtensions.ToJson(MoodId),
                "\"experience_id\":" + JsonExtensions.ToJson(ExperienceId),
                "\"description\":" + (Description == null ? "null" : JsonExtensions.ToJson(Description))
            };
            return "{" + string.Join(",", formattedValues) + "}";
        }

        /// <summary>
        /// Returns the parsed result without filling this instance.
        /// </summary>
        public RecommendedAlliance LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static RecommendedAlliance Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static RecommendedAlliance Parse(JsonData jsonData)
        {
            return jsonData.Create<RecommendedAlliance>();
        }

        /// <summary>
        /// Expects a top-level JSON array.
        /// </summary>
        public static List<RecommendedAlliance> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<RecommendedAlliance>>();
        }

    }
}
