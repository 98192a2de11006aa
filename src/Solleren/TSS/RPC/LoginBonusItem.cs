/*
 * Describes one reward slot of a login bonus: name, optional image id, state, GoalDays, optional
 * card number and skills, and quantity. ItemCount is an alias for Quantity. The slot is written to
 * JSON by hand and parsed through JsonExtensions.Create, like the LoginBonus that lists it.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class LoginBonusItem : IJsonLoadable<LoginBonusItem>
	{
		/// <summary>
		/// ImageId の値. 並びはアイコン画像の並び.
		/// </summary>
		public enum ImageType { Unknown, Gold, Mana, Crystal, GachaTicket, FP, PP, Medal }

		public LoginBonusItem() {}
	
		public LoginBonusItem(string itemName, int? imageId, LoginBonusItemState itemState, int goalDays, int? cardNumber, List<Skill> skills, int quantity)
		{
			ItemName = itemName;
			ImageId = imageId;
			ItemState = itemState;
			GoalDays = goalDays;
			CardNumber = cardNumber;
			Skills = skills;
			Quantity = quantity;
		}
	
		public string ItemName { get; set; }
		public int? ImageId { get; set; }
		public LoginBonusItemState ItemState { get; set; }
		public int GoalDays { get; set; }
		public int? CardNumber { get; set; }
		public List<Skill> Skills { get; set; }
		public int Quantity { get; set; }
		/// <summary>個数 (Quantity)</summary>
		public int ItemCount { get { return Quantity; } }
		
		public override string ToString()
		{
			// ImageId, CardNumber and Skills print null when unset, so an item with no card still
			// writes "card_number":null. ItemState is converted by ToJson like the other values.
			var props = new string[] {
				"\"item_name\":" + JsonExtensions.ToJson(ItemName),
				"\"image_id\":" + (ImageId == null ? "null" : JsonExtensions.ToJson(ImageId)),
				"\"item_state\":" + JsonExtensions.ToJson(ItemState),
				"\"goal_days\":" + JsonExtensions.ToJson(GoalDays),
				"\"card_number\":" + (CardNumber == null ? "null" : JsonExtensions.ToJson(CardNumber)),
				"\"skills\":" + (Skills == null ? "null" : "[" + string.Join(",", Skills.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"quantity\":" + JsonExtensions.ToJson(Quantity),
			};
			return "{" + string.Join(",", props) + "}";
		}
	
		/// <summary>
		/// Returns a freshly parsed object; this instance is left as it was.
		/// </summary>
		public LoginBonusItem LoadJson(JsonData json)
		{
			return Parse(json);
		}
	
		public static LoginBonusItem Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
	
		public static LoginBonusItem Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (LoginBonusItem)null);
		}
	
		public static List<LoginBonusItem> ParseList(string json)
		{
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<LoginBonusItem>)null);
		}
	}
}
