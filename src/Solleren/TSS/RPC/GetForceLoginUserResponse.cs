/*
 * Wraps a list of simple users returned by the server. Parse goes from JSON text to a tree and
 * then to the object, and ToString writes the list back under the "user" key.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetForceLoginUserResponse : IJsonLoadable<GetForceLoginUserResponse>
	{
		public GetForceLoginUserResponse()
		{
		}

		public List<SimpleUser> User { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// Each user is serialized by its own ToJson and the pieces are placed inside brackets.
			// With no users the value is [].
			props.Add("\"user\":[" + string.Join(",", User.Select(i => i.ToJson()).ToArray()) + "]");
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public GetForceLoginUserResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static GetForceLoginUserResponse Parse(string json)
		{
			return GetForceLoginUserResponse.Parse(JsonMapper.ToObject(json));
		}

		public static GetForceLoginUserResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((GetForceLoginUserResponse)null);
		}
	}
}
