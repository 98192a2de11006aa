/*
 * Wraps one stocked Skill with its stock id and converts the pair to and from JSON. The skill is
 * written as a nested value through its own ToJson, and loading goes through Parse and the Create
 * extension on JsonData.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// ストック中職業(スキル)
    /// </summary>
    public class SkillStock : IJsonLoadable<SkillStock>
    {



        /// <summary>
        /// Starts with StockId 0 and Skill null.
        /// </summary>
        public SkillStock() {
        }

        /// <param name="stockId">ストックID</param>
        /// <param name="skill">対象となる職業(スキル)</param>
        public SkillStock(int stockId, Skill skill) {
            // Stores the skill object by reference.
            this.StockId = stockId;
            this.Skill = skill;
        }

        #region プロパティ

        /// <summary>
        /// ストックID
        /// </summary>
        public int StockId {
            get; set;
        }
        /// <summary>
        /// 対象となる職業(スキル)
        /// </summary>
        public Skill Skill {
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // The stock id first, then the skill's ToJson with no null branch.
            var serializationPairs = new []
            {
                "\"stock_id\":" + StockId.ToJson(),
                "\"skill\":" + Skill.ToJson()
            };
            // Joins the two pairs inside braces.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからSkillStockのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public SkillStock LoadJson(LitJson.Solleren.JsonData json) {
            // Forwards to Parse for IJsonLoadable<SkillStock>. The receiver is unused.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからSkillStockのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static SkillStock Parse(string json) {
            // Converts the text to JsonData, then defers to the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからSkillStockのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static SkillStock Parse(LitJson.Solleren.JsonData jsonData) {
            // The typed null tells Create to build a SkillStock.
            return jsonData.Create((SkillStock) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;SkillStock&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<SkillStock> ParseList(string json) {
            // Asks Create for a List<SkillStock>.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<SkillStock>) null);
        }
        #endregion LoadJson
    }
}
