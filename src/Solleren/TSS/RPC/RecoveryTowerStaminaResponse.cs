/*
 * Holds a stamina amount, point data and the coupon used, if any, from a JSON reply. Parse(string)
 * goes through JsonMapper.ToObject to Parse(JsonData), which LoadJson also calls, and ToString
 * writes the values back as a JSON object.
 */
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class RecoveryTowerStaminaResponse : IJsonLoadable<RecoveryTowerStaminaResponse>
  {

    public RecoveryTowerStaminaResponse()
    {
    }

    // スタミナ量
    public int Stamina { get; set; }

    // ユーザポイント情報
    public UserPoint UserPoint { get; set; }

    // 使用されたクーポン情報
    public UserCoupon UserCoupon { get; set; }

    public override string ToString()
    {
      // The coupon is optional and prints null when unset; UserPoint has no such guard.
      var values = new string[]
      {
        "\"stamina\":" + this.Stamina.ToJson(),
        "\"user_point\":" + this.UserPoint.ToJson(),
        "\"user_coupon\":" + ((UserCoupon == null) ? "null" : this.UserCoupon.ToJson()),
      };
      return "{" + string.Join(",", values) + "}";
    }

    public RecoveryTowerStaminaResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static RecoveryTowerStaminaResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static RecoveryTowerStaminaResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((RecoveryTowerStaminaResponse)null);
    }
  }
}
