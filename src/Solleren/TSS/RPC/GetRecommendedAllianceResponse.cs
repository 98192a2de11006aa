/*
 * Holds a list of recommended alliances. Parse reads it from JSON text or a tree through Create,
 * and ToString writes the list back.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetRecommendedAllianceResponse : IJsonLoadable<GetRecommendedAllianceResponse>
	{
		public GetRecommendedAllianceResponse()
		{
		}

		public List<RecommendedAlliance> RecommendedAlliance { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// A null list and an empty list give different output. Null is written as the literal
			// null, while a list with no entries becomes [], so a reader can tell whether the
			// field was set.
			props.Add("\"recommended_alliance\":" + (
                RecommendedAlliance == null ?
                "null" :
                "[" + string.Join(",", RecommendedAlliance.Select(i => i.ToJson()).ToArray()) + "]"
			));
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public GetRecommendedAllianceResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static GetRecommendedAllianceResponse Parse(string json)
		{
			return GetRecommendedAllianceResponse.Parse(JsonMapper.ToObject(json));
		}

		public static GetRecommendedAllianceResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((GetRecommendedAllianceResponse)null);
		}
	}
}
