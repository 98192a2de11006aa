/*
 * Holds a team's detailed multi-battle record, including whether it is the viewer's own team and
 * an optional score and member count, and converts it to and from JSON. Text input is read by
 * JsonMapper.ToObject and mapped by Create. Output comes from the hand-built ToString.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;

namespace Solleren.TSS.RPC
{

    /// <summary>
	/// マルチバトルチーム詳細情報
	/// </summary>
	public class StrifeTeamInfo : IJsonLoadable<StrifeTeamInfo>
	{

        public StrifeTeamInfo() { }
		public StrifeTeamInfo(int teamId, string teamName, int teamRate, bool isOwn, int? teamScore, int? memberNum) { 
			this.TeamId = teamId;
			this.TeamName = teamName;
			this.TeamRate = teamRate;
			this.IsOwn = isOwn;
			this.TeamScore = teamScore;
			this.MemberNum = memberNum;
		}

		/// <summary>
		/// チームID
		/// </summary>
		public int TeamId { get; set; }
		/// <summary>
		/// チーム名
		/// </summary>
		public string TeamName { get; set; }
		/// <summary>
		/// チーム戦闘力
		/// </summary>
		public int TeamRate { get; set; }
		/// <summary>
		/// 自身のチームかどうか
		/// </summary>
		public bool IsOwn { get; set; }
		/// <summary>
		/// チーム戦績：勝ち点
		/// </summary>
		public int? TeamScore { get; set; }
		/// <summary>
		/// メンバー数
		/// </summary>
		public int? MemberNum { get; set; }

		public override string ToString() {
			// The six keys are written in the order the properties are declared. TeamScore and
			// MemberNum emit the literal null when unset, so a team with no score yields
			// "team_score":null and the key is kept rather than dropped.
			var values = new[]{
				"\"team_id\":" + this.TeamId.ToJson(),
				"\"team_name\":" + this.TeamName.ToJson(),
				"\"team_rate\":" + this.TeamRate.ToJson(),
				"\"is_own\":" + this.IsOwn.ToJson(),
				"\"team_score\":" + (this.TeamScore == null ? "null" : this.TeamScore.ToJson()),
				"\"member_num\":" + (this.MemberNum == null ? "null" : this.MemberNum.ToJson()),
			};

			return "{" + string.Join(",", values) + "}";
		}

		/// <summary>
		/// Returns a new instance from Parse and does not copy anything into this one.
		/// </summary>
		public StrifeTeamInfo LoadJson(JsonData json) {
			return Parse(json);
		}

		public static StrifeTeamInfo Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static StrifeTeamInfo Parse(JsonData jsonData) {
			return jsonData.Create<StrifeTeamInfo>();
		}
        
		public static List<StrifeTeamInfo> ParseList(string json) {
			return JsonMapper.ToObject(json).Create<List<StrifeTeamInfo>>();
		}
	}
}
