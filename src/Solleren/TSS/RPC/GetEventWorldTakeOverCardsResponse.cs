/*
 * Reply carrying a list of nullable int card ids, parsed from JSON and printed as a single
 * card_ids field.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetEventWorldTakeOverCardsResponse : IJsonLoadable<GetEventWorldTakeOverCardsResponse>
{
    public GetEventWorldTakeOverCardsResponse() {}

    public List<int?> CardIds { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"card_ids\":" + (CardIds == null ? "null" : "[" + string.Join(",", CardIds.Select(i => i.ToJson()).ToArray()) + "]")
};
return "{" + string.Join( ",", args ) + "}";
    }

    public GetEventWorldTakeOverCardsResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetEventWorldTakeOverCardsResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static GetEventWorldTakeOverCardsResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetEventWorldTakeOverCardsResponse) null);
    }
}

}
