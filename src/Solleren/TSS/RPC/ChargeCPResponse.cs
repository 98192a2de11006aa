/*
 * Holds point data and a cumulative paid amount from a JSON reply. Parse(string) converts text to
 * a JsonData tree and passes it to Parse(JsonData), and ToString serializes both properties back
 * as a JSON object.
 */
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class ChargeCPResponse : IJsonLoadable<ChargeCPResponse>
  {

    public ChargeCPResponse()
    {
    }

    // ユーザポイント情報
    public UserPoint UserPoint { get; set; }

    // 累計支払額
    public string TotalPurchaseAmount { get; set; }

    public override string ToString()
    {
      var values = new string[]
      {
        "\"user_point\":" + this.UserPoint.ToJson(),
        "\"total_purchase_amount\":" + this.TotalPurchaseAmount.ToJson(),
      };
      return "{" + string.Join(",", values) + "}";
    }

    /// <summary>
    /// The current instance is not filled in; the object built by Parse is returned instead.
    /// </summary>
    public ChargeCPResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static ChargeCPResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static ChargeCPResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((ChargeCPResponse)null);
    }
  }
}
