/*
 * Pairs a skill filter type id with its display name and converts both to and from JSON. ToString
 * writes the id then the name, and loading goes through Parse and the Create extension on
 * JsonData.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// 職業(スキル)フィルタ種別マスタ
    /// </summary>
    public class SkillFilterTypeMaster : IJsonLoadable<SkillFilterTypeMaster>
    {



        /// <summary>
        /// Starts with the id at 0 and the name null.
        /// </summary>
        public SkillFilterTypeMaster() {
        }

        /// <param name="skillFilterTypeId">職業(スキル)フィルタ種別ID</param>
        /// <param name="skillFilterTypeName">職業(スキル)フィルタ種別名</param>
        public SkillFilterTypeMaster(int skillFilterTypeId, string skillFilterTypeName) {
            // Copies the id and the name into their properties.
            this.SkillFilterTypeId = skillFilterTypeId;
            this.SkillFilterTypeName = skillFilterTypeName;
        }

        #region プロパティ

        /// <summary>
        /// 職業(スキル)フィルタ種別ID
        /// </summary>
        public int SkillFilterTypeId {
            get; set;
        }
        /// <summary>
        /// 職業(スキル)フィルタ種別名
        /// </summary>
        public string SkillFilterTypeName {
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // Two pairs. The name is handed to ToJson with no null branch.
            var serializationPairs = new []
            {
                "\"skill_filter_type_id\":" + SkillFilterTypeId.ToJson(),
                "\"skill_filter_type_name\":" + SkillFilterTypeName.ToJson()
            };
            // Wraps the comma-joined pairs in braces.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからSkillFilterTypeMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public SkillFilterTypeMaster LoadJson(LitJson.Solleren.JsonData json) {
            // Forwards to Parse for IJsonLoadable<SkillFilterTypeMaster>. The receiver stays
            // unchanged.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからSkillFilterTypeMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static SkillFilterTypeMaster Parse(string json) {
            // Text becomes a JsonData tree, then goes to the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからSkillFilterTypeMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static SkillFilterTypeMaster Parse(LitJson.Solleren.JsonData jsonData) {
            // The typed null selects the target type for Create.
            return jsonData.Create((SkillFilterTypeMaster) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;SkillFilterTypeMaster&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<SkillFilterTypeMaster> ParseList(string json) {
            // Parses the text and asks Create for a List<SkillFilterTypeMaster>.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<SkillFilterTypeMaster>) null);
        }
        #endregion LoadJson
    }
}
