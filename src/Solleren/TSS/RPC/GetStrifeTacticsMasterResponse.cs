/*
 * Holds strife tactics rows typed as WarTacticsMaster, the same element type used by the war
 * tactics response, but written here under strife_tactics_master. Parse loads the rows via Create,
 * and ToString comma-joins their ToJson text inside brackets.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetStrifeTacticsMasterResponse : IJsonLoadable<GetStrifeTacticsMasterResponse>
	   {
			public GetStrifeTacticsMasterResponse()
			{
		 
			}
        
        
			public List<WarTacticsMaster> StrifeTacticsMaster
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				var props = new[] {
					"\"strife_tactics_master\":[" + string.Join(",", StrifeTacticsMaster.Select(i=>i.ToJson()).ToArray()) + "]" 
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetStrifeTacticsMasterResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetStrifeTacticsMasterResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetStrifeTacticsMasterResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetStrifeTacticsMasterResponse>((GetStrifeTacticsMasterResponse)null);
			}
		}
}
