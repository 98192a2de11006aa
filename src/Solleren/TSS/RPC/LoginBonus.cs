/*
 * Holds a login bonus campaign: title, banner image id, term, days logged in and its reward items.
 * It also offers read-only aliases Message, Period and DayCount over Title, Term and LoggedInDays.
 * JSON parsing and the hand-written output follow the pattern of the other records in this
 * namespace.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class LoginBonus : IJsonLoadable<LoginBonus>
	{
		public LoginBonus() {}
	
		public LoginBonus(string title, string bannerImageId, string term, int loggedInDays, List<LoginBonusItem> items)
		{
			Title = title;
			BannerImageId = bannerImageId;
			Term = term;
			LoggedInDays = loggedInDays;
			Items = items;
		}
	
		public string Title { get; set; }
		public string BannerImageId { get; set; }
		public string Term { get; set; }
		public int LoggedInDays { get; set; }
		public List<LoginBonusItem> Items { get; set; }
		/// <summary>
		/// BonusType is not written by ToString, so that output leaves it out.
		/// </summary>
		public int BonusType { get; set; }
		/// <summary>ポップアップのメッセージ (Title)</summary>
		public string Message { get { return Title; } }
		/// <summary>キャンペーン期間 (Term)</summary>
		public string Period { get { return Term; } }
		/// <summary>ログイン日数 (LoggedInDays)</summary>
		public int DayCount { get { return LoggedInDays; } }
		
		public override string ToString()
		{
			// Items has no null branch and must be set, and each item is converted by ToJson.
			// BannerImageId and Term print null when unset.
			var props = new string[] {
				"\"title\":" + JsonExtensions.ToJson(Title),
				"\"banner_image_id\":" + (BannerImageId == null ? "null" : JsonExtensions.ToJson(BannerImageId)),
				"\"term\":" + (Term == null ? "null" : JsonExtensions.ToJson(Term)),
				"\"logged_in_days\":" + JsonExtensions.ToJson(LoggedInDays),
				"\"items\":[" + string.Join(",", Items.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
			};
			return "{" + string.Join(",", props) + "}";
		}
	
		/// <summary>
		/// Returns a new parsed object and does not fill this one.
		/// </summary>
		public LoginBonus LoadJson(JsonData json)
		{
			return Parse(json);
		}
	
		public static LoginBonus Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
	
		public static LoginBonus Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (LoginBonus)null);
		}
	
		public static List<LoginBonus> ParseList(string json)
		{
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<LoginBonus>)null);
		}
	}
}
