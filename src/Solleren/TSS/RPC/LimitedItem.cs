/*
 * Describes one item of a limited item set: its name, optional image and character numbers,
 * skills, quantity, type and bonus flag. It is written to JSON by hand in ToString and read back
 * through JsonExtensions.Create.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class LimitedItem : IJsonLoadable<LimitedItem>
	{
		public LimitedItem() {}
	
		/// <summary>
		/// PresentImageId and CharacterNumber are nullable, so an item can carry neither, one or
		/// both. Skills may be null.
		/// </summary>
		public LimitedItem(string itemName, int? presentImageId, int? characterNumber, List<Skill> skills, int quantity, LimitedItemType itemType, bool isBonusItem)
		{
			ItemName = itemName;
			PresentImageId = presentImageId;
			CharacterNumber = characterNumber;
			Skills = skills;
			Quantity = quantity;
			ItemType = itemType;
			IsBonusItem = isBonusItem;
		}
	
		public string ItemName { get; set; }
		public int? PresentImageId { get; set; }
		public int? CharacterNumber { get; set; }
		public List<Skill> Skills { get; set; }
		public int Quantity { get; set; }
		public LimitedItemType ItemType { get; set; }
		public bool IsBonusItem { get; set; }
		
		public override string ToString()
		{
			// The nullable fields and Skills print a literal null when unset, so the key set and
			// order stay the same for every item. For example, an item with no character gives
			// "character_number":null. ItemName, Quantity, ItemType and IsBonusItem always go
			// straight through ToJson.
			var props = new string[] {
				"\"item_name\":" + JsonExtensions.ToJson(ItemName),
				"\"present_image_id\":" + (PresentImageId == null ? "null" : JsonExtensions.ToJson(PresentImageId)),
				"\"character_number\":" + (CharacterNumber == null ? "null" : JsonExtensions.ToJson(CharacterNumber)),
				"\"skills\":" + (Skills == null ? "null" : "[" + string.Join(",", Skills.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"quantity\":" + JsonExtensions.ToJson(Quantity),
				"\"item_type\":" + JsonExtensions.ToJson(ItemType),
				"\"is_bonus_item\":" + JsonExtensions.ToJson(IsBonusItem),
			};
			return "{" + string.Join(",", props) + "}";
		}
	
		public LimitedItem LoadJson(JsonData json)
		{
			return Parse(json);
		}
	
		public static LimitedItem Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
	
		public static LimitedItem Parse(JsonData jsonData)
		{
			// The null cast only tells Create which type to build.
			return JsonExtensions.Create(jsonData, (LimitedItem)null);
		}
	
		public static List<LimitedItem> ParseList(string json)
		{
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<LimitedItem>)null);
		}
	}
}
