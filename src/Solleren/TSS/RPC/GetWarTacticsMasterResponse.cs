/*
 * Wraps the war tactics master rows. Parse loads them from text or a JsonData tree via Create, and
 * ToString writes them under war_tactics_master as a bracketed list of each row's ToJson text,
 * with [] for an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetWarTacticsMasterResponse : IJsonLoadable<GetWarTacticsMasterResponse>
	   {
			public GetWarTacticsMasterResponse()
			{
		 
			}
        
        
			public List<WarTacticsMaster> WarTacticsMaster
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				var props = new[] {
					"\"war_tactics_master\":[" + string.Join(",", WarTacticsMaster.Select(i=>i.ToJson()).ToArray()) + "]" 
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetWarTacticsMasterResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetWarTacticsMasterResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetWarTacticsMasterResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetWarTacticsMasterResponse>((GetWarTacticsMasterResponse)null);
			}
		}
}
