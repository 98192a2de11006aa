/*
 * Describes a purchasable CP product and maps it to and from JSON. It stores a product ID, a
 * reference price, the CP granted, a listing flag and three display texts. ToString writes the
 * keys in declaration order. Parse builds the object through JsonMapper and JsonExtensions.Create.
 */
using LitJson.Solleren;

using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// CpProductMaster
	// =================================
	//
	// CP交換商品
	//
	public class CpProductMaster : IJsonLoadable<CpProductMaster> {
		public CpProductMaster() {}
		
		public CpProductMaster(string productId, string price, int cp, bool isExhibition, string bonusPointMessage, string discountMessage, string description) {
			ProductId = productId;
			Price = price;
			Cp = cp;
			IsExhibition = isExhibition;
			BonusPointMessage = bonusPointMessage;
			DiscountMessage = discountMessage;
			Description = description;
		}
		
		/// <summary>
		/// 課金アイテムID
		/// </summary>	
		public string ProductId {
			get;
			set;
		}
		
		/// <summary>
		/// 参考金額
		/// </summary>	
		public string Price {
			// Price is kept as a string, so it is shown as given and can't be used in arithmetic
			// without parsing.
			get;
			set;
		}
		
		/// <summary>
		/// 課金時に得られるCP 
		/// </summary>	
		public int Cp {
			// Cp is the int amount granted on purchase, separate from the string Price, so the two
			// can't be compared directly.
			get;
			set;
		}
		
		/// <summary>
		/// 有料CP販売所に表示されているかどうかフラグ
		/// </summary>	
		public bool IsExhibition {
			get;
			set;
		}
		
		/// <summary>
		/// 集まれ課金ポイント表示用のメッセージ
		/// </summary>	
		public string BonusPointMessage {
			get;
			set;
		}
		
		/// <summary>
		/// 値割引メッセージ表示用のメッセージ
		/// </summary>	
		public string DiscountMessage {
			get;
			set;
		}
		
		/// <summary>
		/// 説明
		/// </summary>	
		public string Description {
			get;
			set;
		}
		
		public override string ToString(){			
			// The three message fields are null-checked and written as a bare null when unset, but
			// ProductId and Price go straight to ToJson. Only the message fields are sure to give
			// "bonus_point_message":null, for example, when empty.
			var elements = new string[]{
				"\"product_id\":" + JsonExtensions.ToJson(ProductId),
				"\"price\":" + JsonExtensions.ToJson(Price),
				"\"cp\":" + JsonExtensions.ToJson(Cp),
				"\"is_exhibition\":" + JsonExtensions.ToJson(IsExhibition),
				"\"bonus_point_message\":" + (BonusPointMessage == null ? "null" : JsonExtensions.ToJson(BonusPointMessage)),
				"\"discount_message\":" + (DiscountMessage == null ? "null" : JsonExtensions.ToJson(DiscountMessage)),
				"\"description\":" + (Description == null ? "null" : JsonExtensions.ToJson(Description))
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		public CpProductMaster LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static CpProductMaster Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static CpProductMaster Parse(JsonData jsonData) {	
			return JsonExtensions.Create(jsonData, (CpProductMaster)null);
		}
		
		public static List<CpProductMaster> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<CpProductMaster>)null);
		}
	}
	
}
