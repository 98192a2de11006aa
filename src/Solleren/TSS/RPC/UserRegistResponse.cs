/*
 * Holds a registration result made of user info, a birthdate and a purchase total kept as a
 * string. Parse builds it from JSON text or a tree through Create, and ToString writes the three
 * keys back in order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class UserRegistResponse : IJsonLoadable<UserRegistResponse>
	{
		public UserRegistResponse()
		{
		}

		public LoginUserInfo LoginUserInfo { get; set; }

		public string Birthdate { get; set; }

		public string TotalPurchaseAmount { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			props.Add("\"login_user_info\":" + LoginUserInfo.ToJson());
			// An unset birthdate is written as null. User info and the purchase total go straight
			// to ToJson.
			props.Add("\"birthdate\":" + (Birthdate == null ? "null" : Birthdate.ToJson()));
			props.Add("\"total_purchase_amount\":" + TotalPurchaseAmount.ToJson());
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public UserRegistResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static UserRegistResponse Parse(string json)
		{
			return UserRegistResponse.Parse(JsonMapper.ToObject(json));
		}

		public static UserRegistResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((UserRegistResponse)null);
		}
	}
}
