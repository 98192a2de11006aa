using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using Solleren.TSS.Constant;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// カードマスター
    /// The master row of a card character: its kind, rarity, element, status at base and limit, and
    /// the skill and abilities it comes with.
    /// </summary>
    public class CardCharacterMaster : ICardCharacterMaster, IJsonLoadable<CardCharacterMaster>
    {
        public CardCharacterMaster()
        {
        }

        #region Json属性

        /// <summary>card_number</summary>
        public int CardNumber { get; set; }
        /// <summary>character_id</summary>
        public int CharacterId { get; set; }
        /// <summary>card_type</summary>
        public int CardType { get; set; }
        /// <summary>character_name</summary>
        public string CharacterName { get; set; }
        /// <summary>rarity</summary>
        public Rarity Rarity { get; set; }
        /// <summary>cost</summary>
        public double Cost { get; set; }
        /// <summary>element</summary>
        public Element Element { get; set; }
        /// <summary>illustrator_name</summary>
        public string IllustratorName { get; set; }
        /// <summary>cv_name (null when the key is absent)</summary>
        public string CvName { get; set; }
        /// <summary>image_path (null when the key is absent)</summary>
        public string ImagePath { get; set; }
        /// <summary>publication_date (null when the key is absent)</summary>
        public string PublicationDate { get; set; }
        /// <summary>base_status (null when the key is absent)</summary>
        public List<double?> BaseStatus { get; set; }
        /// <summary>limit_status (null when the key is absent)</summary>
        public List<double?> LimitStatus { get; set; }
        /// <summary>limit_break_max_level (null when the key is absent)</summary>
        public int? LimitBreakMaxLevel { get; set; }
        /// <summary>limit_break (null when the key is absent)</summary>
        public List<double?> LimitBreak { get; set; }
        /// <summary>limit_break_target_rarity (null when the key is absent)</summary>
        public List<Rarity?> LimitBreakTargetRarity { get; set; }
        /// <summary>limit_break_target_element (null when the key is absent)</summary>
        public Element? LimitBreakTargetElement { get; set; }
        /// <summary>arousal_card_number (null when the key is absent)</summary>
        public int? ArousalCardNumber { get; set; }
        /// <summary>arousal_standard_rarity (null when the key is absent)</summary>
        public Rarity? ArousalStandardRarity { get; set; }
        /// <summary>arousal_range_type (null when the key is absent)</summary>
        public ArousalRangeType? ArousalRangeType { get; set; }
        /// <summary>base_element_resistance (null when the key is absent)</summary>
        public List<int?> BaseElementResistance { get; set; }
        /// <summary>base_state_resistance (null when the key is absent)</summary>
        public List<int?> BaseStateResistance { get; set; }
        /// <summary>skill_id</summary>
        public int SkillId { get; set; }
        /// <summary>skill_level (null when the key is absent)</summary>
        public int? SkillLevel { get; set; }
        /// <summary>assist_ability (null when the key is absent)</summary>
        public AssistAbility AssistAbility { get; set; }
        /// <summary>ability_id (null when the key is absent)</summary>
        public int? AbilityId { get; set; }
        /// <summary>collabo_id (null when the key is absent)</summary>
        public int? CollaboId { get; set; }

        #endregion

        /// <summary>
        /// カード種別 (card_type). 0 is a usual card, 10 a village card, and the other values are the
        /// kinds of material card (the card list's type filter groups 1 to 9 and 11 as material).
        /// </summary>
        public enum CardTypeEnum
        {
            Normal = 0,
            UnionMaterial = 1,
            ArousalUnionMaterial = 2,
            ArousalUnionMaterialLegendOnly = 3,
            SkillUnionMaterial = 4,
            SkillLimitBreakUnionMaterial = 5,
            SkillLimitBreak2UnionMaterial = 6,
            SkillEnchantUnionMaterial = 7,
            LimitBreakUnionMaterial = 8,
            Assist = 9,
            Village = 10,
            VillageSkillUnionMaterial = 11
        }

        /// <summary>
        /// ステータス種別: the index of a value in the status lists (status, bonus_status, base_status,
        /// limit_status ...). They run in the order the status windows show them.
        /// </summary>
        public enum CardParameter
        {
            COMBAT_POWER = 0,
            MAX_HP,
            MAX_MP,
            ATTACK,
            SPEED,
            MOVE,
            DESTROY
        }

        /// <summary>
        /// Rarity thresholds: from Gold (SuperRare) on a card counts as a high-rarity card.
        /// </summary>
        public static class RarityOptions
        {
            public const Rarity Gold = Rarity.SuperRare;
            public const Rarity Golden = Gold;
        }

        /// <summary>
        /// Only the move value is fractional; the others are shown as whole numbers.
        /// </summary>
        public static bool IsDouble(CardParameter parameter)
        {
            return parameter == CardParameter.MOVE;
        }

        /// <summary>
        /// The value at the parameter's index of a status list; a missing list, index or value is 0.
        /// </summary>
        public static double GetStatusValue(List<double?> status, CardParameter parameter)
        {
            var index = (int)parameter;
            if (status == null || status.Count <= index)
                return 0;
            return status[index] ?? 0;
        }

        public int BaseMaxHp { get { return (int)GetStatusValue(BaseStatus, CardParameter.MAX_HP); } }
        public int BaseMaxMp { get { return (int)GetStatusValue(BaseStatus, CardParameter.MAX_MP); } }
        public int BaseAttack { get { return (int)GetStatusValue(BaseStatus, CardParameter.ATTACK); } }
        public int BaseSpeed { get { return (int)GetStatusValue(BaseStatus, CardParameter.SPEED); } }
        public double BaseMove { get { return GetStatusValue(BaseStatus, CardParameter.MOVE); } }
        public int BaseDestroy { get { return (int)GetStatusValue(BaseStatus, CardParameter.DESTROY); } }

        public int LimitMaxHp { get { return (int)GetStatusValue(LimitStatus, CardParameter.MAX_HP); } }
        public int LimitMaxMp { get { return (int)GetStatusValue(LimitStatus, CardParameter.MAX_MP); } }
        public int LimitAttack { get { return (int)GetStatusValue(LimitStatus, CardParameter.ATTACK); } }
        public int LimitSpeed { get { return (int)GetStatusValue(LimitStatus, CardParameter.SPEED); } }
        public double LimitMove { get { return GetStatusValue(LimitStatus, CardParameter.MOVE); } }
        public int LimitDestroy { get { return (int)GetStatusValue(LimitStatus, CardParameter.DESTROY); } }

        /// <summary>
        /// 戦力 of the card at its base and at its limit, as the master lists them.
        /// </summary>
        public int GetBaseCombatPower()
        {
            return (int)GetStatusValue(BaseStatus, CardParameter.COMBAT_POWER);
        }

        public int GetLimitCombatPower()
        {
            return (int)GetStatusValue(LimitStatus, CardParameter.COMBAT_POWER);
        }

        public bool IsVillageCard { get { return CardType == (int)CardTypeEnum.Village; } }
        public bool IsMaterial { get { return CardType != (int)CardTypeEnum.Normal && CardType != (int)CardTypeEnum.Village; } }
        public bool IsArousalMaterial
        {
            get { return CardType == (int)CardTypeEnum.ArousalUnionMaterial || CardType == (int)CardTypeEnum.ArousalUnionMaterialLegendOnly; }
        }
        public bool IsSkillUnionMaterial { get { return CardType == (int)CardTypeEnum.SkillUnionMaterial; } }
        public bool IsLimitBreakMaterial { get { return CardType == (int)CardTypeEnum.LimitBreakUnionMaterial; } }
        public bool IsAssistAbilityUnionMaterial { get { return CardType == (int)CardTypeEnum.Assist; } }
        public bool IsVillageSkillUnionMaterial { get { return CardType == (int)CardTypeEnum.VillageSkillUnionMaterial; } }

        /// <summary>
        /// 限界突破できるカードか (the master gives it a limit break level).
        /// </summary>
        public bool LimitBreakEnabled { get { return LimitBreakMaxLevel.HasValue && LimitBreakMaxLevel.Value > 0; } }

        /// <summary>
        /// 覚醒済みカードか: awakened cards carry their rarity above Constants.AROUSAL_BORDER.
        /// </summary>
        public bool HasBeenArousal { get { return (int)Rarity > Constants.AROUSAL_BORDER; } }

        public bool IsHighRarity { get { return Rarity >= RarityOptions.Gold; } }

        /// <summary>
        /// レア度の表示文字列
        /// </summary>
        public string RarityDisplay
        {
            get
            {
                return HasBeenArousal
                    ? string.Format(TermDefinition.Instance.RarityArousal, Constants.GetRarityText(TermDefinition.Instance, Rarity - Constants.AROUSAL_BORDER))
                    : Constants.GetRarityText(TermDefinition.Instance, Rarity);
            }
        }

        /// <summary>
        /// The master names no fixed assist ability, so the card gets one at random when drawn.
        /// </summary>
        public bool HasRandomAssistAbility()
        {
            return IsAssistAbilityUnionMaterial && AssistAbility == null;
        }

        /// <summary>
        /// 通常合成の素材 (the plain union material that only gives experience).
        /// </summary>
        public bool IsMaterialForToUseInBasicUnion { get { return CardType == (int)CardTypeEnum.UnionMaterial; } }

        /// <summary>
        /// 覚醒できるカードか (the master names the card it awakens into).
        /// </summary>
        public bool IsArousable { get { return ArousalCardNumber.HasValue; } }

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            var dictionary = new[] {
                "\"card_number\":" + JsonExtensions.ToJson(CardNumber),
                "\"character_id\":" + JsonExtensions.ToJson(CharacterId),
                "\"card_type\":" + JsonExtensions.ToJson(CardType),
                "\"character_name\":" + JsonExtensions.ToJson(CharacterName),
                "\"rarity\":" + JsonExtensions.ToJson(Rarity),
                "\"cost\":" + JsonExtensions.ToJson(Cost),
                "\"element\":" + JsonExtensions.ToJson(Element),
                "\"illustrator_name\":" + JsonExtensions.ToJson(IllustratorName),
                "\"cv_name\":" + JsonExtensions.ToJson(CvName),
                "\"image_path\":" + JsonExtensions.ToJson(ImagePath),
                "\"publication_date\":" + JsonExtensions.ToJson(PublicationDate),
                "\"base_status\":" + (BaseStatus == null ? "null" : "[" + string.Join(",", BaseStatus.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"limit_status\":" + (LimitStatus == null ? "null" : "[" + string.Join(",", LimitStatus.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"limit_break_max_level\":" + JsonExtensions.ToJson(LimitBreakMaxLevel),
                "\"limit_break\":" + (LimitBreak == null ? "null" : "[" + string.Join(",", LimitBreak.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"limit_break_target_rarity\":" + (LimitBreakTargetRarity == null ? "null" : "[" + string.Join(",", LimitBreakTargetRarity.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"limit_break_target_element\":" + JsonExtensions.ToJson(LimitBreakTargetElement),
                "\"arousal_card_number\":" + JsonExtensions.ToJson(ArousalCardNumber),
                "\"arousal_standard_rarity\":" + JsonExtensions.ToJson(ArousalStandardRarity),
                "\"arousal_range_type\":" + JsonExtensions.ToJson(ArousalRangeType),
                "\"base_element_resistance\":" + (BaseElementResistance == null ? "null" : "[" + string.Join(",", BaseElementResistance.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"base_state_resistance\":" + (BaseStateResistance == null ? "null" : "[" + string.Join(",", BaseStateResistance.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"skill_id\":" + JsonExtensions.ToJson(SkillId),
                "\"skill_level\":" + JsonExtensions.ToJson(SkillLevel),
                "\"assist_ability\":" + JsonExtensions.ToJson(AssistAbility),
                "\"ability_id\":" + JsonExtensions.ToJson(AbilityId),
                "\"collabo_id\":" + JsonExtensions.ToJson(CollaboId),
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        public CardCharacterMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static CardCharacterMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static CardCharacterMaster Parse(JsonData jsonData)
        {
            return jsonData.Create((CardCharacterMaster)null);
        }

        public static List<CardCharacterMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<CardCharacterMaster>)null);
        }
    }
}
