/*
 * Carries the war match, entry team info and error message from registering a strife team.
 * ToString produces hand-built JSON output, and JSON input ends in JsonData.Create.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class RegisterStrifeTeamResponse : IJsonLoadable<RegisterStrifeTeamResponse>
	{
		public WarMatch WarMatch { get; set; }
		public StrifeEntryTeamInfo EntryTeamInfo { get; set; }
		public string ErrorMessage { get; set; }
		public override string ToString()
		{
			// Commas go only between entries, so the output is a single object with war_match,
			// entry_team_info and error_message in that order.
			var s = new string[] {
				"\"war_match\":" + this.WarMatch.ToJson(),
				"\"entry_team_info\":" + (EntryTeamInfo == null ? "null" : EntryTeamInfo.ToJson()),
				"\"error_message\":" + (ErrorMessage == null ? "null" : ErrorMessage.ToJson()),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public RegisterStrifeTeamResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static RegisterStrifeTeamResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static RegisterStrifeTeamResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<RegisterStrifeTeamResponse>();
		}
	}
}
