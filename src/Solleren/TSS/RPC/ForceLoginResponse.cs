/*
 * Carries a login result made of user info, an optional numeric id and an owner id. Parse reads it
 * from JSON text or a tree through the type's Create extension, and ToString rebuilds a JSON
 * object with snake_case keys in a fixed order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class ForceLoginResponse : IJsonLoadable<ForceLoginResponse>
	{
		public ForceLoginResponse()
		{
		}

		public LoginUserInfo LoginUserInfo { get; set; }

		public int? CollaboId { get; set; }

		public string FirstOwnerId { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			props.Add("\"login_user_info\":" + LoginUserInfo.ToJson());
			// A CollaboId with no value becomes the literal null instead of being dropped, so all
			// three keys appear in every output.
			props.Add("\"collabo_id\":" + (!CollaboId.HasValue ? "null" : CollaboId.ToJson()));
			props.Add("\"first_owner_id\":" + (FirstOwnerId == null ? "null" : FirstOwnerId.ToJson()));
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public ForceLoginResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static ForceLoginResponse Parse(string json)
		{
			return ForceLoginResponse.Parse(JsonMapper.ToObject(json));
		}

		public static ForceLoginResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((ForceLoginResponse)null);
		}
	}
}
