/*
 * Reply wrapping a single description object, read from JSON with the static Parse pair and
 * printed by ToString as the one field split_union_description_info.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetSplitUnionDescriptionInfoResponse : IJsonLoadable<GetSplitUnionDescriptionInfoResponse>
{
    public GetSplitUnionDescriptionInfoResponse() {}

    public SplitUnionDescriptionInfo SplitUnionDescriptionInfo { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"split_union_description_info\":" + SplitUnionDescriptionInfo.ToJson()
};
return "{" + string.Join( ",", args ) + "}";
    }

    public GetSplitUnionDescriptionInfoResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetSplitUnionDescriptionInfoResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static GetSplitUnionDescriptionInfoResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetSplitUnionDescriptionInfoResponse) null);
    }
}

}
