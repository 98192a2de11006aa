/*
 * Wraps a list of war control ratios. ToString writes it as a JSON array, and Parse or LoadJson
 * return a new instance filled from JSON.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetWarControlRatioResponse : IJsonLoadable<GetWarControlRatioResponse>
	{
		public List<WarControlRatio> ControlRatio { get; set; }
		public override string ToString()
		{
			// The array is always bracketed and has no null branch, so an empty list is written as
			// [].
			var s = new string[] {
				"\"control_ratio\":[" + string.Join(",", ControlRatio.Select(i => i.ToJson()).ToArray()) + "]",
			};
			return "{" + string.Join(",", s) + "}";
		}
		public GetWarControlRatioResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static GetWarControlRatioResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetWarControlRatioResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetWarControlRatioResponse>();
		}
	}
}
