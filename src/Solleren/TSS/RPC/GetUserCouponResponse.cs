/*
 * Reply wrapping one coupon object, built from JSON via JsonMapper.ToObject and Create and printed
 * as {"user_coupon":...}.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetUserCouponResponse : IJsonLoadable<GetUserCouponResponse>
{
    public GetUserCouponResponse() {}

    public UserCoupon UserCoupon { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"user_coupon\":" + UserCoupon.ToJson()
};
return "{" + string.Join( ",", args ) + "}";
    }

    public GetUserCouponResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetUserCouponResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    /// <summary>
    /// The typed null argument only supplies the static type GetUserCouponResponse to Create; no
    /// instance is passed in.
    /// </summary>
    public static GetUserCouponResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetUserCouponResponse) null);
    }
}

}
