/*
 * Holds the war map state returned to the client: the war report value, recent chat messages with
 * the server's latest chat id, two synchronize flags, and the most recent dispatch time, bookmark
 * hash and tactics use. ToString builds one JSON object in property order. Parsing goes from text
 * through JsonMapper.ToObject to JsonData.Create.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetWarMapInfoResponse : IJsonLoadable<GetWarMapInfoResponse>
	{
		public int WarReport { get; set; }
		public int? ServerLatestChatId { get; set; }
		public List<WarChatMessage> ChatMessages { get; set; }
		public bool SynchronizeFlg { get; set; }
		public bool MapSynchronizeFlg { get; set; }
		public string LatestDispatchTime { get; set; }
		public string LatestBookmarkHash { get; set; }
		public int? LatestUseTacticsId { get; set; }
		public string LatestUseTacticsTime { get; set; }
		public override string ToString()
		{
			// Each nullable or reference property is checked first and written as null when
			// absent. war_report and both flags are value types, so they always carry a value.
			var s = new string[] {
				"\"war_report\":" + WarReport.ToJson(),
				"\"server_latest_chat_id\":" + (!ServerLatestChatId.HasValue ? "null" : ServerLatestChatId.ToJson()),
				"\"chat_messages\":" + (ChatMessages == null ? "null" : ("[" + string.Join(",", ChatMessages.Select(i => i.ToJson()).ToArray()) + "]")),
				"\"synchronize_flg\":" + SynchronizeFlg.ToJson(),
				"\"map_synchronize_flg\":" + MapSynchronizeFlg.ToJson(),
				"\"latest_dispatch_time\":" + (LatestDispatchTime == null ? "null" : LatestDispatchTime.ToJson()),
				"\"latest_bookmark_hash\":" + (LatestBookmarkHash == null ? "null" : LatestBookmarkHash.ToJson()),
				"\"latest_use_tactics_id\":" + (!LatestUseTacticsId.HasValue ? "null" : LatestUseTacticsId.ToJson()),
				"\"latest_use_tactics_time\":" + (LatestUseTacticsTime == null ? "null" : LatestUseTacticsTime.ToJson()),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public GetWarMapInfoResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static GetWarMapInfoResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetWarMapInfoResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetWarMapInfoResponse>();
		}
	}
}
