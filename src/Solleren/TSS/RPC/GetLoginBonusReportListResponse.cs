/*
 * Reply with one list of login bonus reports. Text goes through JsonMapper.ToObject, the tree goes
 * through Create, and ToString prints the list back as the login_bonus_report_list field.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetLoginBonusReportListResponse : IJsonLoadable<GetLoginBonusReportListResponse>
{
    public GetLoginBonusReportListResponse() {}

    public List<LoginBonusReport> LoginBonusReportList { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"login_bonus_report_list\":" + (LoginBonusReportList == null ? "null" : "[" + string.Join(",", LoginBonusReportList.Select(i => i.ToJson()).ToArray()) + "]")
};
return "{" + string.Join( ",", args ) + "}";
    }

    /// <summary>
    /// Builds a fresh object from the given tree instead of filling this one, so this instance
    /// keeps its old list.
    /// </summary>
    public GetLoginBonusReportListResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetLoginBonusReportListResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static GetLoginBonusReportListResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetLoginBonusReportListResponse) null);
    }
}

}
