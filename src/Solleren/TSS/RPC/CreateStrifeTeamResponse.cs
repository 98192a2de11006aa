/*
 * Carries the reply to creating a strife team. ToString hand-builds a JSON object from the three
 * properties, and every parse path ends in JsonData.Create, which returns a new instance.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class CreateStrifeTeamResponse : IJsonLoadable<CreateStrifeTeamResponse>
	{
		public WarMatch WarMatch { get; set; }
		public StrifeEntryTeamInfo EntryTeamInfo { get; set; }
		public string ErrorMessage { get; set; }
		public override string ToString()
		{
			// A null team info or error message is written as the literal null rather than left
			// out, so the output always has the same three keys.
			var s = new string[] {
				"\"war_match\":" + this.WarMatch.ToJson(),
				"\"entry_team_info\":" + (EntryTeamInfo == null ? "null" : EntryTeamInfo.ToJson()),
				"\"error_message\":" + (ErrorMessage == null ? "null" : ErrorMessage.ToJson()),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public CreateStrifeTeamResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static CreateStrifeTeamResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static CreateStrifeTeamResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<CreateStrifeTeamResponse>();
		}
	}
}
