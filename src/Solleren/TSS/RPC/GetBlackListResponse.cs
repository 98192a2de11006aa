/*
 * Reply with a list of users and a maximum count, parsed from JSON and printed back as a JSON
 * object with the keys black_list and black_list_max.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetBlackListResponse : IJsonLoadable<GetBlackListResponse>
{
    public GetBlackListResponse() {}

    public List<SimpleUser> BlackList { get; set; }
    public int BlackListMax { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"black_list\":" + (BlackList == null ? "null" : "[" + string.Join(",", BlackList.Select(i => i.ToJson()).ToArray()) + "]"),
"\"black_list_max\":" + BlackListMax.ToJson()
};
return "{" + string.Join( ",", args ) + "}";
    }

    public GetBlackListResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetBlackListResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static GetBlackListResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetBlackListResponse) null);
    }
}

}
