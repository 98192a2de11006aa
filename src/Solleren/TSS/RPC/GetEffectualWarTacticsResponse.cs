/*
 * Holds a list of nullable tactic ids and converts it to and from JSON. ToString assembles the
 * array text itself, and Parse delegates to JsonData.Create.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetEffectualWarTacticsResponse : IJsonLoadable<GetEffectualWarTacticsResponse>
	{
		public List<int?> EffectualTactics { get; set; }
		public override string ToString()
		{
			// A null list becomes null and an empty list becomes [], because joining no elements
			// yields an empty string. Each element, null or not, goes through ToJson.
			var s = new string[] {
				"\"effectual_tactics\":" + (EffectualTactics == null ? "null" : ("[" + string.Join(",", EffectualTactics.Select(i => i.ToJson()).ToArray()) + "]")),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public GetEffectualWarTacticsResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static GetEffectualWarTacticsResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetEffectualWarTacticsResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetEffectualWarTacticsResponse>();
		}
	}
}
