/*
 * Holds recommended alliances returned by a search. Parse reads them from JSON text or a tree, and
 * ToString writes them back under the same key as the plain recommendation response.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class SearchRecommendationAllianceResponse : IJsonLoadable<SearchRecommendationAllianceResponse>
	{
		public SearchRecommendationAllianceResponse()
		{
		}

		public List<RecommendedAlliance> RecommendedAlliance { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// Null becomes the literal null, while an existing list, even an empty one, becomes a
			// bracketed array; a list of two alliances gives two comma-separated objects.
			props.Add("\"recommended_alliance\":" + (
                RecommendedAlliance == null ?
                "null" :
                "[" + string.Join(",", RecommendedAlliance.Select(i => i.ToJson()).ToArray()) + "]"
			));
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public SearchRecommendationAllianceResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static SearchRecommendationAllianceResponse Parse(string json)
		{
			return SearchRecommendationAllianceResponse.Parse(JsonMapper.ToObject(json));
		}

		public static SearchRecommendationAllianceResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((SearchRecommendationAllianceResponse)null);
		}
	}
}
