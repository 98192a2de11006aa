/*
 * Holds a result message, login user data and an optional coupon from a JSON reply. Parse(string)
 * converts text with JsonMapper.ToObject and hands it to Parse(JsonData), which LoadJson reuses,
 * and ToString writes the three values back as a JSON object.
 */
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class PurchaseChargeItemResponse : IJsonLoadable<PurchaseChargeItemResponse>
  {

    public PurchaseChargeItemResponse()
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
      // Only UserCoupon is guarded; when it is absent it is written as the literal null.
      var values = new string[]
      {
        "\"message\":" + this.Message.ToJson(),
        "\"login_user_info\":" + this.LoginUserInfo.ToJson(),
        "\"user_coupon\":" + ((UserCoupon == null) ? "null" : this.UserCoupon.ToJson()),
      };
      return "{" + string.Join(",", values) + "}";
    }

    public PurchaseChargeItemResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static PurchaseChargeItemResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static PurchaseChargeItemResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((PurchaseChargeItemResponse)null);
    }
  }
}
