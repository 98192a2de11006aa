/*
 * Wraps a single SmallMasters object. Parse builds it from JSON text or a JsonData tree, and
 * ToString places that object's own ToJson output under the small_masters key.
 */
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetSmallMastersResponse : IJsonLoadable<GetSmallMastersResponse>
	   {
			public GetSmallMastersResponse()
			{
		 
			}
        
        
			public SmallMasters SmallMasters
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				var props = new[] {
					"\"small_masters\":" + SmallMasters.ToJson() 
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetSmallMastersResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetSmallMastersResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetSmallMastersResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetSmallMastersResponse>((GetSmallMastersResponse)null);
			}
		}
}
