/*
 * Holds a login token, two flags and an owner id from an OAuth login. Parse builds the object from
 * JSON through Create, and ToString writes the four fields back in a fixed order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class UserLoginGameOAuthResponse : IJsonLoadable<UserLoginGameOAuthResponse>
	{
		public UserLoginGameOAuthResponse()
		{
		}

		public string LoginToken { get; set; }

		public bool AgreementFlg { get; set; }

		public bool IsActivated { get; set; }

		public string FirstOwnerId { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// None of these four lines has a null branch. Strings go straight to ToJson, and the
			// bools are written as true or false by their extension.
			props.Add("\"login_token\":" + LoginToken.ToJson());
			props.Add("\"agreement_flg\":" + AgreementFlg.ToJson());
			props.Add("\"is_activated\":" + IsActivated.ToJson());
			props.Add("\"first_owner_id\":" + FirstOwnerId.ToJson());
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public UserLoginGameOAuthResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static UserLoginGameOAuthResponse Parse(string json)
		{
			return UserLoginGameOAuthResponse.Parse(JsonMapper.ToObject(json));
		}

		public static UserLoginGameOAuthResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((UserLoginGameOAuthResponse)null);
		}
	}
}
