/*
 * Reply with a list of card characters, loaded from JSON via Parse and Create and written by
 * ToString as the cards field, in the same format as RemoveAssistResponse.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class SetAssistResponse : IJsonLoadable<SetAssistResponse>
{
    public SetAssistResponse() {}

    public List<CardCharacter> Cards { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"cards\":" + (Cards == null ? "null" : "[" + string.Join(",", Cards.Select(i => i.ToJson()).ToArray()) + "]")
};
return "{" + string.Join( ",", args ) + "}";
    }

    /// <summary>
    /// Returns a new instance built from the tree; this object keeps its old Cards list.
    /// </summary>
    public SetAssistResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static SetAssistResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static SetAssistResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((SetAssistResponse) null);
    }
}

}
