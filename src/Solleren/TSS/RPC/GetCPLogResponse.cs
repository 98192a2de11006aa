/*
 * Reply with an optional total count, a list of log entries and an int purchase value, read from
 * JSON through Parse and written back by ToString as three keyed JSON values.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetCPLogResponse : IJsonLoadable<GetCPLogResponse>
{
    public GetCPLogResponse() {}

    public int? AllCount { get; set; }
    public List<CPLog> CpLog { get; set; }
    public int PurchaseCp { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"all_count\":" + (AllCount == null ? "null" : AllCount.ToJson()),
"\"cp_log\":" + (CpLog == null ? "null" : "[" + string.Join(",", CpLog.Select(i => i.ToJson()).ToArray()) + "]"),
"\"purchase_cp\":" + PurchaseCp.ToJson()
};
return "{" + string.Join( ",", args ) + "}";
    }

    public GetCPLogResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetCPLogResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static GetCPLogResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetCPLogResponse) null);
    }
}

}
