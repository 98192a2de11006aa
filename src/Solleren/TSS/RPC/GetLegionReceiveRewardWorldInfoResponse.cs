/*
 * Reply with a list of world reward entries and the id of the selected world. JSON is parsed into
 * an instance through Parse, and ToString writes the list and the id back as world_info and
 * selected_world_id.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetLegionReceiveRewardWorldInfoResponse : IJsonLoadable<GetLegionReceiveRewardWorldInfoResponse>
{
    public GetLegionReceiveRewardWorldInfoResponse() {}

    public List<ReceiveRewardWorldInfo> WorldInfo { get; set; }

    /// <summary>
    /// Plain int rather than int?, so ToString has no null branch for it and an unset value is the
    /// default 0.
    /// </summary>
    public int SelectedWorldId { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"world_info\":[" + string.Join(",", WorldInfo.Select(i => i.ToJson()).ToArray()) + "]",
"\"selected_world_id\":" + SelectedWorldId.ToJson()
};
return "{" + string.Join( ",", args ) + "}";
    }

    public GetLegionReceiveRewardWorldInfoResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetLegionReceiveRewardWorldInfoResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static GetLegionReceiveRewardWorldInfoResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetLegionReceiveRewardWorldInfoResponse) null);
    }
}

}
