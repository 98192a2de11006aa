/*
 * Reply carrying a single success flag, loaded from JSON through Parse and printed by ToString as
 * the is_success field.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class PurchaseResidentLimitedItemResponse : IJsonLoadable<PurchaseResidentLimitedItemResponse>
{
    public PurchaseResidentLimitedItemResponse() {}

    /// <summary>
    /// A plain bool, so ToString has no null branch for it, and a newly constructed instance holds
    /// false.
    /// </summary>
    public bool IsSuccess { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"is_success\":" + IsSuccess.ToJson()
};
return "{" + string.Join( ",", args ) + "}";
    }

    public PurchaseResidentLimitedItemResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static PurchaseResidentLimitedItemResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static PurchaseResidentLimitedItemResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((PurchaseResidentLimitedItemResponse) null);
    }
}

}
