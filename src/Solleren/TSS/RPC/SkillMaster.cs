/*
 * Holds one skill's master data and answers rule questions about it. These cover level caps and
 * experience thresholds from the Exp list, MP gain per level, the skill's type, its detail text,
 * and whether it may be added to a given card. AddableTo runs a fixed sequence of checks and
 * reports the first failure as an AddSkillError, and GetAddableSkills filters learnable skills
 * through it. Many methods read GameModel.Current.Master for global caps and related master
 * records, so that data must be loaded first. JSON conversion follows the other RPC classes.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// クライアント-サーバー間でデータを送受信する際に用いる、スキルのマスターデータを格納するクラス
    /// </summary>
    public class SkillMaster : IJsonLoadable<SkillMaster>
    {
        /// <summary>
        /// Starts at 1 so the int in SkillType maps directly: Active 1, Passive 2, Always 3.
        /// getSkillType casts without checking.
        /// </summary>
        public enum SkillTypeOptions
        {
            /// <summary>
            /// 起動型
            /// </summary>
            Active = 1,

            /// <summary>
            /// パッシブ型
            /// </summary>
            Passive,

            /// <summary>
            /// 常時能動型
            /// </summary>
            Always,
        }
        
        /// <summary>
        /// 破壊特技の対象タイプ
        /// </summary>
        public enum DestructiveSkillTargetType
        {
            /// <summary>
            /// 味方ユニット
            /// </summary>
            OwnUnit = 4,

            /// <summary>
            /// 自身
            /// </summary>
            Self = 8,
        }

        /// <summary>
        /// エラーの種類
        /// </summary>
        public enum AddSkillError
        {
            /// <summary>
            /// None means the skill may be added, and GetAddableSkills keeps only candidates that
            /// return it. AddableTo reports failures in its own check order, not in the order of
            /// these members.
            /// </summary>
            None,
            SkillExist,
            CannotCoexist,
            AttackSkillExist,
            IncompatibleElement,
            NotDestructiveCard,
        }

        /// <summary>
        /// Leaves all lists null. MaxLevel and ToString need Exp, and ToString also needs the other
        /// int lists, to be set first.
        /// </summary>
        public SkillMaster()
        {
        }

        /// <summary>
        /// Stores every argument unchanged. The lists are kept as given, not copied.
        /// </summary>
        public SkillMaster(
            int skillId,
            string skillName,
            string skillComment,
            int skillType,
            List<int> skillFilterTypeId,
            int skillRank,
            List<int> exp,
            List<int> materialExp,
            List<int> mp,
            List<Expression> expression,
            int? limitOfAffectable,
            int? destructiveSkillTarget,
            bool isSupportSkill,
            string villageSkillActiveTimeDuration,
            string villageSkillCooldownTimeDuration
        )
        {
            this.SkillId = skillId;
            this.SkillName = skillName;
            this.SkillComment = skillComment;
            this.SkillType = skillType;
            this.SkillFilterTypeId = skillFilterTypeId;
            this.SkillRank = skillRank;
            this.Exp = exp;
            this.MaterialExp = materialExp;
            this.Mp = mp;
            this.Expression = expression;
            this.LimitOfAffectable = limitOfAffectable;
            this.DestructiveSkillTarget = destructiveSkillTarget;
            this.IsSupportSkill = isSupportSkill;
            this.VillageSkillActiveTimeDuration = villageSkillActiveTimeDuration;
            this.VillageSkillCooldownTimeDuration = villageSkillCooldownTimeDuration;
        }

        /// <summary>
        /// スキルのレベルの上限を返す
        /// </summary>
        public int MaxLevel
        {
            // Exp holds one cumulative threshold per level after the first, so the cap is its
            // count plus one. For example, three entries give a MaxLevel of 4.
            get { return this.Exp.Count + 1; }
        }

        /// <summary>
        /// 特定レベルの時の総経験値を計算する
        /// </summary>
        /// <param name="skillLevel"></param>
        /// <returns></returns>
        public int GetTotalExp(int skillLevel)
        {
            // Level 1, and any level outside 2..MaxLevel, gives 0. Otherwise level n reads
            // Exp[n-2]. With Exp [100, 250, 500], level 2 gives 100 and level 4 gives 500.
            if (1 < skillLevel && skillLevel <= this.MaxLevel)
                return Exp[skillLevel - 2];
            else
                return 0;
        }

        // スキルレベルnからn+1に上がるのに必要なexpを計算する
        public int GetNextExp(int skillLevel)
        {
            // Difference of two cumulative totals. With Exp [100, 250, 500], level 2 gives 250 -
            // 100 = 150. At MaxLevel 4 the next total is 0, so Math.Max turns -500 into 0.
            return Math.Max(0, GetTotalExp(skillLevel + 1) - GetTotalExp(skillLevel));
        }

        //スキルを持たすカード固有の強化値から次のスキルレベルに上がるのに必要なexpを計算する
        public int GetNextExp(int skillLevel, int skillExp, int skillMaxLevel)
        {
            //Sスキルカードが合成済みの場合、上限に達していたらexpは0
            if (skillMaxLevel > 0 && skillLevel == skillMaxLevel)
                return 0;

            // Subtracts the card's actual experience from the total needed for the next level.
            // With Exp [100, 250, 500], level 2 and skillExp 180, this gives 250 - 180 = 70. A
            // skillMaxLevel of 0 or less skips the cap check above.
            return Math.Max(0, GetTotalExp(skillLevel + 1) - skillExp);
        }

        // スキルレベルnでのmp増加量を計算する
        public int GetMp(int skillLevel)
        {
            // Level 1 reads index 0, and callers must pass a level of 1 or more. A null Mp list,
            // or a level past its end, gives 0.
            if (Mp != null && skillLevel <= Mp.Count)
                return Mp[skillLevel - 1];
            else
                return 0;
        }

        //スキルのタイプを取得する
        public SkillTypeOptions getSkillType()
        {
            // Unchecked cast from the stored int.
            return (SkillTypeOptions)this.SkillType;
        }

        // アタックスキルの判定を返す
        public bool IsAttackSkill()
        {
            // Only Active counts as an attack skill; Passive and Always do not.
            return this.getSkillType() == SkillTypeOptions.Active;
        }

        //付加属性として当該スキルが習得可能か判定する
        public bool IsAddableElement(Element cardElement)
        {
            // A card with no element is rejected even for skills that have no restriction record.
            if (cardElement == Element.ELEMENT_NONE)
                return false;
                
            var skillElementRestrictionMaster = GameModel.Current.Master.GetSkillElementRestrictionMaster(SkillId);
            // Without a restriction record, every element other than none is allowed.
            if (skillElementRestrictionMaster == null)
                return true;

            var cardElementRestriction = skillElementRestrictionMaster.CardElementRestriction;
            // Turns the element's int value into a 0-based index: value 1 reads index 0, value 2
            // reads index 1.
            var index = ((int)cardElement - 1);
            return cardElementRestriction[index];
        }

        public bool IsLimitBreak2(int skillLevel)
        {
            // Compares a level passed in, unlike Skill.IsLimitBreak2, which compares the card's
            // own cap.
            if (GameModel.Current.Master.SmallMasters.Data.SecondSkillMaxLevel < skillLevel)
                return true;
            return false;
        }

        public int GetLimitMaxLevel(int skillLevel)
        {
            // Returns the lowest cap not below skillLevel. It checks the default cap first, then
            // the second cap, then the master MaxLevel. With caps 10 and 15, level 12 gives 15 and
            // level 16 gives MaxLevel.
            if (GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel >= skillLevel)
                return GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel;
            if (GameModel.Current.Master.SmallMasters.Data.SecondSkillMaxLevel >= skillLevel)
                return GameModel.Current.Master.SmallMasters.Data.SecondSkillMaxLevel;
            return MaxLevel;
        }

        public string GetSkillDetailText(int skillLevel)
        {
            var level = skillLevel - 1;

            // Same scheme as SkillEnchantMaster.Comment. The 1-based level picks
            // ParametersByLevel[level-1], and each Expression's first coefficient fills the
            // SkillComment placeholders in order.
            return string.Format(this.SkillComment, this.Expression.Select(i => (object)i.ParametersByLevel[level].Coefficients[0]).ToArray());
        }

        public List<AddableSkillInfo> GetAddableSkills()
        {
            var learn = GameModel.Current.Master.GetSkillLearnMaster(this.SkillId);
            // Never returns null: a missing learn record, or a missing list in it, gives a new
            // empty list.
            return (learn != null && learn.AddableSkills != null) ? learn.AddableSkills : new List<AddableSkillInfo>();
        }

        //ベースカードに習得可能な派生スキル一覧
        public List<AddableSkillInfo> GetAddableSkills(CardCharacter baseCard)
        {
            // Looks up each candidate's own master and keeps the candidate only when AddableTo on
            // the base card returns None. FindAll builds a new list for the result.
            return GetAddableSkills().FindAll(addSkill => { return GameModel.Current.Master.GetSkillMaster(addSkill.SkillId).AddableTo(baseCard) == SkillMaster.AddSkillError.None; });
        }

        public AddSkillError AddableTo(CardCharacter baseCard)
        {
            // Order matters because only the first failure is reported. The checks run in this
            // order: duplicate skill, exclusion clash, second attack skill, element, then the
            // destructive restriction.
            if (baseCard.Skill.Any(s => s.SkillId == this.SkillId))
                return AddSkillError.SkillExist;

            // These are the exclusion groups of the skill being added. If there are none, the
            // nested loops are skipped.
            var exclusions = GameModel.Current.Master.GetSkillExclusionMasters(this.SkillId);
            if (exclusions.Count() > 0)
                foreach (var skill in baseCard.Skill)
                {
                    var e = GameModel.Current.Master.GetSkillExclusionMasters(skill.SkillId);
                    if (e.Count() > 0)
                        foreach (var addSkill in exclusions)
                        {
                            // A clash is any ExclusionId shared between the new skill's groups and
                            // an existing skill's groups. Exclusions are looked up again for every
                            // existing skill.
                            var result = e.Any(s => s.ExclusionId == addSkill.ExclusionId);
                            if (result)
                                return AddSkillError.CannotCoexist;
                        }
                }

            // Adding an Active skill fails if any skill already on the card has an Active master.
            if (IsAttackSkill())
                if (baseCard.Skill.Any(s => s.GetSkillMaster().IsAttackSkill()))
                    return AddSkillError.AttackSkillExist;

            // スキルの付加属性が親カードと相性がいいか
            if (!this.IsAddableElement(baseCard.GetCardMaster().Element))
                return AddSkillError.IncompatibleElement;

            // 破壊特技の特別な制限
            if (DestructiveSkillTarget != null && DestructiveSkillTarget == (int)DestructiveSkillTargetType.Self &&
                baseCard.GetLimitCardParameter(CardCharacterMaster.CardParameter.DESTROY) == 0)
                return AddSkillError.NotDestructiveCard;

            // Reached only if every earlier check passes. A destructive skill targeting Self also
            // needs the card's limit DESTROY parameter to be non-zero.
            return AddSkillError.None;
        }

        #region Json属性

        public int SkillId { get; set; }
        public string SkillName { get; set; }
        public string SkillComment { get; set; }
        public int SkillType { get; set; }
        public List<int> SkillFilterTypeId { get; set; }
        public int SkillRank { get; set; }
        /// <summary>
        /// Cumulative experience thresholds, one per level from 2 upward. Their count also sets
        /// MaxLevel.
        /// </summary>
        public List<int> Exp { get; set; }
        public List<int> MaterialExp { get; set; }
        /// <summary>
        /// MP gain per level, with index 0 for level 1.
        /// </summary>
        public List<int> Mp { get; set; }
        public List<Expression> Expression { get; set; }
        public int? LimitOfAffectable { get; set; }
        /// <summary>
        /// Compared against DestructiveSkillTargetType values. Only Self triggers the extra check
        /// in AddableTo.
        /// </summary>
        public int? DestructiveSkillTarget { get; set; }
        public bool IsSupportSkill { get; set; }
        public string VillageSkillActiveTimeDuration { get; set; }
        public string VillageSkillCooldownTimeDuration { get; set; }

        #endregion

        /// <summary>
        /// このクラスのインスタンスからJSONを構築する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <returns>JSON</returns>
        public override string ToString()
        {
            // The four int lists are written with no null branch, unlike Expression and the
            // nullable fields, so they must be set before ToString runs.
            var dictionary = new[] {
                "\"skill_id\":" + JsonExtensions.ToJson(SkillId), // skill_id
                "\"skill_name\":" + JsonExtensions.ToJson(SkillName), // skill_name
                "\"skill_comment\":" + JsonExtensions.ToJson(SkillComment), // skill_comment
                "\"skill_type\":" + JsonExtensions.ToJson(SkillType), // skill_type
                "\"skill_filter_type_id\":[" + string.Join(",", this.SkillFilterTypeId.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]", // skill_filter_type_id
                "\"skill_rank\":" + JsonExtensions.ToJson(SkillRank), // skill_rank
                "\"exp\":[" + string.Join(",", this.Exp.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]", // exp
                "\"material_exp\":[" + string.Join(",", this.MaterialExp.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]", // material_exp
                "\"mp\":[" + string.Join(",", this.Mp.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]", // mp
                "\"expression\":" + (this.Expression == null ? "null" : "[" + string.Join(",", this.Expression.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"), // expression
                "\"limit_of_affectable\":" + (LimitOfAffectable == null ? "null" : JsonExtensions.ToJson(LimitOfAffectable)), // limit_of_affectable
                "\"destructive_skill_target\":" + (DestructiveSkillTarget == null ? "null" : JsonExtensions.ToJson(DestructiveSkillTarget)), // destructive_skill_target
                "\"is_support_skill\":" + JsonExtensions.ToJson(IsSupportSkill), // is_support_skill
                "\"village_skill_active_time_duration\":" + (VillageSkillActiveTimeDuration == null ? "null" : JsonExtensions.ToJson(VillageSkillActiveTimeDuration)), // village_skill_active_time_duration
                "\"village_skill_cooldown_time_duration\":" + (VillageSkillCooldownTimeDuration == null ? "null" : JsonExtensions.ToJson(VillageSkillCooldownTimeDuration)), // village_skill_cooldown_time_duration
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        /// <summary>
        /// JSONオブジェクトからこのクラスのインスタンスを作成する
        /// このメソッドの実装はJsonLoadableを元に、ツールにより追加されました
        /// </summary>
        /// <param name="json">JSONオブジェクト</param>
        /// <returns>このクラスのインスタンス</returns>
        public SkillMaster LoadJson(JsonData json)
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
        public static SkillMaster Parse(string json)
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
        public static SkillMaster Parse(JsonData jsonData)
        {
            // The typed null only tells Create which type to build.
            return jsonData.Create((SkillMaster)null);
        }

        /// <summary>
        /// JSON文字列からこのクラスのインスタンスのリストを作成する
        /// リスト構造の外部JSONのルートコンテナが配列の場合はこちらのメソッドを使用する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <param name="json">JSON文字列</param>
        /// <returns>このクラスのインスタンス</returns>
        public static List<SkillMaster> ParseList(string json)
        {
            // Use this overload when the JSON root is an array.
            return JsonMapper.ToObject(json).Create((List<SkillMaster>)null);
        }
    }
}
