/*
 * Carries three ranking positions and two optional ranks for a profile, and turns them into or out
 * of JSON text. The three rankings are plain ints and are written without a null branch. DuelRank
 * and StrifeRank are nullable and become null in the output when they have no value. Loading goes
 * through Parse into the Create extension on JsonData, and ToString builds the object pair by pair
 * in property order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// プロフィール情報のランキング情報です。
    /// </summary>
    public class ProfileRankingInfo : IJsonLoadable<ProfileRankingInfo>
    {



        /// <summary>
        /// Starts with all three rankings at 0 and both ranks without a value.
        /// </summary>
        public ProfileRankingInfo() {
        }

        /// <param name="attackRanking">攻撃力ランキング</param>
        /// <param name="deffenceRanking">防御力ランキング</param>
        /// <param name="populationRanking">人口ランキング</param>
        /// <param name="duelRank">デュエルランク（「東京残影」で設定）</param>
        /// <param name="strifeRank">ストライフランク（「東京残影」で設定）</param>
        public ProfileRankingInfo(int attackRanking, int deffenceRanking, int populationRanking, int? duelRank, int? strifeRank) {
            // Assigns each argument to its property. Passing null for duelRank or strifeRank
            // leaves that rank empty.
            this.AttackRanking = attackRanking;
            this.DeffenceRanking = deffenceRanking;
            this.PopulationRanking = populationRanking;
            this.DuelRank = duelRank;
            this.StrifeRank = strifeRank;
        }

        #region プロパティ

        /// <summary>
        /// 攻撃力ランキング
        /// </summary>
        public int AttackRanking {
            get; set;
        }
        /// <summary>
        /// 防御力ランキング
        /// </summary>
        public int DeffenceRanking {
            get; set;
        }
        /// <summary>
        /// 人口ランキング
        /// </summary>
        public int PopulationRanking {
            get; set;
        }
        /// <summary>
        /// デュエルランク（「東京残影」で設定）
        /// </summary>
        public int? DuelRank {
            // A missing rank is kept distinct from rank 0 here, and ToString writes it as null.
            get; set;
        }
        /// <summary>
        /// ストライフランク（「東京残影」で設定）
        /// </summary>
        public int? StrifeRank {
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // One "key":value pair per element. For example, with StrifeRank unset the last pair
            // is "strife_rank":null.
            var serializationPairs = new []
            {
                "\"attack_ranking\":" + AttackRanking.ToJson(),
                "\"deffence_ranking\":" + DeffenceRanking.ToJson(),
                "\"population_ranking\":" + PopulationRanking.ToJson(),
                "\"duel_rank\":" + (DuelRank.HasValue ? DuelRank.ToJson() : "null"),
                "\"strife_rank\":" + (StrifeRank.HasValue ? StrifeRank.ToJson() : "null")
            };
            // Joins the five pairs with commas and wraps them in braces.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからProfileRankingInfoのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public ProfileRankingInfo LoadJson(LitJson.Solleren.JsonData json) {
            // Forwards to the static Parse to satisfy IJsonLoadable<ProfileRankingInfo>. The
            // receiver's own values play no part.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからProfileRankingInfoのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static ProfileRankingInfo Parse(string json) {
            // Converts text to a JsonData tree first, so string input and tree input share one
            // mapping path.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからProfileRankingInfoのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static ProfileRankingInfo Parse(LitJson.Solleren.JsonData jsonData) {
            // The cast null supplies only its static type, telling Create what to build.
            return jsonData.Create((ProfileRankingInfo) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;ProfileRankingInfo&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<ProfileRankingInfo> ParseList(string json) {
            // Parses the text and asks Create for a List<ProfileRankingInfo>.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<ProfileRankingInfo>) null);
        }
        #endregion LoadJson
    }
}
