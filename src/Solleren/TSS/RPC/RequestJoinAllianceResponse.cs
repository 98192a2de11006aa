/*
 * Represents a response with no fields. Parse still runs the JSON through the Create extension,
 * and ToString always yields an empty object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class RequestJoinAllianceResponse : IJsonLoadable<RequestJoinAllianceResponse>
	{
		public RequestJoinAllianceResponse()
		{
		}

		public override string ToString()
		{
			// With nothing added, the join returns an empty string, so the result is exactly {}.
			var props = new List<string>();
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public RequestJoinAllianceResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static RequestJoinAllianceResponse Parse(string json)
		{
			return RequestJoinAllianceResponse.Parse(JsonMapper.ToObject(json));
		}

		public static RequestJoinAllianceResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((RequestJoinAllianceResponse)null);
		}
	}
}
