/*
 * Reply with a list of card characters, built from JSON through the static Parse overloads and
 * printed back under the cards key.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class RemoveAssistResponse : IJsonLoadable<RemoveAssistResponse>
{
    public RemoveAssistResponse() {}

    public List<CardCharacter> Cards { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"cards\":" + (Cards == null ? "null" : "[" + string.Join(",", Cards.Select(i => i.ToJson()).ToArray()) + "]")
};
return "{" + string.Join( ",", args ) + "}";
    }

    public RemoveAssistResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static RemoveAssistResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static RemoveAssistResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((RemoveAssistResponse) null);
    }
}

}
