/*
 * Reply with a list of nullable int coupon item ids and an int count, parsed from JSON via Parse
 * and printed as coupon_item_id_list and item_stock_keep_enchant_num.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class GetPossessionItemResponse : IJsonLoadable<GetPossessionItemResponse>
{
    public GetPossessionItemResponse() {}

    public List<int?> CouponItemIdList { get; set; }
    public int ItemStockKeepEnchantNum { get; set; }

    public override string ToString()
    {
string[] args = new string[] {
"\"coupon_item_id_list\":" + (CouponItemIdList == null ? "null" : "[" + string.Join(",", CouponItemIdList.Select(i => i.ToJson()).ToArray()) + "]"),
"\"item_stock_keep_enchant_num\":" + ItemStockKeepEnchantNum.ToJson()
};
return "{" + string.Join( ",", args ) + "}";
    }

    public GetPossessionItemResponse LoadJson(JsonData json)
    {
        return Parse(json);
    }

    public static GetPossessionItemResponse Parse(string json)
    {
        return Parse( JsonMapper.ToObject(json));
    }

    public static GetPossessionItemResponse Parse(JsonData jsonData)
    {
       return jsonData.Create((GetPossessionItemResponse) null);
    }
}

}
