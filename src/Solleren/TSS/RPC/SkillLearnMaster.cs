/*
 * Links one skill id to a list of AddableSkillInfo entries and converts them to and from JSON.
 * ToString writes the list as an array of each entry's ToJson in list order, or as null when the
 * list is null. Loading passes through Parse and the Create extension on JsonData.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// スキル習得マスタ
    /// </summary>
    public partial class SkillLearnMaster : IJsonLoadable<SkillLearnMaster>
    {



        /// <summary>
        /// Starts with SkillId 0 and AddableSkills null.
        /// </summary>
        public SkillLearnMaster() {
        }

        /// <param name="skillId">スキルID</param>
        /// <param name="addableSkills">習得可能スキル</param>
        public SkillLearnMaster(int skillId, List<AddableSkillInfo> addableSkills) {
            // Keeps the caller's list by reference.
            this.SkillId = skillId;
            this.AddableSkills = addableSkills;
        }

        #region プロパティ

        /// <summary>
        /// スキルID
        /// </summary>
        public int SkillId {
            get; set;
        }
        /// <summary>
        /// 習得可能スキル
        /// </summary>
        public List<AddableSkillInfo> AddableSkills {
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // A null list gives "addable_skills":null, an empty list gives [], and two entries
            // give "[" + a + "," + b + "]".
            var serializationPairs = new []
            {
                "\"skill_id\":" + SkillId.ToJson(),
                "\"addable_skills\":" + (AddableSkills == null ? "null" : "[" + string.Join(",", AddableSkills.Select(i => i.ToJson()).ToArray()) + "]")
            };
            // Joins the two pairs into one JSON object.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからSkillLearnMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public SkillLearnMaster LoadJson(LitJson.Solleren.JsonData json) {
            // Returns Parse(json) for IJsonLoadable<SkillLearnMaster>. The receiver is not filled.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからSkillLearnMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static SkillLearnMaster Parse(string json) {
            // Parses the text to a JsonData tree, then reuses the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからSkillLearnMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static SkillLearnMaster Parse(LitJson.Solleren.JsonData jsonData) {
            // The cast null carries only the SkillLearnMaster type.
            return jsonData.Create((SkillLearnMaster) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;SkillLearnMaster&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<SkillLearnMaster> ParseList(string json) {
            // Requests a List<SkillLearnMaster> from the parsed text.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<SkillLearnMaster>) null);
        }
        #endregion LoadJson
    }
}
