/*
 * Wraps the skill enchant master rows. Parse builds the object from text or a JsonData tree
 * through the Create extension, and ToString writes the rows as the skill_enchant_mst array, each
 * row rendered by its own ToJson and separated by commas.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetSkillEnchantMasterResponse : IJsonLoadable<GetSkillEnchantMasterResponse>
	   {
			public GetSkillEnchantMasterResponse()
			{
		 
			}
        
        
			public List<SkillEnchantMaster> SkillEnchantMst
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				var props = new[] {
					"\"skill_enchant_mst\":[" + string.Join(",", SkillEnchantMst.Select(i=>i.ToJson()).ToArray()) + "]" 
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetSkillEnchantMasterResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetSkillEnchantMasterResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetSkillEnchantMasterResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetSkillEnchantMasterResponse>((GetSkillEnchantMasterResponse)null);
			}
		}
}
