/*
 * Holds one league duel result and converts it to and from JSON. The result covers the round, both
 * team names, win and loss counts, per-match and per-league results and an optional reward.
 * Parsing runs through JsonMapper.ToObject and then JsonExtensions.Create, while ToString writes
 * snake_case JSON by hand, one key per property.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class LeagueDuelReport : IJsonLoadable<LeagueDuelReport>
	{
		public LeagueDuelReport() {}
	
		/// <summary>
		/// Stores the given lists by reference. The parameterless constructor instead leaves the
		/// lists and reward null and the counts at zero.
		/// </summary>
		public LeagueDuelReport(string leagueTitle, int roundNumber, string ownTeamName, string opponentTeamName, int winCount, int loseCount, List<MatchResult> matchResults, List<LeagueResult> leagueResults, RewardItem leagueReward)
		{
			LeagueTitle = leagueTitle;
			RoundNumber = roundNumber;
			OwnTeamName = ownTeamName;
			OpponentTeamName = opponentTeamName;
			WinCount = winCount;
			LoseCount = loseCount;
			MatchResults = matchResults;
			LeagueResults = leagueResults;
			LeagueReward = leagueReward;
		}
	
		public string LeagueTitle { get; set; }
		public int RoundNumber { get; set; }
		public string OwnTeamName { get; set; }
		public string OpponentTeamName { get; set; }
		public int WinCount { get; set; }
		public int LoseCount { get; set; }
		public List<MatchResult> MatchResults { get; set; }
		public List<LeagueResult> LeagueResults { get; set; }
		public RewardItem LeagueReward { get; set; }
		
		public override string ToString()
		{
			// Each entry is a finished key:value fragment, and the entries are joined with commas
			// inside braces. match_results has no null branch, so MatchResults must be set before
			// this runs. LeagueResults and LeagueReward print a JSON null instead, and an empty
			// list prints [].
			var props = new string[] {
				"\"league_title\":" + JsonExtensions.ToJson(LeagueTitle),
				"\"round_number\":" + JsonExtensions.ToJson(RoundNumber),
				"\"own_team_name\":" + JsonExtensions.ToJson(OwnTeamName),
				"\"opponent_team_name\":" + JsonExtensions.ToJson(OpponentTeamName),
				"\"win_count\":" + JsonExtensions.ToJson(WinCount),
				"\"lose_count\":" + JsonExtensions.ToJson(LoseCount),
				"\"match_results\":[" + string.Join(",", MatchResults.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
				"\"league_results\":" + (LeagueResults == null ? "null" : "[" + string.Join(",", LeagueResults.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"league_reward\":" + (LeagueReward == null ? "null" : JsonExtensions.ToJson(LeagueReward)),
			};
			return "{" + string.Join(",", props) + "}";
		}
	
		/// <summary>
		/// Ignores this instance and returns a new one built by Parse, so callers must use the
		/// return value.
		/// </summary>
		public LeagueDuelReport LoadJson(JsonData json)
		{
			return Parse(json);
		}
	
		public static LeagueDuelReport Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
	
		public static LeagueDuelReport Parse(JsonData jsonData)
		{
			// The null cast only fixes the target type for Create; no existing object is passed
			// in.
			return JsonExtensions.Create(jsonData, (LeagueDuelReport)null);
		}
	
		public static List<LeagueDuelReport> ParseList(string json)
		{
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<LeagueDuelReport>)null);
		}
	}
}
