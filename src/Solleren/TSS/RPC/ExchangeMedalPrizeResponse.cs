/*
 * Holds what a medal prize exchange returns, a user point object and the medal prize item, and
 * converts it to and from JSON. Parse turns text into a JsonData tree and passes it to the Create
 * extension. ToString writes both members back under snake_case keys.
 */
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class ExchangeMedalPrizeResponse : IJsonLoadable<ExchangeMedalPrizeResponse>
	   {
			public ExchangeMedalPrizeResponse()
			{
		 
			}
        
        
			public UserPoint UserPoint
			{ 
				get; 
				set; 
			}
        
        
			public MedalPrizeItem MedalPrize
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				// Both members go straight to their own ToJson without a null check, and are
				// joined in declaration order as {"user_point":...,"medal_prize":...}.
				var props = new[] {
					"\"user_point\":" + UserPoint.ToJson(),
					"\"medal_prize\":" + MedalPrize.ToJson() 
				};
				return "{" + string.Join(",",props) + "}";
			}

			/// <summary>
			/// Does not fill this instance; it returns a separate object built by Parse, so callers
			/// must keep the return value.
			/// </summary>
			public ExchangeMedalPrizeResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static ExchangeMedalPrizeResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static ExchangeMedalPrizeResponse Parse(JsonData jsonData)
			{
				// The cast gives the null argument the response type, so overload resolution picks
				// the Create overload for this class.
				return jsonData.Create<ExchangeMedalPrizeResponse>((ExchangeMedalPrizeResponse)null);
			}
		}
}
