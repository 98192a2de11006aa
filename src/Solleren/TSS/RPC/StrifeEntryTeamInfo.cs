/*
 * Describes a multi-battle team entry with its id, name, combat rate and member list, and converts
 * it to and from JSON. ToString assembles the four fields by hand. Parse, ParseList and LoadJson
 * all go through JsonMapper.ToObject or Parse(JsonData), and from there to Create.
 */
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{

    /// <summary>
	/// マルチバトルチーム情報
	/// </summary>
	public class StrifeEntryTeamInfo : IJsonLoadable<StrifeEntryTeamInfo>
	{

        public StrifeEntryTeamInfo() { }
		public StrifeEntryTeamInfo(int teamId, string teamName, int teamRate, List<StrifeTeamMemberInfo> memberInfos) { 
			this.TeamId = teamId;
			this.TeamName = teamName;
			this.TeamRate = teamRate;
			this.MemberInfos = memberInfos;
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
		/// 戦闘力
		/// </summary>
		public int TeamRate { get; set; }
		/// <summary>
		/// チーム参加人物の配列
		/// </summary>
		public List<StrifeTeamMemberInfo> MemberInfos { get; set; }

		public override string ToString() {
			// Members are turned into JSON one at a time and wrapped in brackets, so two members
			// give [a,b] and an empty list gives [].
			var values = new[]{
				"\"team_id\":" + this.TeamId.ToJson(),
				"\"team_name\":" + this.TeamName.ToJson(),
				"\"team_rate\":" + this.TeamRate.ToJson(),
				"\"member_infos\":[" + string.Join(",", this.MemberInfos.Select(i => i.ToJson()).ToArray()) + "]",
			};

			return "{" + string.Join(",", values) + "}";
		}

		public StrifeEntryTeamInfo LoadJson(JsonData json) {
			return Parse(json);
		}

		public static StrifeEntryTeamInfo Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static StrifeEntryTeamInfo Parse(JsonData jsonData) {
			return jsonData.Create<StrifeEntryTeamInfo>();
		}

		/// <summary>
		/// Parses the text once, then asks Create for the whole list of teams in one step rather
		/// than calling Parse for each item.
		/// </summary>
		public static List<StrifeEntryTeamInfo> ParseList(string json) {
			return JsonMapper.ToObject(json).Create<List<StrifeEntryTeamInfo>>();
		}
	}
}
