/*
 * Holds a list of enabled direction ids read from JSON. Parse accepts text or a parsed tree and
 * hands building to the Create extension, and ToString writes the list back as an array.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetDirectionInfoResponse : IJsonLoadable<GetDirectionInfoResponse>
	{
		public GetDirectionInfoResponse()
		{
		}

		public List<int> EnabledDirectionIds { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// Each id is converted by its own ToJson and the results are joined with commas inside
			// brackets, so an empty list gives [].
			props.Add("\"enabled_direction_ids\":[" + string.Join(",", EnabledDirectionIds.Select(i => i.ToJson()).ToArray()) + "]");
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public GetDirectionInfoResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static GetDirectionInfoResponse Parse(string json)
		{
			return GetDirectionInfoResponse.Parse(JsonMapper.ToObject(json));
		}

		public static GetDirectionInfoResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((GetDirectionInfoResponse)null);
		}
	}
}
