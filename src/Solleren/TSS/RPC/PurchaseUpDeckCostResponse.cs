/*
 * Carries a message, login user data and an optional coupon returned in JSON. Text is turned into
 * JsonData by JsonMapper.ToObject and then built by Parse(JsonData), the same route LoadJson
 * takes. ToString emits the values under snake_case keys.
 */
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class PurchaseUpDeckCostResponse : IJsonLoadable<PurchaseUpDeckCostResponse>
  {

    public PurchaseUpDeckCostResponse()
    {
    }

    // 処理結果メッセージ
    public string Message { get; set; }

    // データ詳細
    public LoginUserInfo LoginUserInfo { get; set; }

    // データ詳細
    public UserCoupon UserCoupon { get; set; }

    public override string ToString()
    {
      var values = new string[]
      {
        "\"message\":" + this.Message.ToJson(),
        "\"login_user_info\":" + this.LoginUserInfo.ToJson(),
        "\"user_coupon\":" + ((UserCoupon == null) ? "null" : this.UserCoupon.ToJson()),
      };
      return "{" + string.Join(",", values) + "}";
    }

    /// <summary>
    /// The returned object comes from Parse, and the instance it is called on keeps its values.
    /// </summary>
    public PurchaseUpDeckCostResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static PurchaseUpDeckCostResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static PurchaseUpDeckCostResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((PurchaseUpDeckCostResponse)null);
    }
  }
}
