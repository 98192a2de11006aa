/*
 * Returns what receiving presents produced: the updated user point and coupon objects, a resource
 * excess flag, the card count and the ids received. Parse builds it from JSON through the Create
 * extension. ToString writes five keys in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class ReceivePresentItemResponse : IJsonLoadable<ReceivePresentItemResponse>
	   {
			public ReceivePresentItemResponse()
			{
		 
			}
        
        
			public UserPoint UserPoint
			{ 
				get; 
				set; 
			}
        
        
			public UserCoupon UserCoupon
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// リソース総数が上限以上になるが受け取ったかどうか
			/// </summary>
			public bool IsExcessResourceWarning
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// 現在の所持カード枚数
			/// </summary>
			public int HasCardCount
			{ 
				get; 
				set; 
			}
        
        
			/// <summary>
			/// Elements are Nullable&lt;int&gt;, so each id goes through its own ToJson. The list
			/// itself is written as null when unset and otherwise as a comma-joined bracketed
			/// array.
			/// </summary>
			public List<Nullable<int>> ReceivedPresentIds
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				// UserPoint and UserCoupon go straight to ToJson, the bool and int always appear,
				// and only the id list is null-checked. A new object with both objects set
				// therefore ends with "received_present_ids":null.
				var props = new[] {
					"\"user_point\":" + UserPoint.ToJson(),
					"\"user_coupon\":" + UserCoupon.ToJson(),
					"\"is_excess_resource_warning\":" + IsExcessResourceWarning.ToJson(),
					"\"has_card_count\":" + HasCardCount.ToJson(),
					"\"received_present_ids\":" + (ReceivedPresentIds == null ? "null" : "[" + string.Join(",", ReceivedPresentIds.Select(i=>i.ToJson()).ToArray()) + "]")
				};
				return "{" + string.Join(",",props) + "}";
			}

			public ReceivePresentItemResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static ReceivePresentItemResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static ReceivePresentItemResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<ReceivePresentItemResponse>((ReceivePresentItemResponse)null);
			}
		}
}
