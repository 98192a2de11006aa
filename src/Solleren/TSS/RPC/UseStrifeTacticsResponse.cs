/*
 * Holds the time string at which strife tactics were used. ToString gives the JSON output, and
 * Parse and LoadJson take JSON input.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class UseStrifeTacticsResponse : IJsonLoadable<UseStrifeTacticsResponse>
	{
		public string UseTime { get; set; }
		public override string ToString()
		{
			// The single entry yields {"use_time":...}, with the value produced by ToJson.
			var s = new string[] {
				"\"use_time\":" + UseTime.ToJson(),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public UseStrifeTacticsResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static UseStrifeTacticsResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static UseStrifeTacticsResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<UseStrifeTacticsResponse>();
		}
	}
}
