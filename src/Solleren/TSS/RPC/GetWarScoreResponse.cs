/*
 * Bundles alliance and enemy war score info with the map's tile counts. ToString serializes them
 * into a three-key JSON object, and the Parse overloads parse them back.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetWarScoreResponse : IJsonLoadable<GetWarScoreResponse>
	{
		public WarScoreInfo AllianceScoreInfo { get; set; }
		public WarScoreInfo EnemyScoreInfo { get; set; }
		public List<WarTileCount> MapTileCounts { get; set; }
		public override string ToString()
		{
			// Tile counts are joined with commas inside literal brackets, so three counts A, B and
			// C produce [A,B,C].
			var s = new string[] {
				"\"alliance_score_info\":" + this.AllianceScoreInfo.ToJson(),
				"\"enemy_score_info\":" + this.EnemyScoreInfo.ToJson(),
				"\"map_tile_counts\":[" + string.Join(",", MapTileCounts.Select(i => i.ToJson()).ToArray()) + "]",
			};
			return "{" + string.Join(",", s) + "}";
		}
		public GetWarScoreResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static GetWarScoreResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetWarScoreResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetWarScoreResponse>();
		}
	}
}
