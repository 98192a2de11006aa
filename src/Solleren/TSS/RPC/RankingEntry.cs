/*
 * Pairs a rank with a point value and converts the pair to and from JSON. ToString writes two
 * keys, rank then point, and loading goes through Parse and the Create extension on JsonData.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// 順位と、ランキングで取り扱う可能性のある値
    /// </summary>
    public class RankingEntry : IJsonLoadable<RankingEntry>
    {



        /// <summary>
        /// Both values start at 0.
        /// </summary>
        public RankingEntry() {
        }

        /// <param name="rank">順位</param>
        /// <param name="point">ポイント</param>
        public RankingEntry(int rank, int point) {
            // Stores the rank and the point in that order.
            this.Rank = rank;
            this.Point = point;
        }

        #region プロパティ

        /// <summary>
        /// 順位
        /// </summary>
        public int Rank {
            get; set;
        }
        /// <summary>
        /// ポイント
        /// </summary>
        public int Point {
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // Neither value is nullable, so both go straight to ToJson.
            var serializationPairs = new []
            {
                "\"rank\":" + Rank.ToJson(),
                "\"point\":" + Point.ToJson()
            };
            // Produces {"rank":…,"point":…} by joining the two pairs.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからRankingEntryのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public RankingEntry LoadJson(LitJson.Solleren.JsonData json) {
            // Returns Parse(json) to meet IJsonLoadable<RankingEntry>, leaving the receiver
            // untouched.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからRankingEntryのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static RankingEntry Parse(string json) {
            // Converts text to JsonData and reuses the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからRankingEntryのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static RankingEntry Parse(LitJson.Solleren.JsonData jsonData) {
            // The typed null selects RankingEntry as Create's target.
            return jsonData.Create((RankingEntry) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;RankingEntry&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<RankingEntry> ParseList(string json) {
            // Requests a List<RankingEntry> from the parsed tree.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<RankingEntry>) null);
        }
        #endregion LoadJson
    }
}
