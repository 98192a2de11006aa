/*
 * Describes one alliance in a war listing and converts it to and from JSON: id, name and rate,
 * plus an optional rank, score, member count and rate difference. Three alias properties read and
 * write the same storage as AllianceRate, AllianceScore and MemberNum, so both names always see
 * the same value. Parsing runs from text through JsonMapper.ToObject to JsonExtensions.Create.
 * ToString writes only the seven wire fields.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class AllianceWarInfo : IJsonLoadable<AllianceWarInfo>
    {
        public AllianceWarInfo()
        {
        }

        public AllianceWarInfo(int allianceId, string allianceName, int allianceRate, int? nowWarAllianceRank, int? allianceScore, int? memberNum, int? rateDifference)
        {
            AllianceId = allianceId;
            AllianceName = allianceName;
            AllianceRate = allianceRate;
            NowWarAllianceRank = nowWarAllianceRank;
            AllianceScore = allianceScore;
            MemberNum = memberNum;
            RateDifference = rateDifference;
        }

        public int AllianceId { get; set; }

        public string AllianceName { get; set; }

        /// <summary>
        /// Also reachable as AverageRate; writing either one overwrites the other.
        /// </summary>
        public int AllianceRate { get; set; }

        public int? NowWarAllianceRank { get; set; }

        public int? AllianceScore { get; set; }

        public int? MemberNum { get; set; }

        /// <summary>
        /// RateDifference is the last wire field. The properties after it are aliases or
        /// client-side values with no snake_case key of their own.
        /// </summary>
        public int? RateDifference { get; set; }

        /// <summary>平均レート (AllianceRate)</summary>
        public int AverageRate { get { return AllianceRate; } set { AllianceRate = value; } }

        /// <summary>スコア (AllianceScore)</summary>
        public int? Score { get { return AllianceScore; } set { AllianceScore = value; } }

        /// <summary>人数 (MemberNum)</summary>
        public int? UserCount { get { return MemberNum; } set { MemberNum = value; } }

        /// <summary>城の数（サーバーは送らない）</summary>
        public int? CastleCount { get; set; }

        /// <summary>戦争の時間（サーバーは送らない）</summary>
        public string WarTime { get; set; }

        /// <summary>
        /// Fields are written in the fixed order alliance_id, alliance_name, alliance_rate, then
        /// the four nullable fields, each written as null when empty. The aliases, CastleCount and
        /// WarTime are not written, so a value set only in CastleCount or WarTime never appears in
        /// the output.
        /// </summary>
        public override string ToString()
        {
            string[] fields = new string[]
            {
                "\"alliance_id\":" + JsonExtensions.ToJson(AllianceId),
                "\"alliance_name\":" + JsonExtensions.ToJson(AllianceName),
                "\"alliance_rate\":" + JsonExtensions.ToJson(AllianceRate),
                "\"now_war_alliance_rank\":" + (!NowWarAllianceRank.HasValue ? "null" : JsonExtensions.ToJson(NowWarAllianceRank)),
                "\"alliance_score\":" + (!AllianceScore.HasValue ? "null" : JsonExtensions.ToJson(AllianceScore)),
                "\"member_num\":" + (!MemberNum.HasValue ? "null" : JsonExtensions.ToJson(MemberNum)),
                "\"rate_difference\":" + (!RateDifference.HasValue ? "null" : JsonExtensions.ToJson(RateDifference))
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Builds a new instance through Parse; this object keeps its old values.
        /// </summary>
        public AllianceWarInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static AllianceWarInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static AllianceWarInfo Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (AllianceWarInfo)null);
        }

        public static List<AllianceWarInfo> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<AllianceWarInfo>)null);
        }
    }
}
