/*
 * Carries product master rows, campaign and maintenance texts, purchase limits and a nullable
 * flag, read from JSON by Parse and written back by ToString. In ToString every member except
 * CpProductMst is null-checked and written as the literal null when unset. CpProductMst is always
 * written as a bracketed array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetCpProductMasterResponse : IJsonLoadable<GetCpProductMasterResponse>
	   {
			public GetCpProductMasterResponse()
			{
		 
			}
        
			/// <summary>
			/// 取り込みユーザー判別フラグ
			/// </summary>
			public Nullable<bool> SollerenSmartictUnregistered
			{ 
				// Because this flag is nullable, the output has three states: true, false, or null
				// when no value is set.
				get; 
				set; 
			}
        
        
			public List<CpProductMaster> CpProductMst
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// キャンペーン告知メッセージ
			/// </summary>
			public string CampaignMessage
			{ 
				get; 
				set; 
			}
        
			/// <summary> Maintenance Message </summary>
			public string MaintenanceMessage
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// CP商品購入制限
			/// </summary>
			public List<CPPurchaseLimit> CpPurchaseLimits
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				// For example, an object with only CpProductMst set to an empty list gives
				// "cp_product_mst":[] and null for the other four keys, so an empty purchase limit
				// list ([]) stays distinct from an unset one (null).
				var props = new[] {
					"\"solleren_smartict_unregistered\":" + (SollerenSmartictUnregistered == null ? "null" : SollerenSmartictUnregistered.ToJson()),
					"\"cp_product_mst\":[" + string.Join(",", CpProductMst.Select(i=>i.ToJson()).ToArray()) + "]" ,
					"\"campaign_message\":" + (CampaignMessage == null ? "null" : CampaignMessage.ToJson()),
					"\"maintenance_message\":" + (MaintenanceMessage == null ? "null" : MaintenanceMessage.ToJson()),
					"\"cp_purchase_limits\":" + (CpPurchaseLimits == null ? "null" : "[" + string.Join(",", CpPurchaseLimits.Select(i=>i.ToJson()).ToArray()) + "]")
				};
				// The five entries keep declaration order and are joined by commas with no spaces
				// inside one pair of braces.
				return "{" + string.Join(",",props) + "}";
			}

			public GetCpProductMasterResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetCpProductMasterResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetCpProductMasterResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetCpProductMasterResponse>((GetCpProductMasterResponse)null);
			}
		}
}
