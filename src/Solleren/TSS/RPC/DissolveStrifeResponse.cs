/*
 * Holds only the error message returned when a strife is dissolved. ToString produces the JSON
 * output, and LoadJson and the two Parse overloads handle JSON input.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class DissolveStrifeResponse : IJsonLoadable<DissolveStrifeResponse>
	{
		public string ErrorMessage { get; set; }
		public override string ToString()
		{
			// A null message is written as the literal null, which gives {"error_message":null}.
			var s = new string[] {
				"\"error_message\":" + (ErrorMessage == null ? "null" : ErrorMessage.ToJson()),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public DissolveStrifeResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static DissolveStrifeResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static DissolveStrifeResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<DissolveStrifeResponse>();
		}
	}
}
