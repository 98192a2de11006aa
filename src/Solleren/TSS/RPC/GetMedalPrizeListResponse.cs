/*
 * Holds the list of medal prize items read from JSON by Parse. ToString writes null when the list
 * is unset and otherwise a bracketed, comma-joined array. That keeps an unset list and an empty
 * one distinct: {"medal_prizes":null} versus {"medal_prizes":[]}.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetMedalPrizeListResponse : IJsonLoadable<GetMedalPrizeListResponse>
	   {
			public GetMedalPrizeListResponse()
			{
		 
			}
        
        
			public List<MedalPrizeItem> MedalPrizes
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				var props = new[] {
					"\"medal_prizes\":" + (MedalPrizes == null ? "null" : "[" + string.Join(",", MedalPrizes.Select(i=>i.ToJson()).ToArray()) + "]")
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetMedalPrizeListResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetMedalPrizeListResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetMedalPrizeListResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetMedalPrizeListResponse>((GetMedalPrizeListResponse)null);
			}
		}
}
