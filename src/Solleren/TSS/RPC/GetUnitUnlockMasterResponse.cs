/*
 * Carries the unit unlock master rows. Parse reads them from JSON through the Create extension,
 * and ToString writes them as the unit_unlock_master array, with each row's ToJson text separated
 * by commas and an empty list giving [].
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetUnitUnlockMasterResponse : IJsonLoadable<GetUnitUnlockMasterResponse>
	   {
			public GetUnitUnlockMasterResponse()
			{
		 
			}
        
        
			public List<UnitUnlockMaster> UnitUnlockMaster
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				var props = new[] {
					"\"unit_unlock_master\":[" + string.Join(",", UnitUnlockMaster.Select(i=>i.ToJson()).ToArray()) + "]" 
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetUnitUnlockMasterResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetUnitUnlockMasterResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetUnitUnlockMasterResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetUnitUnlockMasterResponse>((GetUnitUnlockMasterResponse)null);
			}
		}
}
