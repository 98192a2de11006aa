/*
 * Holds login user data and lot data from a JSON reply. Parse turns text or a JsonData tree into
 * an instance, LoadJson delegates to Parse, and ToString writes both objects back under
 * login_user_info and lot_info.
 */
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class PurchaseUpMaxCardNumResponse : IJsonLoadable<PurchaseUpMaxCardNumResponse>
  {

    public PurchaseUpMaxCardNumResponse()
    {
    }

    // ログイン情報
    public LoginUserInfo LoginUserInfo { get; set; }

    // ロット情報
    public LotInfo LotInfo { get; set; }

    public override string ToString()
    {
      var values = new string[]
      {
        "\"login_user_info\":" + this.LoginUserInfo.ToJson(),
        "\"lot_info\":" + this.LotInfo.ToJson(),
      };
      return "{" + string.Join(",", values) + "}";
    }

    public PurchaseUpMaxCardNumResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static PurchaseUpMaxCardNumResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    /// <summary>
    /// A null of this type is passed so that Create has its target type.
    /// </summary>
    public static PurchaseUpMaxCardNumResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((PurchaseUpMaxCardNumResponse)null);
    }
  }
}
