/*
 * Reply wrapping one login user info object, parsed from JSON through the static Parse pair and
 * printed as a one-field login_user_info object.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class PurchaseLimitedItemResponse : IJsonLoadable<PurchaseLimitedItemResponse>
{
    public PurchaseLimitedItemResponse() {}

    public LoginUserInfo LoginUserInfo { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"login_user_info\":" + LoginUserInfo.ToJson()
};
return "{" + string.Join( ",", args ) + "}";
    }

    /// <summary>
    /// Returns a new object from Parse and leaves this one as it was.
    /// </summary>
    public PurchaseLimitedItemResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static PurchaseLimitedItemResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static PurchaseLimitedItemResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((PurchaseLimitedItemResponse) null);
    }
}

}
