/*
 * Holds a list of taking-over world entries and a card count. Parse reads them from JSON through
 * Create, and ToString writes both back, the array first.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetTakingOverWorldResponse : IJsonLoadable<GetTakingOverWorldResponse>
	{
		public GetTakingOverWorldResponse()
		{
		}

		public List<TakingOverWorldInfo> TakingOverWorld { get; set; }

		public int TakingOverCardNum { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// Entries keep list order, and zero entries produce [].
			props.Add("\"taking_over_world\":[" + string.Join(",", TakingOverWorld.Select(i => i.ToJson()).ToArray()) + "]");
			// The count is an int, so an unset value is written as 0, not null.
			props.Add("\"taking_over_card_num\":" + TakingOverCardNum.ToJson());
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public GetTakingOverWorldResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static GetTakingOverWorldResponse Parse(string json)
		{
			return GetTakingOverWorldResponse.Parse(JsonMapper.ToObject(json));
		}

		public static GetTakingOverWorldResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((GetTakingOverWorldResponse)null);
		}
	}
}
