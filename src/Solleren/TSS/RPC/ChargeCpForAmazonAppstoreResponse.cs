/*
 * Holds the result of a charge made through the Amazon Appstore: the user's points, receipt
 * identifiers, the charge flag and the running purchase total. Text goes through Parse(string)
 * into JsonData, then Parse(JsonData) builds the object with JsonExtensions.Create, and LoadJson
 * forwards to the same path. ToString writes the four properties back as one JSON object in a
 * fixed key order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// ChargeCpForAmazonAppstoreをリクエストしたときのレスポンス
    /// </summary>
    public class ChargeCpForAmazonAppstoreResponse : IJsonLoadable<ChargeCpForAmazonAppstoreResponse> {
        /// <summary>
        /// Properties start at their defaults, which are null for the references and false for
        /// IsCharge.
        /// </summary>
        public ChargeCpForAmazonAppstoreResponse() {}
        /// <summary>
        /// ユーザ所持ポイント
        /// </summary>
        public UserPoint UserPoint { get; set; }
        /// <summary>
        /// 決済した商品を識別するデータ
        /// </summary>
        public List<string> ReceiptId { get; set; }
        /// <summary>
        /// 当回の課金が成功したか、不正なリクエストだったかの判定。リクエスト内容が正しければ結果に関わらずtrue
        /// </summary>
        public bool IsCharge { get; set; }
        /// <summary>
        /// ユーザの累計課金額(単位は円)　※ 不正リクエストの場合は空文字。
        /// </summary>
        public string TotalPurchaseAmount { get; set; }

        public override String ToString() {
            // ReceiptId must be non-null here because Select on a null list throws. An empty list
            // gives "receipt_id":[], and two receipts give [a,b], where a and b are the ToJson
            // outputs. The other three values are passed straight to JsonExtensions.ToJson.
            string[] objs = {
                "\"user_point\":" + JsonExtensions.ToJson(UserPoint),
                "\"receipt_id\":[" + string.Join(",", ReceiptId.Select(i => JsonExtensions.ToJson(i))
                .ToArray()) + "]",
                "\"is_charge\":" + JsonExtensions.ToJson(IsCharge),
                "\"total_purchase_amount\":" + JsonExtensions.ToJson(TotalPurchaseAmount),
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Uses nothing from the receiving instance; the parsed result is only in the return value.
        /// </summary>
        public ChargeCpForAmazonAppstoreResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static ChargeCpForAmazonAppstoreResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static ChargeCpForAmazonAppstoreResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<ChargeCpForAmazonAppstoreResponse>(jsonData, null); 
        }
    }
}
