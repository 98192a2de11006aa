/*
 * Carries a list of panel quest master rows, parsed from JSON via Create and rebuilt by ToString.
 * The property is a list even though its name is singular. An unset list is written as
 * "panel_quest_master":null; otherwise its rows are comma-joined inside brackets.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetPanelQuestMasterResponse : IJsonLoadable<GetPanelQuestMasterResponse>
	   {
			public GetPanelQuestMasterResponse()
			{
		 
			}
        
        
			public List<PanelQuestMaster> PanelQuestMaster
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				var props = new[] {
					"\"panel_quest_master\":" + (PanelQuestMaster == null ? "null" : "[" + string.Join(",", PanelQuestMaster.Select(i=>i.ToJson()).ToArray()) + "]")
				};
				return "{" + string.Join(",",props) + "}";
			}

			public GetPanelQuestMasterResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetPanelQuestMasterResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetPanelQuestMasterResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetPanelQuestMasterResponse>((GetPanelQuestMasterResponse)null);
			}
		}
}
