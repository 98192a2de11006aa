/*
 * Wraps the current strife match info in a response. ToString serializes it to JSON, and the Parse
 * overloads deserialize it through JsonMapper and JsonData.Create.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetCurrentStrifeMatchInfoResponse : IJsonLoadable<GetCurrentStrifeMatchInfoResponse>
	{
		public CurrentWarMatchInfo StrifeMatchInfo { get; set; }
		public override string ToString()
		{
			// Missing match info yields {"strife_match_info":null}; otherwise the nested object's
			// own ToJson output is embedded here.
			var s = new string[] {
				"\"strife_match_info\":" + (StrifeMatchInfo == null ? "null" : StrifeMatchInfo.ToJson()),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public GetCurrentStrifeMatchInfoResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static GetCurrentStrifeMatchInfoResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetCurrentStrifeMatchInfoResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetCurrentStrifeMatchInfoResponse>();
		}
	}
}
