/*
 * Holds a notice update date as a string. Parse reads it from JSON text or a tree, and ToString
 * writes it back as a one-key object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetNoticeUpdateDateResponse : IJsonLoadable<GetNoticeUpdateDateResponse>
	{
		public GetNoticeUpdateDateResponse()
		{
		}

		public string UpdateDate { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// The date stays a string and is not parsed as a date here. ToJson only handles
			// quoting or escaping.
			props.Add("\"update_date\":" + UpdateDate.ToJson());
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public GetNoticeUpdateDateResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static GetNoticeUpdateDateResponse Parse(string json)
		{
			return GetNoticeUpdateDateResponse.Parse(JsonMapper.ToObject(json));
		}

		public static GetNoticeUpdateDateResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((GetNoticeUpdateDateResponse)null);
		}
	}
}
