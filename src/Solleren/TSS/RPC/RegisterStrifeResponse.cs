/*
 * Holds the war match and any error message from registering for a strife. ToString writes both as
 * JSON, and Parse or LoadJson build a new instance.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class RegisterStrifeResponse : IJsonLoadable<RegisterStrifeResponse>
	{
		public WarMatch WarMatch { get; set; }
		public string ErrorMessage { get; set; }
		public override string ToString()
		{
			// Only the error message is null-checked here; war_match is always passed to ToJson.
			var s = new string[] {
				"\"war_match\":" + this.WarMatch.ToJson(),
				"\"error_message\":" + (ErrorMessage == null ? "null" : ErrorMessage.ToJson()),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public RegisterStrifeResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static RegisterStrifeResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static RegisterStrifeResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<RegisterStrifeResponse>();
		}
	}
}
