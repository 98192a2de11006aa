/*
 * Reply with one list of resident limited items. JSON text becomes a JsonData tree, Create turns
 * it into this type, and ToString emits the list as resident_limited_item_list.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetResidentLimitedItemResponse : IJsonLoadable<GetResidentLimitedItemResponse>
{
    public GetResidentLimitedItemResponse() {}

    public List<ResidentLimitedItem> ResidentLimitedItemList { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"resident_limited_item_list\":" + (ResidentLimitedItemList == null ? "null" : "[" + string.Join(",", ResidentLimitedItemList.Select(i => i.ToJson()).ToArray()) + "]")
};
return "{" + string.Join( ",", args ) + "}";
    }

    public GetResidentLimitedItemResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetResidentLimitedItemResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static GetResidentLimitedItemResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetResidentLimitedItemResponse) null);
    }
}

}
