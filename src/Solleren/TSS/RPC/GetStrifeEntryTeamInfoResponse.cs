/*
 * Wraps one strife entry team info. ToString serializes it into a single-key JSON object, and
 * Parse or LoadJson deserialize it.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetStrifeEntryTeamInfoResponse : IJsonLoadable<GetStrifeEntryTeamInfoResponse>
	{
		public StrifeEntryTeamInfo EntryTeamInfo { get; set; }
		public override string ToString()
		{
			// The null check keeps a missing team from reaching ToJson and writes the literal null
			// in its place.
			var s = new string[] {
				"\"entry_team_info\":" + (EntryTeamInfo == null ? "null" : EntryTeamInfo.ToJson()),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public GetStrifeEntryTeamInfoResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static GetStrifeEntryTeamInfoResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetStrifeEntryTeamInfoResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetStrifeEntryTeamInfoResponse>();
		}
	}
}
