/*
 * Describes one lucky-bag lot group: its id, image URL, drawing card count, several draw limits
 * and the Lot it draws from. Parse and ParseList build instances through JsonExtensions.Create,
 * LoadJson forwards to Parse, and ToString writes the fields back as a JSON object in declaration
 * order.
 */
using Solleren.TSS.RPC;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC
{
	public class LuckyBagLotInfo : IJsonLoadable<LuckyBagLotInfo>
	{
		/// <summary>
		/// 福袋ID
		/// </summary>
		public int LotGroupId { get; set; }

		public string ImageUrl { get; set; }

		public int DrawingCardCount { get; set; }

		public int DrawableWoldLimitCount { get; set; }

		/// <summary>
		/// DrawableLimitCount and DrawableMaxCount are optional and written by ToString as null
		/// when unset. DrawableWoldLimitCount is a plain int, so it always has a value.
		/// </summary>
		public int? DrawableLimitCount { get; set; }

		public int? DrawableMaxCount { get; set; }

		public Lot Lot { get; set; }

		public LuckyBagLotInfo()
		{ }

		public LuckyBagLotInfo(
			int lotGroupId,
			string imageUrl,
			int drawingCardCount,
			int drawableWoldLimitCount,
			int? drawableLimitCount,
			int? drawableMaxCount,
			Lot lot
		)
		{
			this.LotGroupId = lotGroupId;
			this.ImageUrl = imageUrl;
			this.DrawingCardCount = drawingCardCount;
			this.DrawableWoldLimitCount = drawableWoldLimitCount;
			this.DrawableLimitCount = drawableLimitCount;
			this.DrawableMaxCount = drawableMaxCount;
			this.Lot = lot;
		}

		public override string ToString()
		{
			// Lot is passed to JsonExtensions.ToJson without the null test the two nullable counts
			// get.
			string[] elements = new string[] {
				"\"lot_group_id\":" + JsonExtensions.ToJson(this.LotGroupId),
				"\"image_url\":" + JsonExtensions.ToJson(this.ImageUrl),
				"\"drawing_card_count\":" + JsonExtensions.ToJson(this.DrawingCardCount),
				"\"drawable_wold_limit_count\":" + JsonExtensions.ToJson(this.DrawableWoldLimitCount),
				"\"drawable_limit_count\":" + (!this.DrawableLimitCount.HasValue ? "null" : JsonExtensions.ToJson(this.DrawableLimitCount)),
				"\"drawable_max_count\":" + (!this.DrawableMaxCount.HasValue ? "null" : JsonExtensions.ToJson(this.DrawableMaxCount)),
				"\"lot\":" + JsonExtensions.ToJson(this.Lot)
			};
			return "{" + string.Join(",", elements) + "}";
		}

		/// <summary>
		/// Ignores this instance's properties and returns the result of the static Parse, so the
		/// caller must keep the returned object.
		/// </summary>
		public LuckyBagLotInfo LoadJson(JsonData json)
		{
			return LuckyBagLotInfo.Parse(json);
		}

		public static LuckyBagLotInfo Parse(string json)
		{
			JsonData jsonData = JsonMapper.ToObject(json);
			return LuckyBagLotInfo.Parse(jsonData);
		}

		public static LuckyBagLotInfo Parse(JsonData jsonData)
		{
			return JsonExtensions.Create<LuckyBagLotInfo>(jsonData, null);
		}

		public static List<LuckyBagLotInfo> ParseList(string json)
		{
			JsonData jsonData = JsonMapper.ToObject(json);
			return JsonExtensions.Create<List<LuckyBagLotInfo>>(jsonData, null);
		}
	}
}
