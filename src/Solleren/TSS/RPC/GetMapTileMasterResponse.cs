/*
 * Holds the map tile master rows loaded through Parse and the Create extension. ToString emits
 * them as the map_tile_mst array with each row's ToJson text separated by commas, so three rows
 * become "[a,b,c]".
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetMapTileMasterResponse : IJsonLoadable<GetMapTileMasterResponse>
	   {
			public GetMapTileMasterResponse()
			{
		 
			}
        
        
			public List<MapTileMaster> MapTileMst
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				var props = new[] {
					"\"map_tile_mst\":[" + string.Join(",", MapTileMst.Select(i=>i.ToJson()).ToArray()) + "]" 
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetMapTileMasterResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetMapTileMasterResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetMapTileMasterResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetMapTileMasterResponse>((GetMapTileMasterResponse)null);
			}
		}
}
