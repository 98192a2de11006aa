/*
 * Reply with one list of tips entries, loaded from JSON through Parse and written by ToString as
 * the tips_master field.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetTipsItemResponse : IJsonLoadable<GetTipsItemResponse>
{
    public GetTipsItemResponse() {}

    public List<TipsMaster> TipsMaster { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"tips_master\":" + (TipsMaster == null ? "null" : "[" + string.Join(",", TipsMaster.Select(i => i.ToJson()).ToArray()) + "]")
};
return "{" + string.Join( ",", args ) + "}";
    }

    public GetTipsItemResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetTipsItemResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static GetTipsItemResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetTipsItemResponse) null);
    }
}

}
