/*
 * Pairs a skill id with an exclusion id and converts the pair to and from JSON. ToString writes
 * skill_id then exclusion_id, and loading runs through Parse and the Create extension on JsonData.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// 職業(スキル)除外情報マスタ
    /// </summary>
    public partial class SkillExclusionMaster : IJsonLoadable<SkillExclusionMaster>
    {



        /// <summary>
        /// Both ids start at 0.
        /// </summary>
        public SkillExclusionMaster() {
        }

        /// <param name="skillId">スキルID</param>
        /// <param name="exclusionId">除外ID</param>
        public SkillExclusionMaster(int skillId, int exclusionId) {
            // Both parameters are ints, so argument order matters: the skill id comes first and
            // the exclusion id second.
            this.SkillId = skillId;
            this.ExclusionId = exclusionId;
        }

        #region プロパティ

        /// <summary>
        /// スキルID
        /// </summary>
        public int SkillId {
            get; set;
        }
        /// <summary>
        /// 除外ID
        /// </summary>
        public int ExclusionId {
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // Two non-nullable pairs, each passed straight to ToJson.
            var serializationPairs = new []
            {
                "\"skill_id\":" + SkillId.ToJson(),
                "\"exclusion_id\":" + ExclusionId.ToJson()
            };
            // Joins the pairs into one JSON object.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからSkillExclusionMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public SkillExclusionMaster LoadJson(LitJson.Solleren.JsonData json) {
            // Returns Parse(json) to meet IJsonLoadable<SkillExclusionMaster>. The receiver's
            // values are not used.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからSkillExclusionMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static SkillExclusionMaster Parse(string json) {
            // Parses the text to a JsonData tree, then uses the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからSkillExclusionMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static SkillExclusionMaster Parse(LitJson.Solleren.JsonData jsonData) {
            // The cast null tells Create to build a SkillExclusionMaster.
            return jsonData.Create((SkillExclusionMaster) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;SkillExclusionMaster&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<SkillExclusionMaster> ParseList(string json) {
            // Asks Create for a List<SkillExclusionMaster>.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<SkillExclusionMaster>) null);
        }
        #endregion LoadJson
    }
}
