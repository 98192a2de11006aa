/*
 * Holds a list of legions plus a reward value kept as a string. Parse reads both from JSON through
 * Create, and ToString writes them back in the order legion_info, then reward_for_random.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetLegionInfoResponse : IJsonLoadable<GetLegionInfoResponse>
	{
		public GetLegionInfoResponse()
		{
		}

		public List<Legion> LegionInfo { get; set; }

		public string RewardForRandom { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// Each legion is serialized and comma-joined inside brackets, so zero legions give [].
			props.Add("\"legion_info\":[" + string.Join(",", LegionInfo.Select(i => i.ToJson()).ToArray()) + "]");
			// The reward string goes to ToJson unchanged, with no null branch.
			props.Add("\"reward_for_random\":" + RewardForRandom.ToJson());
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public GetLegionInfoResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static GetLegionInfoResponse Parse(string json)
		{
			return GetLegionInfoResponse.Parse(JsonMapper.ToObject(json));
		}

		public static GetLegionInfoResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((GetLegionInfoResponse)null);
		}
	}
}
