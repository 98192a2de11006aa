/*
 * Holds match entries, the opponent team's display name and the count of matches already played,
 * all read from a JSON reply. Parse(string) turns text into JsonData for Parse(JsonData), which
 * LoadJson reuses, and ToString writes the three values back as a JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class GetLeagueDuelMemberOrderInfoResponse : IJsonLoadable<GetLeagueDuelMemberOrderInfoResponse>
  {

    public GetLeagueDuelMemberOrderInfoResponse()
    {
    }

    // 対戦情報
    public List<LeagueDuelMatchInfo> LeagueDuelMatchInfo { get; set; }

    // 対戦相手のチームの表示名称
    public string OpponentTeamName { get; set; }

    // 消化済みの対戦数
    public int FinishedMatchCount { get; set; }

    public override string ToString()
    {
      // The match list has no null guard, so it must be set before ToString is called. Each
      // entry's ToJson output is joined with commas inside brackets.
      var values = new string[]
      {
        "\"league_duel_match_Info\":[" + string.Join(",", LeagueDuelMatchInfo.Select(i => i.ToJson()).ToArray()) + "]",
        "\"opponent_team_name\":" + this.OpponentTeamName.ToJson(),
        "\"finished_match_count\":" + this.FinishedMatchCount.ToJson(),
      };
      return "{" + string.Join(",", values) + "}";
    }

    public GetLeagueDuelMemberOrderInfoResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static GetLeagueDuelMemberOrderInfoResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static GetLeagueDuelMemberOrderInfoResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((GetLeagueDuelMemberOrderInfoResponse)null);
    }
  }
}
