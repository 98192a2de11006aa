/*
 * Holds point data from a JSON reply. JSON text is converted by JsonMapper.ToObject and built by
 * Parse(JsonData), LoadJson reuses that path, and ToString writes the data back under the key
 * user_point.
 */
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class TransferOfferRewardResponse : IJsonLoadable<TransferOfferRewardResponse>
  {

    public TransferOfferRewardResponse()
    {
    }

    // ユーザポイント情報
    public UserPoint UserPoint { get; set; }

    public override string ToString()
    {
      var values = new string[]
      {
        "\"user_point\":" + this.UserPoint.ToJson(),
      };
      return "{" + string.Join(",", values) + "}";
    }

    /// <summary>
    /// Returns a new instance from Parse rather than filling this one.
    /// </summary>
    public TransferOfferRewardResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static TransferOfferRewardResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static TransferOfferRewardResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((TransferOfferRewardResponse)null);
    }
  }
}
