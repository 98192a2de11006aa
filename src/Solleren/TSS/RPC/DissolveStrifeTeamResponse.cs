/*
 * Carries the error message from dissolving a strife team. ToString writes it as JSON, and Parse
 * or LoadJson build a new instance from JSON.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class DissolveStrifeTeamResponse : IJsonLoadable<DissolveStrifeTeamResponse>
	{
		public string ErrorMessage { get; set; }
		public override string ToString()
		{
			var s = new string[] {
				"\"error_message\":" + (ErrorMessage == null ? "null" : ErrorMessage.ToJson()),
			};
			return "{" + string.Join(",", s) + "}";
		}
		/// <summary>
		/// The returned object comes from Parse, not from this instance, so callers must use the
		/// return value.
		/// </summary>
		public DissolveStrifeTeamResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static DissolveStrifeTeamResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static DissolveStrifeTeamResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<DissolveStrifeTeamResponse>();
		}
	}
}
