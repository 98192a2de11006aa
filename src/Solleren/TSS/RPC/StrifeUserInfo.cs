/*
 * Carries a player's battle-stage record: a win count plus an optional rate and rate difference.
 * Rank is derived from WinCount against the StrifeRankWinCount thresholds in the global master
 * data. It is computed on first read and cached in a private field. JSON conversion follows the
 * other RPC classes, and ToString does not include Rank.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using Solleren.TSS.Models;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// バトルステージのユーザー情報 
    /// </summary>
    public class StrifeUserInfo : IJsonLoadable<StrifeUserInfo>
    {
        //階級
        private int? rank;

        /// <summary>
        /// Leaves WinCount at 0 and both rate fields null. Rank is not computed until it is first
        /// read.
        /// </summary>
        public StrifeUserInfo()
        {
        }

        /// <summary>
        /// Stores the arguments as given. The cached rank stays empty until Rank is read.
        /// </summary>
        public StrifeUserInfo(
            int winCount,
            int? rate,
            int? rateDifference
        )
        {
            this.WinCount = winCount;
            this.Rate = rate;
            this.RateDifference = rateDifference;
        }

        //階級
        public int Rank
        {
            get
            {
                // Computed only while the cache is empty. Once cached, later changes to WinCount
                // or to the thresholds do not change the value returned.
                if (!this.rank.HasValue)
                {
                    // Rank is the 1-based position of the last threshold not above WinCount. With
                    // thresholds [0, 10, 30] and 12 wins, the last match is index 1, giving rank
                    // 2. If no threshold matches, FindLastIndex returns -1 and the rank is 0.
                    var strifeRankWinCount = GameModel.Current.Master.SmallMasters.Data.StrifeRankWinCount;

                    // 更新される可能性があるとき用にlazy initialize
                    this.rank = strifeRankWinCount.FindLastIndex(count => { return count <= this.WinCount; }) + 1;
                }

                // Safe to read Value here because the branch above fills the field whenever it was
                // empty.
                return this.rank.Value;
            }
        }

        #region json members

        public int WinCount { get; set; }
        /// <summary>
        /// Rate and RateDifference are nullable, and ToString writes null for them when absent.
        /// </summary>
        public int? Rate { get; set; }
        public int? RateDifference { get; set; }

        #endregion

        /// <summary>
        /// このクラスのインスタンスからJSONを構築する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <returns>JSON</returns>
        public override string ToString()
        {
            // Rank and its cached field are left out, so only the three stored values round-trip.
            var dictionary = new[] {
                "\"win_count\":" + JsonExtensions.ToJson(WinCount), // win_count
                "\"rate\":" + (Rate == null ? "null" : JsonExtensions.ToJson(Rate)), // rate
                "\"rate_difference\":" + (RateDifference == null ? "null" : JsonExtensions.ToJson(RateDifference)), // rate_difference
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        /// <summary>
        /// JSONオブジェクトからこのクラスのインスタンスを作成する
        /// このメソッドの実装はJsonLoadableを元に、ツールにより追加されました
        /// </summary>
        /// <param name="json">JSONオブジェクト</param>
        /// <returns>このクラスのインスタンス</returns>
        public StrifeUserInfo LoadJson(JsonData json)
        {
            // Returns a fresh result from the static Parse and leaves this instance untouched.
            return Parse(json);
        }

        /// <summary>
        /// JSON文字列からこのクラスのインスタンスを作成する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <param name="json">JSON文字列</param>
        /// <returns>このクラスのインスタンス</returns>
        public static StrifeUserInfo Parse(string json)
        {
            // Parses the text into a JsonData tree and reuses the JsonData overload.
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// JSONオブジェクトからこのクラスのインスタンスを作成する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <param name="jsonData">JSONオブジェクト</param>
        /// <returns>このクラスのインスタンス</returns>
        public static StrifeUserInfo Parse(JsonData jsonData)
        {
            // The typed null only tells Create which type to build.
            return jsonData.Create((StrifeUserInfo)null);
        }

        /// <summary>
        /// JSON文字列からこのクラスのインスタンスのリストを作成する
        /// リスト構造の外部JSONのルートコンテナが配列の場合はこちらのメソッドを使用する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <param name="json">JSON文字列</param>
        /// <returns>このクラスのインスタンス</returns>
        public static List<StrifeUserInfo> ParseList(string json)
        {
            // Use this overload when the JSON root is an array.
            return JsonMapper.ToObject(json).Create((List<StrifeUserInfo>)null);
        }

    }
}
