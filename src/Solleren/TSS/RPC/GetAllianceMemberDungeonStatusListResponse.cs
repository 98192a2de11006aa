/*
 * Reply holding three lists: dungeon infos, alliance members and their per-member dungeon
 * statuses. It is built from JSON through Parse and Create, and ToString writes each list back as
 * a JSON array under a snake_case key by calling ToJson on every element.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetAllianceMemberDungeonStatusListResponse : IJsonLoadable<GetAllianceMemberDungeonStatusListResponse>
{
    public GetAllianceMemberDungeonStatusListResponse() {}

    public List<DungeonInfo> DungeonInfos { get; set; }
    public List<SimpleUser> AllianceMembers { get; set; }
    public List<AllianceMemberDungeonStatus> AllianceMemberStatusList { get; set; }

    /// <summary>
    /// Each list is always written in brackets, so an empty list becomes "[]", and the three keys
    /// always appear in the same order.
    /// </summary>
    public override string ToString()
    {
string[] args = new string[] {
"\"dungeon_infos\":[" + string.Join(",", DungeonInfos.Select(i => i.ToJson()).ToArray()) + "]",
"\"alliance_members\":[" + string.Join(",", AllianceMembers.Select(i => i.ToJson()).ToArray()) + "]",
"\"alliance_member_status_list\":[" + string.Join(",", AllianceMemberStatusList.Select(i => i.ToJson()).ToArray()) + "]"
};
return "{" + string.Join( ",", args ) + "}";
    }

    public GetAllianceMemberDungeonStatusListResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetAllianceMemberDungeonStatusListResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static GetAllianceMemberDungeonStatusListResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetAllianceMemberDungeonStatusListResponse) null);
    }
}

}
