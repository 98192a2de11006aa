/*
 * Holds a charge group ID with its expiry value and maps the pair to and from JSON. ToString
 * writes the snake_case keys charge_group_id and valid_date. The Parse overloads read text or
 * JsonData through JsonMapper and JsonExtensions.Create.
 */
using LitJson.Solleren;

using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// ChargeStatus
	// =================================
	//
	// チャージ情報
	//
	public class ChargeStatus : IJsonLoadable<ChargeStatus> {
		public ChargeStatus() {}
		
		public ChargeStatus(int chargeGroupId, string validDate) {
			ChargeGroupId = chargeGroupId;
			ValidDate = validDate;
		}
		
		/// <summary>
		/// チャージグループID
		/// </summary>	
		public int ChargeGroupId {
			get;
			set;
		}
		
		/// <summary>
		/// 有効期限
		/// </summary>	
		public string ValidDate {
			get;
			set;
		}
		
		/// <summary>
		/// ValidDate is written as the string it holds; nothing here parses or checks it as a date.
		/// </summary>
		public override string ToString(){			
			var elements = new string[]{
				"\"charge_group_id\":" + JsonExtensions.ToJson(ChargeGroupId),
				"\"valid_date\":" + JsonExtensions.ToJson(ValidDate)
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		public ChargeStatus LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static ChargeStatus Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static ChargeStatus Parse(JsonData jsonData) {	
			return JsonExtensions.Create(jsonData, (ChargeStatus)null);
		}
		
		public static List<ChargeStatus> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<ChargeStatus>)null);
		}
	}
	
}
