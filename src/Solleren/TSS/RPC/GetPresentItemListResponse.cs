/*
 * Pairs the present items offered to the user with the card count, loaded from JSON by Parse and
 * written back by ToString. The list is null-checked and written as null when unset. The count is
 * an int, so it always appears.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetPresentItemListResponse : IJsonLoadable<GetPresentItemListResponse>
	   {
			public GetPresentItemListResponse()
			{
		 
			}
        
			/// <summary>
			/// 現在の所持カード枚数
			/// </summary>
			public int HasCardCount
			{ 
				get; 
				set; 
			}
        
        
			public List<PresentItem> PresentItems
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				// A newly constructed object writes the ToJson output of 0 for has_card_count and
				// null for present_items, because int and reference properties start at their
				// defaults.
				var props = new[] {
					"\"has_card_count\":" + HasCardCount.ToJson(),
					"\"present_items\":" + (PresentItems == null ? "null" : "[" + string.Join(",", PresentItems.Select(i=>i.ToJson()).ToArray()) + "]")
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetPresentItemListResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetPresentItemListResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetPresentItemListResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetPresentItemListResponse>((GetPresentItemListResponse)null);
			}
		}
}
