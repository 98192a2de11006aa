/*
 * Carries a list of strife entry team infos. ToString renders it as a JSON array under
 * entry_team_infos, and the Parse overloads rebuild an instance from JSON.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetStrifeEntryTeamInfoListResponse : IJsonLoadable<GetStrifeEntryTeamInfoListResponse>
	{
		public List<StrifeEntryTeamInfo> EntryTeamInfos { get; set; }
		public override string ToString()
		{
			// Elements are joined with commas, so two teams A and B give [A,B]. A null list is
			// written as null instead of as an array.
			var s = new string[] {
				"\"entry_team_infos\":" + (EntryTeamInfos == null ? "null" : ("[" + string.Join(",", EntryTeamInfos.Select(i => i.ToJson()).ToArray()) + "]")),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public GetStrifeEntryTeamInfoListResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static GetStrifeEntryTeamInfoListResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetStrifeEntryTeamInfoListResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetStrifeEntryTeamInfoListResponse>();
		}
	}
}
