/*
 * Empty reply type with no properties, loaded from JSON text or an already parsed JsonData tree
 * through the static Parse pair and written back as "{}".
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class AddBlackListResponse : IJsonLoadable<AddBlackListResponse>
{
    public AddBlackListResponse() {}


    public override string ToString()
    {
string[] args = new string[] {

};
return "{" + string.Join( ",", args ) + "}";
    }

    /// <summary>
    /// Ignores this instance and returns a new one, so the caller must keep the return value.
    /// </summary>
    public AddBlackListResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static AddBlackListResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static AddBlackListResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((AddBlackListResponse) null);
    }
}

}
