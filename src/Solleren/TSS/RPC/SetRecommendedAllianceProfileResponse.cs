/*
 * Represents a response that carries no data. Parse runs the JSON through Create, and ToString
 * returns an empty object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class SetRecommendedAllianceProfileResponse : IJsonLoadable<SetRecommendedAllianceProfileResponse>
	{
		public SetRecommendedAllianceProfileResponse()
		{
		}

		public override string ToString()
		{
			// The list stays empty, so joining yields an empty string and the method returns {}.
			var props = new List<string>();
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public SetRecommendedAllianceProfileResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static SetRecommendedAllianceProfileResponse Parse(string json)
		{
			return SetRecommendedAllianceProfileResponse.Parse(JsonMapper.ToObject(json));
		}

		public static SetRecommendedAllianceProfileResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((SetRecommendedAllianceProfileResponse)null);
		}
	}
}
