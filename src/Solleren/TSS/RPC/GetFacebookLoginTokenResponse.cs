/*
 * Holds a login token from a response. Parse builds it from JSON text or a tree through Create,
 * and ToString writes a one-key JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetFacebookLoginTokenResponse : IJsonLoadable<GetFacebookLoginTokenResponse>
	{
		public GetFacebookLoginTokenResponse()
		{
		}

		public string LoginToken { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// The token goes to ToJson with no null branch, so the output for an unset token
			// depends entirely on that extension.
			props.Add("\"login_token\":" + LoginToken.ToJson());
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public GetFacebookLoginTokenResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static GetFacebookLoginTokenResponse Parse(string json)
		{
			return GetFacebookLoginTokenResponse.Parse(JsonMapper.ToObject(json));
		}

		public static GetFacebookLoginTokenResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((GetFacebookLoginTokenResponse)null);
		}
	}
}
