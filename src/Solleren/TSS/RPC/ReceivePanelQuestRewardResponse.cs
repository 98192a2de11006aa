/*
 * Fieldless reply: JSON text becomes an instance only through Parse and Create, and ToString,
 * which joins an empty array, always gives "{}".
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class ReceivePanelQuestRewardResponse : IJsonLoadable<ReceivePanelQuestRewardResponse>
{
    public ReceivePanelQuestRewardResponse() {}


    public override string ToString()
    {
string[] args = new string[] {

};
return "{" + string.Join( ",", args ) + "}";
    }

    public ReceivePanelQuestRewardResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    /// <summary>
    /// Parses the text with JsonMapper.ToObject, then passes the tree on to the JsonData overload.
    /// </summary>
    public static ReceivePanelQuestRewardResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static ReceivePanelQuestRewardResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((ReceivePanelQuestRewardResponse) null);
    }
}

}
