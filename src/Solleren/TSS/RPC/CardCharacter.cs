using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.IteratorTasks;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// カード
    /// A card the user owns: its status now, its recovery times, its skills, ability and assist
    /// state. Its master row is GetCardMaster().
    /// </summary>
    public class CardCharacter : IEntityItem, IJsonLoadable<CardCharacter>
    {
        public CardCharacter()
        {
        }

        #region Json属性

        /// <summary>card_number</summary>
        public int CardNumber { get; set; }
        /// <summary>card_id</summary>
        public int CardId { get; set; }
        /// <summary>morale</summary>
        public int Morale { get; set; }
        /// <summary>union_count</summary>
        public int UnionCount { get; set; }
        /// <summary>arousal_count</summary>
        public int ArousalCount { get; set; }
        /// <summary>duel_registered</summary>
        public bool DuelRegistered { get; set; }
        /// <summary>chain_duel_registered (null when the key is absent)</summary>
        public bool? ChainDuelRegistered { get; set; }
        /// <summary>exploring_dungeon (null when the key is absent)</summary>
        public bool? ExploringDungeon { get; set; }
        /// <summary>status</summary>
        public List<double> Status { get; set; }
        /// <summary>bonus_status (null when the key is absent)</summary>
        public List<double?> BonusStatus { get; set; }
        /// <summary>war_is_tactics_effect (null when the key is absent)</summary>
        public List<bool?> WarIsTacticsEffect { get; set; }
        /// <summary>limit_break_level (null when the key is absent)</summary>
        public int? LimitBreakLevel { get; set; }
        /// <summary>element_resistance (null when the key is absent)</summary>
        public List<int?> ElementResistance { get; set; }
        /// <summary>state_resistance (null when the key is absent)</summary>
        public List<int?> StateResistance { get; set; }
        /// <summary>assist_ability (null when the key is absent)</summary>
        public AssistAbility AssistAbility { get; set; }
        /// <summary>assist_target_card_id (null when the key is absent)</summary>
        public int? AssistTargetCardId { get; set; }
        /// <summary>ability_id</summary>
        public int AbilityId { get; set; }
        /// <summary>troop_count</summary>
        public int TroopCount { get; set; }
        /// <summary>last_recovery_hp_date</summary>
        public string LastRecoveryHpDate { get; set; }
        /// <summary>full_recovery_hp_date (null when the key is absent)</summary>
        public string FullRecoveryHpDate { get; set; }
        /// <summary>last_recovery_morale_date</summary>
        public string LastRecoveryMoraleDate { get; set; }
        /// <summary>full_recovery_morale_date (null when the key is absent)</summary>
        public string FullRecoveryMoraleDate { get; set; }
        /// <summary>last_recovery_troop_date (null when the key is absent)</summary>
        public string LastRecoveryTroopDate { get; set; }
        /// <summary>full_recovery_troop_date (null when the key is absent)</summary>
        public string FullRecoveryTroopDate { get; set; }
        /// <summary>is_boost_recovery_hp (null when the key is absent)</summary>
        public bool? IsBoostRecoveryHp { get; set; }
        /// <summary>is_boost_recovery_morale (null when the key is absent)</summary>
        public bool? IsBoostRecoveryMorale { get; set; }
        /// <summary>is_boost_recovery_troop (null when the key is absent)</summary>
        public bool? IsBoostRecoveryTroop { get; set; }
        /// <summary>war_max_bonus_status (null when the key is absent)</summary>
        public List<double?> WarMaxBonusStatus { get; set; }
        /// <summary>village_skill_cooldown_date (null when the key is absent)</summary>
        public string VillageSkillCooldownDate { get; set; }
        /// <summary>village_skill_effect_end_date (null when the key is absent)</summary>
        public string VillageSkillEffectEndDate { get; set; }
        /// <summary>protect_flg</summary>
        public bool ProtectFlg { get; set; }
        /// <summary>skill</summary>
        public List<Skill> Skill { get; set; }

        #endregion

        /// <summary>
        /// 部隊での役割
        /// </summary>
        public enum Role
        {
            ATTACK,
            SUPPORT
        }

        /// <summary>
        /// アシスト状態: NONE, a MAIN card that has an assist card, or an ASSIST card set on another.
        /// </summary>
        public enum AssistStatus
        {
            NONE,
            MAIN,
            ASSIST
        }

        /// <summary>
        /// This card assists another card (assist_target_card_id is set).
        /// </summary>
        public bool IsAssistCard { get { return AssistTargetCardId.HasValue; } }

        public CardCharacterMaster GetCardMaster()
        {
            return GameModel.Current.Master.GetCardMaster(CardNumber);
        }

        public CardAbilityMaster GetAbilityMaster()
        {
            return GameModel.Current.Master.GetAbilityMaster(AbilityId);
        }

        /// <summary>
        /// null when the card has no assist ability.
        /// </summary>
        public CardAssistAbilityMaster GetAssistAbilityMaster()
        {
            return AssistAbility == null ? null : GameModel.Current.Master.GetAssistAbilityMaster(AssistAbility.AssistAbilityId);
        }

        /// <summary>
        /// The value at the parameter's index of status; 0 when absent.
        /// </summary>
        public double GetBaseStatus(CardCharacterMaster.CardParameter parameter)
        {
            var index = (int)parameter;
            return (Status == null || Status.Count <= index) ? 0 : Status[index];
        }

        /// <summary>
        /// The value with bonuses (bonus_status); null when the server sent none for it.
        /// </summary>
        public double? GetBonusStatus(CardCharacterMaster.CardParameter parameter)
        {
            var index = (int)parameter;
            return (BonusStatus == null || BonusStatus.Count <= index) ? null : BonusStatus[index];
        }

        /// <summary>
        /// The value including the assist card's support: the bonus value where there is one.
        /// </summary>
        public double GetAssistStatus(CardCharacterMaster.CardParameter parameter)
        {
            return GetBonusStatus(parameter) ?? GetBaseStatus(parameter);
        }

        /// <summary>
        /// The part of the bonus value above the base value; null when there is no bonus.
        /// </summary>
        public double? GetAbilityBouns(CardCharacterMaster.CardParameter parameter)
        {
            var bonus = GetBonusStatus(parameter);
            if (!bonus.HasValue || bonus.Value == GetBaseStatus(parameter))
                return null;
            return bonus.Value - GetBaseStatus(parameter);
        }

        /// <summary>
        /// The card's limit for the parameter, from its master's limit status.
        /// </summary>
        public double GetLimitCardParameter(CardCharacterMaster.CardParameter parameter)
        {
            var master = GetCardMaster();
            return master == null ? 0 : CardCharacterMaster.GetStatusValue(master.LimitStatus, parameter);
        }

        /// <summary>
        /// 戦力, with or without the bonuses.
        /// </summary>
        public int GetCombatPower(bool includeBonus)
        {
            var parameter = CardCharacterMaster.CardParameter.COMBAT_POWER;
            return (int)(includeBonus ? (GetBonusStatus(parameter) ?? GetBaseStatus(parameter)) : GetBaseStatus(parameter));
        }

        public int GetCombatPower(CardStatusView.CardStatusType statusType)
        {
            if (statusType == CardStatusView.CardStatusType.Normal)
                return GetCombatPower(false);
            return (int)GetAssistStatus(CardCharacterMaster.CardParameter.COMBAT_POWER);
        }

        public int BaseCombatPower { get { return GetCombatPower(false); } }

        public int GetLimitCombatPower()
        {
            var master = GetCardMaster();
            return master == null ? 0 : master.GetLimitCombatPower();
        }

        public int BaseMaxHp { get { return (int)GetBaseStatus(CardCharacterMaster.CardParameter.MAX_HP); } }
        public int BaseMaxMp { get { return (int)GetBaseStatus(CardCharacterMaster.CardParameter.MAX_MP); } }
        public int BaseAttack { get { return (int)GetBaseStatus(CardCharacterMaster.CardParameter.ATTACK); } }
        public int BaseSpeed { get { return (int)GetBaseStatus(CardCharacterMaster.CardParameter.SPEED); } }
        public int BaseDestroy { get { return (int)GetBaseStatus(CardCharacterMaster.CardParameter.DESTROY); } }

        /// <summary>
        /// 戦術の効果を受けているか (war_is_tactics_effect holds one flag per parameter).
        /// </summary>
        public bool IsWarTacticsEffect(CardCharacterMaster.CardParameter parameter)
        {
            var index = (int)parameter;
            return WarIsTacticsEffect != null && WarIsTacticsEffect.Count > index && (WarIsTacticsEffect[index] ?? false);
        }

        public bool IsWarTacticsEffectForCombatPower()
        {
            return IsWarTacticsEffect(CardCharacterMaster.CardParameter.COMBAT_POWER);
        }

        public string CombatPowerName { get { return TermDefinition.Instance.CombatPower; } }
        public string MaxHpName { get { return TermDefinition.Instance.HP; } }
        public string MaxMpName { get { return TermDefinition.Instance.MP; } }
        public string AttackName { get { return TermDefinition.Instance.Attack; } }
        public string SpeedName { get { return TermDefinition.Instance["Speed"]; } }
        public string MoveName { get { return TermDefinition.Instance.Move; } }
        public string DestroyName { get { return TermDefinition.Instance["Destroy"]; } }
        public string LimitBreakName { get { return TermDefinition.Instance.LimitBreak; } }

        public bool HasActiveSkill()
        {
            return Skill != null && Skill.Any(s => s != null && s.GetSkillMaster() != null && s.GetSkillMaster().IsAttackSkill());
        }

        public bool HasSupportSkill()
        {
            return Skill != null && Skill.Any(s => s != null && s.GetSkillMaster() != null && s.GetSkillMaster().IsSupportSkill);
        }

        public bool HasEnchantableSkill()
        {
            return Skill != null && Skill.Any(s => s != null && s.IsEnchantable());
        }

        public bool HasSkillThatCanLimitBreak()
        {
            return Skill != null && Skill.Any(s => s != null && s.CanLimitBreak());
        }

        public bool HasSkillThatCanLimitBreak2()
        {
            return Skill != null && Skill.Any(s => s != null && s.CanLimitBreak2());
        }

        /// <summary>
        /// The number of the other card's skills that this card does not have.
        /// </summary>
        public int GetDifferenceBySkill(CardCharacter other)
        {
            if (other == null || other.Skill == null)
                return 0;
            var own = Skill == null ? new List<int>() : Skill.Where(s => s != null).Select(s => s.SkillId).ToList();
            return other.Skill.Count(s => s != null && !own.Contains(s.SkillId));
        }

        /// <summary>
        /// The text of the skill at index of this card's skills, at its level.
        /// </summary>
        public string GetSkillDetailText(int index)
        {
            var skill = Skill == null || index >= Skill.Count ? null : Skill[index];
            return skill == null ? string.Empty : skill.GetSkillDetailText(skill.SkillLevel);
        }

        /// <summary>
        /// スキル削除: asks the server to delete the skill; on success it is removed from this card and
        /// onDeleted runs.
        /// </summary>
        public void DeleteSkill(int skillId, bool chargeFlg, Action onDeleted)
        {
            var game = GameModel.Current;
            game.StartTask(game.Api.DeleteSkillAsync(skillId, CardId, chargeFlg).OnComplete(t =>
            {
                if (t.Error != null)
                    return;
                if (Skill != null)
                    Skill.RemoveAll(s => s != null && s.SkillId == skillId);
                if (onDeleted != null)
                    onDeleted();
            }));
        }

        /// <summary>
        /// Cards are kept in entity sets by their card id.
        /// </summary>
        public int EntityId { get { return CardId; } }

        /// <summary>
        /// The parameter with or without the bonuses.
        /// </summary>
        public double GetCardParameter(CardCharacterMaster.CardParameter parameter, bool includeBonus)
        {
            return includeBonus ? (GetBonusStatus(parameter) ?? GetBaseStatus(parameter)) : GetBaseStatus(parameter);
        }

        /// <summary>
        /// 兵士補正後のパラメータ: the base value plus the troop effect ratio of SmallMasters for each
        /// soldier.
        /// </summary>
        public double GetTroopBonusParameter(CardCharacterMaster.CardParameter parameter, int troopCount)
        {
            var ratio = GameModel.Current.Master.SmallMasters.Data.TroopEffectRatio;
            return GetBaseStatus(parameter) + (ratio == null ? 0 : ratio.GetStatus(parameter) * troopCount);
        }

        /// <summary>
        /// 兵士補正後の戦力: the combat power plus what the soldiers add to the parameters.
        /// </summary>
        public int GetTroopBonusCombatPower(int troopCount)
        {
            var gain = 0.0;
            foreach (CardCharacterMaster.CardParameter parameter in Enum.GetValues(typeof(CardCharacterMaster.CardParameter)))
            {
                if (parameter == CardCharacterMaster.CardParameter.COMBAT_POWER)
                    continue;
                gain += GetTroopBonusParameter(parameter, troopCount) - GetBaseStatus(parameter);
            }
            return GetCombatPower(false) + (int)gain;
        }

        /// <summary>
        /// Whether the card sits in a support slot of one of the model's units.
        /// </summary>
        public bool registeredAsSupport(CardModelBase cardModel)
        {
            return cardModel.Units.Any(unit => unit.GetCardIds(Role.SUPPORT).Contains(CardId));
        }

        /// <summary>
        /// 限界突破レベルが最大か
        /// </summary>
        public bool IsLimitBreakLevelMax()
        {
            var master = GetCardMaster();
            return master != null && (LimitBreakLevel ?? 0) >= (master.LimitBreakMaxLevel ?? 0);
        }

        /// <summary>
        /// アシストアビリティが最大レベルか: the experience table has one entry per level step.
        /// </summary>
        public bool IsMaxLevelOfAssistAbility()
        {
            var master = GetAssistAbilityMaster();
            return master != null && master.IsMaxLevel(AssistAbility.AssistAbilityLevel);
        }

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            var dictionary = new[] {
                "\"card_number\":" + JsonExtensions.ToJson(CardNumber),
                "\"card_id\":" + JsonExtensions.ToJson(CardId),
                "\"morale\":" + JsonExtensions.ToJson(Morale),
                "\"union_count\":" + JsonExtensions.ToJson(UnionCount),
                "\"arousal_count\":" + JsonExtensions.ToJson(ArousalCount),
                "\"duel_registered\":" + JsonExtensions.ToJson(DuelRegistered),
                "\"chain_duel_registered\":" + JsonExtensions.ToJson(ChainDuelRegistered),
                "\"exploring_dungeon\":" + JsonExtensions.ToJson(ExploringDungeon),
                "\"status\":" + (Status == null ? "null" : "[" + string.Join(",", Status.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"bonus_status\":" + (BonusStatus == null ? "null" : "[" + string.Join(",", BonusStatus.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"war_is_tactics_effect\":" + (WarIsTacticsEffect == null ? "null" : "[" + string.Join(",", WarIsTacticsEffect.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"limit_break_level\":" + JsonExtensions.ToJson(LimitBreakLevel),
                "\"element_resistance\":" + (ElementResistance == null ? "null" : "[" + string.Join(",", ElementResistance.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"state_resistance\":" + (StateResistance == null ? "null" : "[" + string.Join(",", StateResistance.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"assist_ability\":" + JsonExtensions.ToJson(AssistAbility),
                "\"assist_target_card_id\":" + JsonExtensions.ToJson(AssistTargetCardId),
                "\"ability_id\":" + JsonExtensions.ToJson(AbilityId),
                "\"troop_count\":" + JsonExtensions.ToJson(TroopCount),
                "\"last_recovery_hp_date\":" + JsonExtensions.ToJson(LastRecoveryHpDate),
                "\"full_recovery_hp_date\":" + JsonExtensions.ToJson(FullRecoveryHpDate),
                "\"last_recovery_morale_date\":" + JsonExtensions.ToJson(LastRecoveryMoraleDate),
                "\"full_recovery_morale_date\":" + JsonExtensions.ToJson(FullRecoveryMoraleDate),
                "\"last_recovery_troop_date\":" + JsonExtensions.ToJson(LastRecoveryTroopDate),
                "\"full_recovery_troop_date\":" + JsonExtensions.ToJson(FullRecoveryTroopDate),
                "\"is_boost_recovery_hp\":" + JsonExtensions.ToJson(IsBoostRecoveryHp),
                "\"is_boost_recovery_morale\":" + JsonExtensions.ToJson(IsBoostRecoveryMorale),
                "\"is_boost_recovery_troop\":" + JsonExtensions.ToJson(IsBoostRecoveryTroop),
                "\"war_max_bonus_status\":" + (WarMaxBonusStatus == null ? "null" : "[" + string.Join(",", WarMaxBonusStatus.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"village_skill_cooldown_date\":" + JsonExtensions.ToJson(VillageSkillCooldownDate),
                "\"village_skill_effect_end_date\":" + JsonExtensions.ToJson(VillageSkillEffectEndDate),
                "\"protect_flg\":" + JsonExtensions.ToJson(ProtectFlg),
                "\"skill\":" + (Skill == null ? "null" : "[" + string.Join(",", Skill.Select(x => x.ToJson()).ToArray()) + "]"),
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        public CardCharacter LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static CardCharacter Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static CardCharacter Parse(JsonData jsonData)
        {
            return jsonData.Create((CardCharacter)null);
        }

        public static List<CardCharacter> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<CardCharacter>)null);
        }
    }
}
