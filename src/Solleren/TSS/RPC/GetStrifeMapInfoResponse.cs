/*
 * Holds a snapshot of strife map state: a report value, chat messages with the server's latest
 * chat id, two synchronize flags, and the latest dispatch time, bookmark hash and tactics use.
 * ToString writes all nine properties as one JSON object in declaration order. The Parse overloads
 * and LoadJson build instances from JSON through JsonData.Create.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetStrifeMapInfoResponse : IJsonLoadable<GetStrifeMapInfoResponse>
	{
		public int StrifeReport { get; set; }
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
			// Nullable ints are tested with HasValue and reference types are compared against
			// null, so each absent value prints as null. The value-typed report and the two flags
			// are always written.
			var s = new string[] {
				"\"strife_report\":" + StrifeReport.ToJson(),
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
		public GetStrifeMapInfoResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static GetStrifeMapInfoResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetStrifeMapInfoResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetStrifeMapInfoResponse>();
		}
	}
}
