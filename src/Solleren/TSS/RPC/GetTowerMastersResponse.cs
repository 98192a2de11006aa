/*
 * Wraps one TowerMasters object. Parse builds it from JSON text or a JsonData tree, and ToString
 * nests that object's ToJson output under the tower_masters key.
 */
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetTowerMastersResponse : IJsonLoadable<GetTowerMastersResponse>
	   {
			public GetTowerMastersResponse()
			{
		 
			}
        
        
			public TowerMasters TowerMasters
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				var props = new[] {
					"\"tower_masters\":" + TowerMasters.ToJson() 
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetTowerMastersResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetTowerMastersResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetTowerMastersResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetTowerMastersResponse>((GetTowerMastersResponse)null);
			}
		}
}
