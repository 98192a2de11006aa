/*
 * Carries war member rankings for points, defence and attack, along with the ranking date, the
 * ally and opponent counts and the next update date. ToString converts them to JSON, and Parse and
 * LoadJson read them back from JSON.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetWarMemberInfoResponse : IJsonLoadable<GetWarMemberInfoResponse>
	{
		public WarRanking PointRanking { get; set; }
		public WarRanking DefenceRanking { get; set; }
		public WarRanking AttackRanking { get; set; }
		public string RankingDate { get; set; }
		public int? AllyNum { get; set; }
		public int? OpponentNum { get; set; }
		public string NextUpdateDate { get; set; }
		public override string ToString()
		{
			// Only ally_num, opponent_num and next_update_date have a null branch. With both
			// counts empty, they render as "ally_num":null,"opponent_num":null.
			var s = new string[] {
				"\"point_ranking\":" + this.PointRanking.ToJson(),
				"\"defence_ranking\":" + this.DefenceRanking.ToJson(),
				"\"attack_ranking\":" + this.AttackRanking.ToJson(),
				"\"ranking_date\":" + RankingDate.ToJson(),
				"\"ally_num\":" + (!AllyNum.HasValue ? "null" : AllyNum.ToJson()),
				"\"opponent_num\":" + (!OpponentNum.HasValue ? "null" : OpponentNum.ToJson()),
				"\"next_update_date\":" + (NextUpdateDate == null ? "null" : NextUpdateDate.ToJson()),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public GetWarMemberInfoResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static GetWarMemberInfoResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetWarMemberInfoResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetWarMemberInfoResponse>();
		}
	}
}
