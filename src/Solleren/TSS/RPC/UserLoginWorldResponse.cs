/*
 * Holds a world-login result: a history-mode flag, user info, a birthdate, a purchase total kept
 * as a string, three time strings and an optional numeric id. Parse reads it from JSON text or a
 * tree through Create. ToString writes all eight keys back in a fixed order, with unset optional
 * values written as null.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class UserLoginWorldResponse : IJsonLoadable<UserLoginWorldResponse>
	{
		public UserLoginWorldResponse()
		{
		}

		public bool IsHistoryMode { get; set; }

		public LoginUserInfo LoginUserInfo { get; set; }

		public string Birthdate { get; set; }

		public string TotalPurchaseAmount { get; set; }

		public string WarMatchingTime { get; set; }

		public string WarStartTime { get; set; }

		public string WarEndTime { get; set; }

		public int? CollaboId { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// The flag is a plain bool, so it is always written, with false when it was never set.
			props.Add("\"is_history_mode\":" + IsHistoryMode.ToJson());
			props.Add("\"login_user_info\":" + LoginUserInfo.ToJson());
			// Birthdate and the three time fields take the null branch when unset and are written
			// as the literal null, so their keys never disappear from the output.
			props.Add("\"birthdate\":" + (Birthdate == null ? "null" : Birthdate.ToJson()));
			// The purchase total stays a string and is passed to ToJson as it is, so any
			// formatting it has is preserved.
			props.Add("\"total_purchase_amount\":" + TotalPurchaseAmount.ToJson());
			props.Add("\"war_matching_time\":" + (WarMatchingTime == null ? "null" : WarMatchingTime.ToJson()));
			props.Add("\"war_start_time\":" + (WarStartTime == null ? "null" : WarStartTime.ToJson()));
			props.Add("\"war_end_time\":" + (WarEndTime == null ? "null" : WarEndTime.ToJson()));
			// A nullable int with no value becomes null, and a value such as 3 is passed to
			// ToJson.
			props.Add("\"collabo_id\":" + (!CollaboId.HasValue ? "null" : CollaboId.ToJson()));
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public UserLoginWorldResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static UserLoginWorldResponse Parse(string json)
		{
			return UserLoginWorldResponse.Parse(JsonMapper.ToObject(json));
		}

		public static UserLoginWorldResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((UserLoginWorldResponse)null);
		}
	}
}
