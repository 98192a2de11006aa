/*
 * Holds the result of a charge made through Google Play: the user's points, the signed purchase
 * data, the charge flag and the running purchase total. Parse(string) turns text into JsonData,
 * and Parse(JsonData) builds the object via JsonExtensions.Create. LoadJson forwards to Parse, and
 * ToString serializes the four properties back into one JSON object in a fixed key order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// ChargeCpForGooglePlayをリクエストしたときのレスポンス
    /// </summary>
    public class ChargeCpForGooglePlayResponse : IJsonLoadable<ChargeCpForGooglePlayResponse> {
        /// <summary>
        /// Properties start at their defaults, which are null for the references and false for
        /// IsCharge.
        /// </summary>
        public ChargeCpForGooglePlayResponse() {}
        /// <summary>
        /// ユーザ所持ポイント
        /// </summary>
        public UserPoint UserPoint { get; set; }
        /// <summary>
        /// 決済した商品を識別するデータ
        /// </summary>
        public List<string> SignedData { get; set; }
        /// <summary>
        /// 当回の課金が成功したか、不正なリクエストだったかの判定。リクエスト内容が正しければ結果に関わらずtrue
        /// </summary>
        public bool IsCharge { get; set; }
        /// <summary>
        /// ユーザの累計課金額(単位は円)　※ 不正リクエストの場合は空文字。
        /// </summary>
        public string TotalPurchaseAmount { get; set; }

        public override String ToString() {
            // SignedData must be non-null, since Select on a null list throws. Each element goes
            // through ToJson, and the results are joined with commas inside brackets, so an empty
            // list yields "signed_data":[].
            string[] objs = {
                "\"user_point\":" + JsonExtensions.ToJson(UserPoint),
                "\"signed_data\":[" + string.Join(",", SignedData.Select(i => JsonExtensions.ToJson(i))
                .ToArray()) + "]",
                "\"is_charge\":" + JsonExtensions.ToJson(IsCharge),
                "\"total_purchase_amount\":" + JsonExtensions.ToJson(TotalPurchaseAmount),
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Ignores the receiving instance's state and returns Parse's result.
        /// </summary>
        public ChargeCpForGooglePlayResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static ChargeCpForGooglePlayResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static ChargeCpForGooglePlayResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<ChargeCpForGooglePlayResponse>(jsonData, null); 
        }
    }
}
