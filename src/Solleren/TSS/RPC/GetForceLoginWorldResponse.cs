/*
 * Holds a list of game worlds from a response. Parse converts JSON text or a tree through the
 * Create extension, and ToString writes the list back under "game_world".
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetForceLoginWorldResponse : IJsonLoadable<GetForceLoginWorldResponse>
	{
		public GetForceLoginWorldResponse()
		{
		}

		public List<GameWorld> GameWorld { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// The worlds are written in list order, each through its own ToJson, and comma-joined
			// inside brackets, so an empty list yields [].
			props.Add("\"game_world\":[" + string.Join(",", GameWorld.Select(i => i.ToJson()).ToArray()) + "]");
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public GetForceLoginWorldResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static GetForceLoginWorldResponse Parse(string json)
		{
			return GetForceLoginWorldResponse.Parse(JsonMapper.ToObject(json));
		}

		public static GetForceLoginWorldResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((GetForceLoginWorldResponse)null);
		}
	}
}
