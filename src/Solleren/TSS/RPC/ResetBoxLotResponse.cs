/*
 * Carries the lot information and the user's points returned after a box lot reset. Parse(string)
 * turns text into JsonData, and Parse(JsonData) builds the object through JsonExtensions.Create.
 * LoadJson forwards to Parse, and ToString writes both properties back in the order lot_info,
 * user_point.
 */
using System;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// ResetBoxLotをリクエストしたときのレスポンス
    /// </summary>
    public class ResetBoxLotResponse : IJsonLoadable<ResetBoxLotResponse> {
        /// <summary>
        /// Both properties remain null until parsing or a caller sets them.
        /// </summary>
        public ResetBoxLotResponse() {}
        /// <summary>
        /// くじ情報
        /// </summary>
        public LotInfo LotInfo { get; set; }
        /// <summary>
        /// ユーザ所持ポイント
        /// </summary>
        public UserPoint UserPoint { get; set; }

        public override String ToString() {
            // Neither value is null-checked; each goes straight to JsonExtensions.ToJson, so how
            // null is written depends on that method.
            string[] objs = {
                "\"lot_info\":" + JsonExtensions.ToJson(LotInfo),
                "\"user_point\":" + JsonExtensions.ToJson(UserPoint),
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Uses no state of the receiving instance; callers must keep the returned object.
        /// </summary>
        public ResetBoxLotResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static ResetBoxLotResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static ResetBoxLotResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<ResetBoxLotResponse>(jsonData, null); 
        }
    }
}
