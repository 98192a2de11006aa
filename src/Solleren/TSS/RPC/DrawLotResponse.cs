/*
 * Represents the outcome of drawing a lot: the cards drawn, the lot state afterwards, the user's
 * points and two tweet texts. JSON text or JsonData comes in through Parse or LoadJson and is
 * turned into the object by JsonExtensions.Create. ToString rebuilds a JSON object from the five
 * properties, writing null for whichever of the list or the two messages is unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// DrawLotをリクエストしたときのレスポンス
    /// </summary>
    public class DrawLotResponse : IJsonLoadable<DrawLotResponse> {
        /// <summary>
        /// All properties start as null until parsing or a caller sets them.
        /// </summary>
        public DrawLotResponse() {}
        /// <summary>
        /// 引いた結果カード
        /// </summary>
        public List<DrawnLotCard> Card { get; set; }
        /// <summary>
        /// くじ情報
        /// </summary>
        public LotInfo LotInfo { get; set; }
        /// <summary>
        /// ユーザ所持ポイント
        /// </summary>
        public UserPoint UserPoint { get; set; }
        /// <summary>
        /// ツイートメッセージ
        /// </summary>
        public string TweetMessage { get; set; }
        /// <summary>
        /// ツイートメッセージ
        /// </summary>
        public string TweetMessageForChanceLot { get; set; }

        public override String ToString() {
            // Unlike LotInfo and UserPoint, Card and both tweet strings are checked here and
            // written as the literal null when unset, so ToString does not fail on a missing list.
            // A list of two cards gives "card":[x,y], where x and y are each card's ToJson output,
            // and an empty list gives "card":[].
            string[] objs = {
                "\"card\":" + (Card == null ? "null" : "["+string.Join(",", Card.Select(i => JsonExtensions.ToJson(i))
		        .ToArray()) + "]"),
                "\"lot_info\":" + JsonExtensions.ToJson(LotInfo),
                "\"user_point\":" + JsonExtensions.ToJson(UserPoint),
                "\"tweet_message\":" + (TweetMessage == null ? "null" : JsonExtensions.ToJson(TweetMessage)),
                "\"tweet_message_for_chance_lot\":" + (TweetMessageForChanceLot == null ? "null" : JsonExtensions.ToJson(TweetMessageForChanceLot)),
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Does not fill in the instance it is called on; callers must keep the returned object.
        /// </summary>
        public DrawLotResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static DrawLotResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static DrawLotResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<DrawLotResponse>(jsonData, null); 
        }
    }
}
