/*
 * Same shape as the force-login world response: a list of game worlds that Parse reads from JSON
 * and ToString writes back under the "game_world" key.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetGameWorldResponse : IJsonLoadable<GetGameWorldResponse>
	{
		public GetGameWorldResponse()
		{
		}

		public List<GameWorld> GameWorld { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// Brackets are added here, so the array keeps its form even when the list has no
			// entries.
			props.Add("\"game_world\":[" + string.Join(",", GameWorld.Select(i => i.ToJson()).ToArray()) + "]");
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public GetGameWorldResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static GetGameWorldResponse Parse(string json)
		{
			return GetGameWorldResponse.Parse(JsonMapper.ToObject(json));
		}

		public static GetGameWorldResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((GetGameWorldResponse)null);
		}
	}
}
