/*
 * Reply with one list of nullable int set ids, built from JSON through the static Parse overloads
 * and printed as a limited_item_set_id array.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetLimitedItemResponse : IJsonLoadable<GetLimitedItemResponse>
{
    public GetLimitedItemResponse() {}

    public List<int?> LimitedItemSetId { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"limited_item_set_id\":" + (LimitedItemSetId == null ? "null" : "[" + string.Join(",", LimitedItemSetId.Select(i => i.ToJson()).ToArray()) + "]")
};
return "{" + string.Join( ",", args ) + "}";
    }

    public GetLimitedItemResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetLimitedItemResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static GetLimitedItemResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetLimitedItemResponse) null);
    }
}

}
