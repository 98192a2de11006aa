/*
 * Wraps one FilterMasters object. Parse builds the response from JSON text or a JsonData tree
 * through the Create extension, and ToString nests that object's own ToJson output under the
 * filter_masters key.
 */
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetFilterMastersResponse : IJsonLoadable<GetFilterMastersResponse>
	   {
			public GetFilterMastersResponse()
			{
		 
			}
        
        
			public FilterMasters FilterMasters
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				var props = new[] {
					"\"filter_masters\":" + FilterMasters.ToJson() 
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetFilterMastersResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetFilterMastersResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetFilterMastersResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetFilterMastersResponse>((GetFilterMastersResponse)null);
			}
		}
}
