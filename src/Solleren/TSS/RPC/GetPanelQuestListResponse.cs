/*
 * Reply with a panel set id and two lists of nullable int quest ids, one cleared and one
 * completed. It is loaded from JSON through Parse and written back by ToString in the order
 * panel_set_id, cleared, completed.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetPanelQuestListResponse : IJsonLoadable<GetPanelQuestListResponse>
{
    public GetPanelQuestListResponse() {}

    public int PanelSetId { get; set; }
    public List<int?> ClearedQuestIdList { get; set; }
    public List<int?> CompletedQuestIdList { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"panel_set_id\":" + PanelSetId.ToJson(),
"\"cleared_quest_id_list\":" + (ClearedQuestIdList == null ? "null" : "[" + string.Join(",", ClearedQuestIdList.Select(i => i.ToJson()).ToArray()) + "]"),
"\"completed_quest_id_list\":" + (CompletedQuestIdList == null ? "null" : "[" + string.Join(",", CompletedQuestIdList.Select(i => i.ToJson()).ToArray()) + "]")
};
return "{" + string.Join( ",", args ) + "}";
    }

    public GetPanelQuestListResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetPanelQuestListResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static GetPanelQuestListResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetPanelQuestListResponse) null);
    }
}

}
