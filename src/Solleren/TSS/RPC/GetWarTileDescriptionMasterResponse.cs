/*
 * Holds the war tile description master rows read from JSON by Parse. ToString writes them back as
 * {"war_tile_description_master":[...]}, joining each row's ToJson output with commas, so one row
 * gives a single-element array and no rows give [].
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetWarTileDescriptionMasterResponse : IJsonLoadable<GetWarTileDescriptionMasterResponse>
	   {
			public GetWarTileDescriptionMasterResponse()
			{
		 
			}
        
        
			public List<WarTileDescriptionMaster> WarTileDescriptionMaster
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				var props = new[] {
					"\"war_tile_description_master\":[" + string.Join(",", WarTileDescriptionMaster.Select(i=>i.ToJson()).ToArray()) + "]" 
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetWarTileDescriptionMasterResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetWarTileDescriptionMasterResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetWarTileDescriptionMasterResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetWarTileDescriptionMasterResponse>((GetWarTileDescriptionMasterResponse)null);
			}
		}
}
