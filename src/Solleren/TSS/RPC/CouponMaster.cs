/*
 * Describes one item that can be exchanged for coupons and maps it to and from JSON. It stores the
 * item ID, the coupon count needed, a coupon kind, a listing flag with its title and text, and an
 * image ID. ToString writes the seven values under snake_case keys in declaration order. Parse
 * reads text through JsonMapper and builds the object with JsonExtensions.Create.
 */
using LitJson.Solleren;

using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// CouponMaster
	// =================================
	//
	// クーポン交換アイテムの情報
	//
	public class CouponMaster : IJsonLoadable<CouponMaster> {
		public CouponMaster() {}
		
		/// <summary>
		/// ItemId, NeedCoupon and CouponImageId are adjacent-type ints in a long positional list,
		/// so a swapped argument compiles without warning.
		/// </summary>
		public CouponMaster(int itemId, int needCoupon, string couponScene, bool couponListUseFlg, string couponListTitle, string couponListText, int couponImageId) {
			ItemId = itemId;
			NeedCoupon = needCoupon;
			CouponScene = couponScene;
			CouponListUseFlg = couponListUseFlg;
			CouponListTitle = couponListTitle;
			CouponListText = couponListText;
			CouponImageId = couponImageId;
		}
		
		/// <summary>
		/// アイテムID
		/// </summary>	
		public int ItemId {
			get;
			set;
		}
		
		/// <summary>
		/// 必要なクーポン枚数
		/// </summary>	
		public int NeedCoupon {
			get;
			set;
		}
		
		/// <summary>
		/// クーポン種類
		/// </summary>	
		public string CouponScene {
			get;
			set;
		}
		
		/// <summary>
		/// クーポン一覧フラグ
		/// </summary>	
		public bool CouponListUseFlg {
			// A plain bool that gates the listing title and text; nothing in this class ties the
			// two strings to the flag's value.
			get;
			set;
		}
		
		/// <summary>
		/// クーポン一覧タイトル
		/// </summary>	
		public string CouponListTitle {
			get;
			set;
		}
		
		/// <summary>
		/// クーポン一覧テキスト
		/// </summary>	
		public string CouponListText {
			get;
			set;
		}
		
		/// <summary>
		/// クーポンイメージ
		/// </summary>	
		public int CouponImageId {
			get;
			set;
		}
		
		public override string ToString(){			
			// The three strings go straight to JsonExtensions.ToJson with no null check, so how a
			// null title or text is written depends on that method.
			var elements = new string[]{
				"\"item_id\":" + JsonExtensions.ToJson(ItemId),
				"\"need_coupon\":" + JsonExtensions.ToJson(NeedCoupon),
				"\"coupon_scene\":" + JsonExtensions.ToJson(CouponScene),
				"\"coupon_list_use_flg\":" + JsonExtensions.ToJson(CouponListUseFlg),
				"\"coupon_list_title\":" + JsonExtensions.ToJson(CouponListTitle),
				"\"coupon_list_text\":" + JsonExtensions.ToJson(CouponListText),
				"\"coupon_image_id\":" + JsonExtensions.ToJson(CouponImageId)
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		public CouponMaster LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static CouponMaster Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static CouponMaster Parse(JsonData jsonData) {	
			return JsonExtensions.Create(jsonData, (CouponMaster)null);
		}
		
		public static List<CouponMaster> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<CouponMaster>)null);
		}
	}
	
}
