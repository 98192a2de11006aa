/*
 * Wraps the lineup master rows. Parse reads them from text or from a JsonData tree, and ToString
 * writes {"lineup_mst":[...]}, with the ToJson output of each row comma-joined inside the
 * brackets, so an empty list gives [].
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetLineupMasterResponse : IJsonLoadable<GetLineupMasterResponse>
	   {
			public GetLineupMasterResponse()
			{
		 
			}
        
        
			public List<LineupMaster> LineupMst
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				var props = new[] {
					"\"lineup_mst\":[" + string.Join(",", LineupMst.Select(i=>i.ToJson()).ToArray()) + "]" 
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetLineupMasterResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetLineupMasterResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetLineupMasterResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetLineupMasterResponse>((GetLineupMasterResponse)null);
			}
		}
}
