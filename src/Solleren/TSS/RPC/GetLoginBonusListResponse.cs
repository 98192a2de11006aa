/*
 * Reply with a list of login bonus entries and an update value kept as a string. Parse builds it
 * from JSON, and ToString writes the two back under login_bonus_list and update_dt.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetLoginBonusListResponse : IJsonLoadable<GetLoginBonusListResponse>
{
    public GetLoginBonusListResponse() {}

    public List<LoginBonus> LoginBonusList { get; set; }
    public string UpdateDt { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"login_bonus_list\":" + (LoginBonusList == null ? "null" : "[" + string.Join(",", LoginBonusList.Select(i => i.ToJson()).ToArray()) + "]"),
"\"update_dt\":" + UpdateDt.ToJson()
};
return "{" + string.Join( ",", args ) + "}";
    }

    public GetLoginBonusListResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetLoginBonusListResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static GetLoginBonusListResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetLoginBonusListResponse) null);
    }
}

}
