/*
 * Records one opponent team and whether that match was won. It offers the same hand-written JSON
 * output and Parse, ParseList and LoadJson entry points as the other records in this namespace.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class LeagueResult : IJsonLoadable<LeagueResult>
	{
		public LeagueResult() {}
	
		public LeagueResult(string opponentTeamName, bool isWin)
		{
			OpponentTeamName = opponentTeamName;
			IsWin = isWin;
		}
	
		public string OpponentTeamName { get; set; }
		public bool IsWin { get; set; }
		
		/// <summary>
		/// Writes the keys opponent_team_name and is_win. OpponentTeamName goes to ToJson without a
		/// null branch.
		/// </summary>
		public override string ToString()
		{
			var props = new string[] {
				"\"opponent_team_name\":" + JsonExtensions.ToJson(OpponentTeamName),
				"\"is_win\":" + JsonExtensions.ToJson(IsWin),
			};
			return "{" + string.Join(",", props) + "}";
		}
	
		/// <summary>
		/// Returns a freshly parsed object and leaves this one unchanged.
		/// </summary>
		public LeagueResult LoadJson(JsonData json)
		{
			return Parse(json);
		}
	
		public static LeagueResult Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
	
		public static LeagueResult Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (LeagueResult)null);
		}
	
		public static List<LeagueResult> ParseList(string json)
		{
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<LeagueResult>)null);
		}
	}
}
