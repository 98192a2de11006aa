/*
 * Represents one skill held by a card, as exchanged with the server: its id, current level,
 * experience, the card's own level cap and an optional enchant id. The limit-break and enchant
 * checks compare these values against the global caps in
 * GameModel.Current.Master.SmallMasters.Data and against the skill's master record found by
 * SkillId. That master data must therefore be loaded before any of these checks is called. JSON
 * conversion mirrors the other RPC classes: Parse and ParseList build instances, and ToString
 * writes them back with snake_case keys.
 */
using System.Collections.Generic;
using LitJson.Solleren;
using Solleren.TSS.Models;
using System.Linq;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// クライアント-サーバー間でデータを送受信する際に用いる、スキル情報を格納するクラス
    /// </summary>
    public class Skill : IJsonLoadable<Skill>
    {
        /// <summary>
        /// Leaves the ints at 0 and EnchantId null, which HasEnchanted reads as not enchanted.
        /// </summary>
        public Skill()
        {
        }

        /// <summary>
        /// Stores the arguments unchanged. skillMaxLevel is this card's own cap, which IsLimitBreak
        /// and IsLimitBreak2 compare against the global caps.
        /// </summary>
        public Skill(
        int skillId,
        int skillLevel,
        int skillExp,
        int skillMaxLevel,
        int? enchantId
        )
        {
            this.SkillId = skillId;
            this.SkillLevel = skillLevel;
            this.SkillExp = skillExp;
            this.SkillMaxLevel = skillMaxLevel;
            this.EnchantId = enchantId;
        }

        //スキル強化の値
        public int EnchantLevel
        {
            // Recomputed from SkillLevel on every read rather than stored, so it follows any
            // change to SkillLevel.
            get { return Utility.GetEnchantLevel(this.SkillLevel); }
        }

        /// <summary>
        /// 自身のクローンを作る
        /// </summary>
        /// <returns></returns>
        public Skill Clone()
        {
            // Shallow copy. Every property here is an int or a nullable int, so the clone shares
            // no mutable state with the original.
            return this.MemberwiseClone() as Skill;
        }

        /// <summary>
        /// マスターデータから自身の情報を取得する
        /// </summary>
        /// <returns></returns>
        public SkillMaster GetSkillMaster()
        {
            return GameModel.Current.Master.GetSkillMaster(this.SkillId);
        }

        /// <summary>
        /// スキルQカード合成可能か
        /// </summary>
        /// <returns></returns>
        public bool CanLimitBreak()
        {
            // The master is fetched once to get the skill's absolute MaxLevel.
            var master = GameModel.Current.Master.GetSkillMaster(this.SkillId);
            // True only when the skill is at a cap, neither break has been applied, and there is
            // still room below the master's MaxLevel. Example: SkillLevel 10, SkillMaxLevel 10,
            // global caps 10 and 12, master MaxLevel 15. All four conditions hold.
            return this.IsMaxLevel() && !this.IsLimitBreak() && !this.IsLimitBreak2() && this.SkillLevel < master.MaxLevel;
        }

        /// <summary>
        /// スキルSカード合成可能か
        /// </summary>
        /// <returns></returns>
        public bool CanLimitBreak2()
        {
            var master = GameModel.Current.Master.GetSkillMaster(this.SkillId);
            // Differs from CanLimitBreak only in requiring IsLimitBreak to be true, so the two
            // checks can never both be true for the same skill.
            return this.IsMaxLevel() && this.IsLimitBreak() && !this.IsLimitBreak2() && this.SkillLevel < master.MaxLevel;
        }

        /// <summary>
        /// スキルQカード合成済みか
        /// </summary>
        /// <returns></returns>
        public bool IsLimitBreak()
        {
            // The card counts as past the first break once its own cap exceeds the global default
            // cap. The global value is read again on every call.
            return GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel < this.SkillMaxLevel;
        }

        /// <summary>
        /// スキルSカード合成済みか
        /// </summary>
        /// <returns></returns>
        public bool IsLimitBreak2()
        {
            // Same test against the second global cap. This can be true while IsLimitBreak is
            // false only if the second cap is below the default cap.
            return GameModel.Current.Master.SmallMasters.Data.SecondSkillMaxLevel < this.SkillMaxLevel;
        }

        /// <summary>
        /// Needs SkillLevel of at least 12, a level not exactly one above either global cap, and no
        /// enchant yet. For example, with a default cap of 15, level 16 fails the second test while
        /// levels 15 and 17 pass it.
        /// </summary>
        public bool IsEnchantable()
        {
            // スキル強化可能条件
            return this.SkillLevel >= 12
                   && this.SkillLevel != GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel + 1
                   && this.SkillLevel != GameModel.Current.Master.SmallMasters.Data.SecondSkillMaxLevel + 1
                   && !this.HasEnchanted()
                ;
        }

        public bool IsMaxLevel()
        {
            // Uses equality, so only a level exactly equal to the card's own cap or to the
            // master's MaxLevel counts as maximum.
            return this.SkillLevel == this.SkillMaxLevel || this.SkillLevel == this.GetSkillMaster().MaxLevel;
        }

        public string GetSkillDetailText(int level)
        {
            // The level argument, not this skill's SkillLevel, chooses which text the master
            // returns.
            var master = GameModel.Current.Master.GetSkillMaster(this.SkillId);
            return master.GetSkillDetailText(level);
        }

        public bool HasEnchanted()
        {
            // A non-null EnchantId is the only sign of an enchant. Its value is not checked
            // against the enchant master here.
            return this.EnchantId != null;
        }

        public SkillEnchantMaster GetSkillEnchantMaster()
        {
            // Returns null for an unenchanted skill, so callers must check the result before using
            // it.
            return this.EnchantId == null ? null : GameModel.Current.Master.GetSkillEnchantMaster(this.EnchantId.Value);
        }

        #region Json属性

        public int SkillId { get; set; }
        public int SkillLevel { get; set; }
        public int SkillExp { get; set; }
        public int SkillMaxLevel { get; set; }
        /// <summary>
        /// Nullable, so the absence of an enchant round-trips through JSON as null.
        /// </summary>
        public int? EnchantId { get; set; }

        #endregion

        /// <summary>
        /// このクラスのインスタンスからJSONを構築する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <returns>JSON</returns>
        public override string ToString()
        {
            // Only EnchantId needs an explicit null branch; the other four fields are plain ints.
            var dictionary = new[] {
                "\"skill_id\":" + JsonExtensions.ToJson(SkillId), // skill_id
                "\"skill_level\":" + JsonExtensions.ToJson(SkillLevel), // skill_level
                "\"skill_exp\":" + JsonExtensions.ToJson(SkillExp), // skill_exp
                "\"skill_max_level\":" + JsonExtensions.ToJson(SkillMaxLevel), // skill_max_level
                "\"enchant_id\":" + (EnchantId == null ? "null" : JsonExtensions.ToJson(EnchantId)), // enchant_id
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        /// <summary>
        /// JSONオブジェクトからこのクラスのインスタンスを作成する
        /// このメソッドの実装はJsonLoadableを元に、ツールにより追加されました
        /// </summary>
        /// <param name="json">JSONオブジェクト</param>
        /// <returns>このクラスのインスタンス</returns>
        public Skill LoadJson(JsonData json)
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
        public static Skill Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// JSONオブジェクトからこのクラスのインスタンスを作成する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <param name="jsonData">JSONオブジェクト</param>
        /// <returns>このクラスのインスタンス</returns>
        public static Skill Parse(JsonData jsonData)
        {
            // The typed null only tells Create which type to build.
            return jsonData.Create((Skill)null);
        }

        /// <summary>
        /// JSON文字列からこのクラスのインスタンスのリストを作成する
        /// リスト構造の外部JSONのルートコンテナが配列の場合はこちらのメソッドを使用する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <param name="json">JSON文字列</param>
        /// <returns>このクラスのインスタンス</returns>
        public static List<Skill> ParseList(string json)
        {
            // Use this overload when the JSON root is an array.
            return JsonMapper.ToObject(json).Create((List<Skill>)null);
        }
    }
}
