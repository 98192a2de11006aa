/*
 * Holds one present entry (ids, display texts, a count and a date string, plus optional card and
 * skill details) and converts it to and from JSON text. Values come in through the full
 * constructor, through setters after the empty constructor, or through LoadJson and the Parse
 * overloads, which all end in the Create extension on a LitJson.Solleren.JsonData tree. ToString
 * goes the other way and writes every property under a fixed snake_case key, in declaration order.
 * Nullable counts and flags, the image id and the skill list are written as a literal null when
 * empty, so absent values still appear as keys among the fifteen.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// プレゼントで渡される種別などの情報です。
    /// </summary>
    public class PresentItem : IJsonLoadable<PresentItem>
    {



        /// <summary>
        /// Leaves every property at its language default: 0 for the two ints, and null for the
        /// strings, the nullable numbers and flags, and the Skills list.
        /// </summary>
        public PresentItem() {
        }

        /// <param name="presentId">プレゼントID</param>
        /// <param name="presentType">プレゼント種別</param>
        /// <param name="presentName">プレゼント名称</param>
        /// <param name="receiveLimitText">受け取り制限文言</param>
        /// <param name="distributeReason">付与事由</param>
        /// <param name="distributeCount">付与数量</param>
        /// <param name="distributeDate">付与日時</param>
        /// <param name="imageId">画像ID</param>
        /// <param name="cardNumber">カード番号</param>
        /// <param name="skills">職業（スキル）</param>
        /// <param name="isMaximalStatus">限界突破済み(カードのみ)</param>
        /// <param name="skillLevel">スキルレベル(職業(スキル)のみ)</param>
        /// <param name="abilityId">アビリティID(職業(スキル)のみ)</param>
        /// <param name="assistAbilityId">アビリティリストID(職業(スキル)のみ)</param>
        /// <param name="assistAbilityLevel">アビリティ要素レベル(職業(スキル)のみ)</param>
        public PresentItem(int presentId, int presentType, string presentName, string receiveLimitText, string distributeReason, int? distributeCount, string distributeDate, string imageId, int? cardNumber, List<Skill> skills, bool? isMaximalStatus, int? skillLevel, int? abilityId, int? assistAbilityId, int? assistAbilityLevel) {
            // Copies each argument into the property of the same name. The skills list is stored
            // as the same reference, so later changes to the caller's list show up in this object.
            this.PresentId = presentId;
            this.PresentType = presentType;
            this.PresentName = presentName;
            this.ReceiveLimitText = receiveLimitText;
            this.DistributeReason = distributeReason;
            this.DistributeCount = distributeCount;
            this.DistributeDate = distributeDate;
            this.ImageId = imageId;
            this.CardNumber = cardNumber;
            this.Skills = skills;
            this.IsMaximalStatus = isMaximalStatus;
            this.SkillLevel = skillLevel;
            this.AbilityId = abilityId;
            this.AssistAbilityId = assistAbilityId;
            this.AssistAbilityLevel = assistAbilityLevel;
        }

        #region プロパティ

        /// <summary>
        /// This id and PresentType are plain ints, so ToString passes them to ToJson with no null
        /// branch.
        /// </summary>
        public int PresentId {
            get; set;
        }
        /// <summary>
        /// プレゼント種別
        /// </summary>
        public int PresentType {
            get; set;
        }
        /// <summary>
        /// プレゼント名称
        /// </summary>
        public string PresentName {
            get; set;
        }
        /// <summary>
        /// 受け取り制限文言
        /// </summary>
        public string ReceiveLimitText {
            get; set;
        }
        /// <summary>
        /// 付与事由
        /// </summary>
        public string DistributeReason {
            get; set;
        }
        /// <summary>
        /// 付与数量
        /// </summary>
        public int? DistributeCount {
            // Nullable, so a missing count stays distinct from a count of 0. ToString writes
            // "distribute_count":null for the first and the number's ToJson for the second.
            get; set;
        }
        /// <summary>
        /// 付与日時
        /// </summary>
        public string DistributeDate {
            get; set;
        }
        /// <summary>
        /// 画像ID
        /// </summary>
        public string ImageId {
            get; set;
        }
        /// <summary>
        /// カード番号
        /// </summary>
        public int? CardNumber {
            get; set;
        }
        /// <summary>
        /// 職業（スキル）
        /// </summary>
        public List<Skill> Skills {
            // ToString writes null when this list is null and [] when it is empty.
            get; set;
        }
        /// <summary>
        /// 限界突破済み(カードのみ)
        /// </summary>
        public bool? IsMaximalStatus {
            get; set;
        }
        /// <summary>
        /// スキルレベル(職業(スキル)のみ)
        /// </summary>
        public int? SkillLevel {
            get; set;
        }
        /// <summary>
        /// アビリティID(職業(スキル)のみ)
        /// </summary>
        public int? AbilityId {
            get; set;
        }
        /// <summary>
        /// アビリティリストID(職業(スキル)のみ)
        /// </summary>
        public int? AssistAbilityId {
            get; set;
        }
        /// <summary>
        /// アビリティ要素レベル(職業(スキル)のみ)
        /// </summary>
        public int? AssistAbilityLevel {
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        /// <summary>
        /// Builds the JSON object by hand. Each array element is one complete "key":value pair, and
        /// the pairs are joined afterwards.
        /// </summary>
        public override string ToString()
        {
            // Nullable values are tested with HasValue, and ImageId and Skills are compared with
            // null, before ToJson is called. Skills with two entries become "[" + first + "," +
            // second + "]".
            var serializationPairs = new []
            {
                "\"present_id\":" + PresentId.ToJson(),
                "\"present_type\":" + PresentType.ToJson(),
                "\"present_name\":" + PresentName.ToJson(),
                "\"receive_limit_text\":" + ReceiveLimitText.ToJson(),
                "\"distribute_reason\":" + DistributeReason.ToJson(),
                "\"distribute_count\":" + (DistributeCount.HasValue ? DistributeCount.ToJson() : "null"),
                "\"distribute_date\":" + DistributeDate.ToJson(),
                "\"image_id\":" + (ImageId == null ? "null" : ImageId.ToJson()),
                "\"card_number\":" + (CardNumber.HasValue ? CardNumber.ToJson() : "null"),
                "\"skills\":" + (Skills == null ? "null" : "[" + string.Join(",", Skills.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"is_maximal_status\":" + (IsMaximalStatus.HasValue ? IsMaximalStatus.ToJson() : "null"),
                "\"skill_level\":" + (SkillLevel.HasValue ? SkillLevel.ToJson() : "null"),
                "\"ability_id\":" + (AbilityId.HasValue ? AbilityId.ToJson() : "null"),
                "\"assist_ability_id\":" + (AssistAbilityId.HasValue ? AssistAbilityId.ToJson() : "null"),
                "\"assist_ability_level\":" + (AssistAbilityLevel.HasValue ? AssistAbilityLevel.ToJson() : "null")
            };
            // string.Join puts commas only between pairs, so no trailing comma appears. The keys
            // come out in the array's order.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからPresentItemのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public PresentItem LoadJson(LitJson.Solleren.JsonData json) {
            // Fulfils IJsonLoadable<PresentItem> by returning what the static Parse produces. It
            // never reads or changes the receiver's own properties.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからPresentItemのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static PresentItem Parse(string json) {
            // Parses the text into a JsonData tree with JsonMapper.ToObject, then reuses the tree
            // overload, so both inputs share one mapping path.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからPresentItemのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static PresentItem Parse(LitJson.Solleren.JsonData jsonData) {
            // The null argument carries only its static type, which tells Create to build a
            // PresentItem.
            return jsonData.Create((PresentItem) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;PresentItem&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<PresentItem> ParseList(string json) {
            // Takes the same path as Parse, but the typed null of List<PresentItem> asks Create
            // for a list of presents.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<PresentItem>) null);
        }
        #endregion LoadJson
    }
}
