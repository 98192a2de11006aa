/*
 * Wraps the list of charge item master rows. Parse reads the list from JSON text or from a
 * JsonData tree through the Create extension, and ToString rebuilds an object with the single key
 * charge_item_mst.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetChargeItemMasterResponse : IJsonLoadable<GetChargeItemMasterResponse>
	   {
			public GetChargeItemMasterResponse()
			{
		 
			}
        
        
			public List<ChargeItemMaster> ChargeItemMst
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				// Each row is rendered by its own ToJson and the results are comma-joined inside
				// brackets, so two rows give "[a,b]" and an empty list gives "[]".
				var props = new[] {
					"\"charge_item_mst\":[" + string.Join(",", ChargeItemMst.Select(i=>i.ToJson()).ToArray()) + "]" 
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetChargeItemMasterResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetChargeItemMasterResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetChargeItemMasterResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetChargeItemMasterResponse>((GetChargeItemMasterResponse)null);
			}
		}
}
