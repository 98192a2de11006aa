/*
 * Maps one skill id to a list of boolean card element restrictions and converts them to and from
 * JSON. The list is written as a JSON array of each flag's ToJson result, keeping the list's
 * order. Loading passes through Parse and the Create extension on JsonData.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// スキル属性制限マスタ
    /// </summary>
    public partial class SkillElementRestrictionMaster : IJsonLoadable<SkillElementRestrictionMaster>
    {



        /// <summary>
        /// Starts with SkillId 0 and CardElementRestriction null.
        /// </summary>
        public SkillElementRestrictionMaster() {
        }

        /// <param name="skillId">スキルID</param>
        /// <param name="cardElementRestriction">カード属性制限</param>
        public SkillElementRestrictionMaster(int skillId, List<bool> cardElementRestriction) {
            // Stores the list by reference, so the caller's later edits affect this object.
            this.SkillId = skillId;
            this.CardElementRestriction = cardElementRestriction;
        }

        #region プロパティ

        /// <summary>
        /// スキルID
        /// </summary>
        public int SkillId {
            get; set;
        }
        /// <summary>
        /// カード属性制限
        /// </summary>
        public List<bool> CardElementRestriction {
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // Three flags true, false, true become "[" + their three ToJson results joined by
            // commas + "]". An empty list gives "card_element_restriction":[] because joining no
            // items yields an empty string.
            var serializationPairs = new []
            {
                "\"skill_id\":" + SkillId.ToJson(),
                "\"card_element_restriction\":[" + string.Join(",", CardElementRestriction.Select(i => i.ToJson()).ToArray()) + "]"
            };
            // Wraps the two pairs in braces.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからSkillElementRestrictionMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public SkillElementRestrictionMaster LoadJson(LitJson.Solleren.JsonData json) {
            // Forwards to Parse for IJsonLoadable<SkillElementRestrictionMaster>. The receiver is
            // untouched.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからSkillElementRestrictionMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static SkillElementRestrictionMaster Parse(string json) {
            // Turns the text into a JsonData tree, then reuses the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからSkillElementRestrictionMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static SkillElementRestrictionMaster Parse(LitJson.Solleren.JsonData jsonData) {
            // The typed null tells Create the target type.
            return jsonData.Create((SkillElementRestrictionMaster) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;SkillElementRestrictionMaster&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<SkillElementRestrictionMaster> ParseList(string json) {
            // Parses the text and requests a List<SkillElementRestrictionMaster>.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<SkillElementRestrictionMaster>) null);
        }
        #endregion LoadJson
    }
}
