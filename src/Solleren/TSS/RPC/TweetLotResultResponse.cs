/*
 * Holds the lot information, the user's points and a result message returned after tweeting a lot
 * result. Parse(string) reads text into JsonData, and Parse(JsonData) builds the object through
 * JsonExtensions.Create. LoadJson forwards to Parse, and ToString writes the three properties back
 * in the order lot_info, user_point, result_message.
 */
using System;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// TweetLotResultをリクエストしたときのレスポンス
    /// </summary>
    public class TweetLotResultResponse : IJsonLoadable<TweetLotResultResponse> {
        /// <summary>
        /// All three properties start as null until parsing or a caller sets them.
        /// </summary>
        public TweetLotResultResponse() {}
        /// <summary>
        /// くじ情報
        /// </summary>
        public LotInfo LotInfo { get; set; }
        /// <summary>
        /// ユーザ所持ポイント
        /// </summary>
        public UserPoint UserPoint { get; set; }
        /// <summary>
        /// リザルトメッセージ
        /// </summary>
        public string ResultMessage { get; set; }

        public override String ToString() {
            // Unlike the tweet strings in DrawLotResponse, ResultMessage has no explicit null
            // branch. It goes straight to JsonExtensions.ToJson like the other two values, so a
            // null message is written however that method handles null.
            string[] objs = {
                "\"lot_info\":" + JsonExtensions.ToJson(LotInfo),
                "\"user_point\":" + JsonExtensions.ToJson(UserPoint),
                "\"result_message\":" + JsonExtensions.ToJson(ResultMessage),
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Uses no state of the receiving instance; callers must keep the returned object.
        /// </summary>
        public TweetLotResultResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static TweetLotResultResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static TweetLotResultResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<TweetLotResultResponse>(jsonData, null); 
        }
    }
}
