/*
 * Holds one drawn card entry: its card number, its place in the draw order and an optional
 * attention flag. It follows the same Parse, ParseList, LoadJson and hand-written ToString pattern
 * as the other RPC types.
 */
using Solleren.TSS.RPC;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC
{
	public class LotCard : IJsonLoadable<LotCard>
	{
		/// <summary>
		/// カード一意番号
		/// </summary>
		public int CardNumber { get; set; }

		/// <summary>
		/// 排出順
		/// </summary>
		public int Order { get; set; }

		/// <summary>
		/// 注目フラグ
		/// </summary>
		public int? Attention { get; set; }

		public LotCard()
		{ }

		public LotCard(
			int cardNumber,
			int order,
			int? attention
		)
		{
			this.CardNumber = cardNumber;
			this.Order = order;
			this.Attention = attention;
		}

		/// <summary>
		/// Attention is the only nullable field. With no value, the output ends in
		/// "attention":null, giving {"card_number":…,"order":…,"attention":null}.
		/// </summary>
		public override string ToString()
		{
			string[] elements = new string[] {
				"\"card_number\":" + JsonExtensions.ToJson(this.CardNumber),
				"\"order\":" + JsonExtensions.ToJson(this.Order),
				"\"attention\":" + (!this.Attention.HasValue ? "null" : JsonExtensions.ToJson(this.Attention))
			};
			return "{" + string.Join(",", elements) + "}";
		}

		public LotCard LoadJson(JsonData json)
		{
			return LotCard.Parse(json);
		}

		public static LotCard Parse(string json)
		{
			JsonData jsonData = JsonMapper.ToObject(json);
			return LotCard.Parse(jsonData);
		}

		public static LotCard Parse(JsonData jsonData)
		{
			return JsonExtensions.Create<LotCard>(jsonData, null);
		}

		public static List<LotCard> ParseList(string json)
		{
			JsonData jsonData = JsonMapper.ToObject(json);
			return JsonExtensions.Create<List<LotCard>>(jsonData, null);
		}
	}
}
