/*
 * Holds the alliance and enemy score info plus per-tile counts for a strife map. ToString turns
 * them into JSON, and the Parse overloads build an instance from JSON.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetStrifeScoreResponse : IJsonLoadable<GetStrifeScoreResponse>
	{
		public WarScoreInfo AllianceScoreInfo { get; set; }
		public WarScoreInfo EnemyScoreInfo { get; set; }
		public List<WarTileCount> MapTileCounts { get; set; }
		public override string ToString()
		{
			// map_tile_counts is always written inside literal brackets from the list's elements,
			// so an empty list gives [] and a single count C gives [C].
			var s = new string[] {
				"\"alliance_score_info\":" + this.AllianceScoreInfo.ToJson(),
				"\"enemy_score_info\":" + this.EnemyScoreInfo.ToJson(),
				"\"map_tile_counts\":[" + string.Join(",", MapTileCounts.Select(i => i.ToJson()).ToArray()) + "]",
			};
			return "{" + string.Join(",", s) + "}";
		}
		public GetStrifeScoreResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static GetStrifeScoreResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetStrifeScoreResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetStrifeScoreResponse>();
		}
	}
}
