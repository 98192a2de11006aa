/*
 * Carries the current lot information together with the user's points. Parse(string) turns text
 * into JsonData, and Parse(JsonData) builds the object through JsonExtensions.Create. LoadJson
 * forwards to Parse, while ToString writes both properties back as a JSON object with lot_info
 * first and user_point second.
 */
using System;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetLotInfoをリクエストしたときのレスポンス
    /// </summary>
    public class GetLotInfoResponse : IJsonLoadable<GetLotInfoResponse> {
        /// <summary>
        /// Both properties remain null until parsing or a caller assigns them.
        /// </summary>
        public GetLotInfoResponse() {}
        /// <summary>
        /// くじ情報
        /// </summary>
        public LotInfo LotInfo { get; set; }
        /// <summary>
        /// ユーザ所持ポイント
        /// </summary>
        public UserPoint UserPoint { get; set; }

        public override String ToString() {
            // Neither value is null-checked here; each is handed straight to
            // JsonExtensions.ToJson, so null handling depends on that method.
            string[] objs = {
                "\"lot_info\":" + JsonExtensions.ToJson(LotInfo),
                "\"user_point\":" + JsonExtensions.ToJson(UserPoint),
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Ignores the receiving instance and returns Parse's result.
        /// </summary>
        public GetLotInfoResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetLotInfoResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetLotInfoResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetLotInfoResponse>(jsonData, null); 
        }
    }
}
