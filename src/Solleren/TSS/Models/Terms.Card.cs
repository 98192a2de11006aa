/*
 * Serves the card, union, sale, cost-up, medal, CP log, sort and filter display strings of Terms
 * as read-only properties. Each property is a get-only accessor that indexes _terms with a string
 * literal spelled exactly like the property and returns the result unchanged. Nothing is cached,
 * trimmed, formatted or checked here, so every read repeats the lookup and shows whatever _terms
 * holds for that key at that moment. The properties share no state but _terms and need no call
 * order among themselves. The name prefixes, such as Union, SellCard, CPDetail and SortOrder, only
 * group the names; lookup does not depend on declaration order.
 */
namespace Solleren.TSS.Models
{
    public partial class Terms
    {
        /// <summary>
        /// Reads the value under "SkillEnchantLevel" on every access; the property holds no backing
        /// field of its own, so a change in what _terms holds for this key shows on the next read.
        /// </summary>
        public string SkillEnchantLevel
        {
            get { return _terms["SkillEnchantLevel"]; }
        }

        /// <summary>
        /// The key literal here and in every getter below is identical to the property name, so
        /// renaming the property in code alone would leave it reading the old key.
        /// </summary>
        public string AssistSkillText
        {
            get { return _terms["AssistSkillText"]; }
        }

        /// <summary>
        /// Returns text, not a number; despite the Count suffix, no counting happens here and the
        /// caller gets the string exactly as _terms gives it.
        /// </summary>
        public string CardCount
        {
            get { return _terms["CardCount"]; }
        }

        /// <summary>
        /// The trailing N belongs to both the property name and the key "RemainingCardN"; removing
        /// it from only one side makes them look up different entries.
        /// </summary>
        public string RemainingCardN
        {
            get { return _terms["RemainingCardN"]; }
        }

        /// <summary>
        /// General label for rarity, kept apart from the per-level values that follow, each of
        /// which has its own key and can be changed independently.
        /// </summary>
        public string Rarity
        {
            get { return _terms["Rarity"]; }
        }

        /// <summary>
        /// First of the eight rarity-level properties (Common, UnCommon, Rare, SuperRare,
        /// UltraRare, GeruRare, Legend, Arousal), one key apiece and none derived from another.
        /// </summary>
        public string RarityCommon
        {
            get { return _terms["RarityCommon"]; }
        }

        /// <summary>
        /// The capital C in "RarityUnCommon" is part of the literal; a key written as
        /// "RarityUncommon" would be a different string.
        /// </summary>
        public string RarityUnCommon
        {
            get { return _terms["RarityUnCommon"]; }
        }

        public string RarityRare
        {
            get { return _terms["RarityRare"]; }
        }

        public string RaritySuperRare
        {
            get { return _terms["RaritySuperRare"]; }
        }

        public string RarityUltraRare
        {
            get { return _terms["RarityUltraRare"]; }
        }

        /// <summary>
        /// RarityGeruRare is used as named; its key is spelled the same way, like every neighbour.
        /// </summary>
        public string RarityGeruRare
        {
            get { return _terms["RarityGeruRare"]; }
        }

        public string RarityLegend
        {
            get { return _terms["RarityLegend"]; }
        }

        /// <summary>
        /// The last rarity entry, Arousal, shares its word with ArousalMismatchedMessage and
        /// UnionCalcConfirmArousal further down, but each of those reads its own separate key.
        /// </summary>
        public string RarityArousal
        {
            get { return _terms["RarityArousal"]; }
        }

        /// <summary>
        /// Start of the six element properties (Fire, Water, Wind, Earth, Light, Dark); each reads
        /// its own key, so adding an element means adding both a key to _terms and a property here.
        /// </summary>
        public string ElementFire
        {
            get { return _terms["ElementFire"]; }
        }

        public string ElementWater
        {
            get { return _terms["ElementWater"]; }
        }

        public string ElementWind
        {
            get { return _terms["ElementWind"]; }
        }

        public string ElementEarth
        {
            get { return _terms["ElementEarth"]; }
        }

        public string ElementLight
        {
            get { return _terms["ElementLight"]; }
        }

        /// <summary>
        /// Dark closes the element set; no property in this class lists or enumerates the six, so
        /// callers must name each one.
        /// </summary>
        public string ElementDark
        {
            get { return _terms["ElementDark"]; }
        }

        /// <summary>
        /// Single-key getter for the card detail label; like the rest it passes the stored string
        /// straight through.
        /// </summary>
        public string CardDetail
        {
            get { return _terms["CardDetail"]; }
        }

        /// <summary>
        /// LimitBreak and LimitBreakInvalidMessage read unrelated keys; the shared prefix does not
        /// make one derive from the other.
        /// </summary>
        public string LimitBreak
        {
            get { return _terms["LimitBreak"]; }
        }
        
        public string LimitBreakInvalidMessage
        {
            get { return _terms["LimitBreakInvalidMessage"]; }
        }

        /// <summary>
        /// Message text about an active skill already being added; the getter itself makes no check
        /// on any skill state.
        /// </summary>
        public string AlreadyAddActiveSkillMessage
        {
            get { return _terms["AlreadyAddActiveSkillMessage"]; }
        }

        /// <summary>
        /// First of the Mismatched messages; they differ only in key, so choosing which to show
        /// happens wherever these properties are read.
        /// </summary>
        public string LimitBreakMismatchedMessage
        {
            get { return _terms["LimitBreakMismatchedMessage"]; }
        }

        public string ArousalMismatchedMessage
        {
            get { return _terms["ArousalMismatchedMessage"]; }
        }

        public string SkillLimitBreakMismatchedMessage
        {
            get { return _terms["SkillLimitBreakMismatchedMessage"]; }
        }

        /// <summary>
        /// The digit 2 is part of the key "SkillLimitBreak2MismatchedMessage", so this entry and
        /// SkillLimitBreakMismatchedMessage above are two independent strings.
        /// </summary>
        public string SkillLimitBreak2MismatchedMessage
        {
            get { return _terms["SkillLimitBreak2MismatchedMessage"]; }
        }

        /// <summary>
        /// Village card messages: the Material variant here and the plain one below use distinct
        /// keys even though their names differ by one word.
        /// </summary>
        public string VillageCardMaterialMismatchedMessage
        {
            get { return _terms["VillageCardMaterialMismatchedMessage"]; }
        }

        public string VillageCardMismatchedMessage
        {
            get { return _terms["VillageCardMismatchedMessage"]; }
        }

        /// <summary>
        /// Start of the NotSet group; some names end in Message and some do not, so a property name
        /// cannot be inferred from a pattern and must be matched exactly.
        /// </summary>
        public string NotSetVillageCardMismatchedMessage
        {
            get { return _terms["NotSetVillageCardMismatchedMessage"]; }
        }

        /// <summary>
        /// No Message suffix here; the key "NotSetVillageCardInSetCard" matches the property as
        /// written.
        /// </summary>
        public string NotSetVillageCardInSetCard
        {
            get { return _terms["NotSetVillageCardInSetCard"]; }
        }

        public string NotSetVillageCardIsNotUseSkillUnion
        {
            get { return _terms["NotSetVillageCardIsNotUseSkillUnion"]; }
        }

        public string NotSetVillageCardIsNotUseBaseCard
        {
            get { return _terms["NotSetVillageCardIsNotUseBaseCard"]; }
        }

        /// <summary>
        /// The longest of the village keys; the literal must be copied character for character when
        /// the property is renamed.
        /// </summary>
        public string NotSetVillageUnionMaterialCardIsNotUseSkillUnion
        {
            get { return _terms["NotSetVillageUnionMaterialCardIsNotUseSkillUnion"]; }
        }

        /// <summary>
        /// SkillEnchantMismatchedMessage closes the Mismatched set begun further up; its key is
        /// read the same way as theirs.
        /// </summary>
        public string SkillEnchantMismatchedMessage
        {
            get { return _terms["SkillEnchantMismatchedMessage"]; }
        }

        /// <summary>
        /// Five NotSet*MaterialCardMessage properties follow, one for each material kind
        /// (SkillUnion, Arousal, SkillLimitBreak, SkillLimitBreak2, SkillEnchant), each with its
        /// own key.
        /// </summary>
        public string NotSetSkillUnionMaterialCardMessage
        {
            get { return _terms["NotSetSkillUnionMaterialCardMessage"]; }
        }

        public string NotSetArousalMaterialCardMessage
        {
            get { return _terms["NotSetArousalMaterialCardMessage"]; }
        }

        public string NotSetSkillLimitBreakMaterialCardMessage
        {
            get { return _terms["NotSetSkillLimitBreakMaterialCardMessage"]; }
        }

        /// <summary>
        /// As with the Mismatched pair, the 2 makes this a separate key from
        /// NotSetSkillLimitBreakMaterialCardMessage.
        /// </summary>
        public string NotSetSkillLimitBreak2MaterialCardMessage
        {
            get { return _terms["NotSetSkillLimitBreak2MaterialCardMessage"]; }
        }

        public string NotSetSkillEnchantMaterialCardMessage
        {
            get { return _terms["NotSetSkillEnchantMaterialCardMessage"]; }
        }

        /// <summary>
        /// NotSetMaterialIsNotUseSkillUnion differs from NotSetVillageCardIsNotUseSkillUnion above
        /// only by prefix; the two keys are unrelated strings.
        /// </summary>
        public string NotSetMaterialIsNotUseSkillUnion
        {
            get { return _terms["NotSetMaterialIsNotUseSkillUnion"]; }
        }

        /// <summary>
        /// Assist-related NotSet messages begin here; the property only reports text and decides
        /// nothing about ability levels.
        /// </summary>
        public string NotSetAssistAbilityIsMaxLevel
        {
            get { return _terms["NotSetAssistAbilityIsMaxLevel"]; }
        }

        public string NotSetAssistMaterialDontUseOtherMaterialTogether
        {
            get { return _terms["NotSetAssistMaterialDontUseOtherMaterialTogether"]; }
        }
        
        /// <summary>
        /// NotSetBaseIsNoAssistAbility and the two properties right after it sit without blank
        /// lines between them; spacing has no effect on lookup.
        /// </summary>
        public string NotSetBaseIsNoAssistAbility
        {
            get { return _terms["NotSetBaseIsNoAssistAbility"]; }
        }
        public string NotSetCardAssistingMainCard
        {
            get { return _terms["NotSetCardAssistingMainCard"]; }
        }
        /// <summary>
        /// The assisting-other-card wording also appears under SellCardErrorMessage later, but with
        /// a different key prefix, so the two texts are stored apart.
        /// </summary>
        public string NotSetCardAssistingOtherCardToMainCard
        {
            get { return _terms["NotSetCardAssistingOtherCardToMainCard"]; }
        }

        /// <summary>
        /// Single message covering both cost and troop overrun; there is no separate key for either
        /// condition alone in this class.
        /// </summary>
        public string CardOverCostAndTroopMessage
        {
            get { return _terms["CardOverCostAndTroopMessage"]; }
        }

        /// <summary>
        /// Confirm, tips and skill-state labels for limit break and enchant follow; each is fetched
        /// on demand with no shared formatting.
        /// </summary>
        public string SkillLimitBreakConfirmDialogMessage
        {
            get { return _terms["SkillLimitBreakConfirmDialogMessage"]; }
        }

        public string SkillLimitBreakTipsMessage
        {
            get { return _terms["SkillLimitBreakTipsMessage"]; }
        }

        public string SkillEnchantTipsMessage
        {
            get { return _terms["SkillEnchantTipsMessage"]; }
        }

        /// <summary>
        /// NowSelectedSkill, SkillAfterLimitBreak and SkillAfterEnchant are three independent
        /// labels; the getter does not combine or order them.
        /// </summary>
        public string NowSelectedSkill
        {
            get { return _terms["NowSelectedSkill"]; }
        }

        public string SkillAfterLimitBreak
        {
            get { return _terms["SkillAfterLimitBreak"]; }
        }

        public string SkillAfterEnchant
        {
            get { return _terms["SkillAfterEnchant"]; }
        }

        /// <summary>
        /// Deck warning text about required HP; RequiredHpDialogMessage below reads a different key
        /// for the dialog form.
        /// </summary>
        public string DeckWarningShortageRequiredHpMessage
        {
            get { return _terms["DeckWarningShortageRequiredHpMessage"]; }
        }

        public string RequiredHpDialogMessage
        {
            get { return _terms["RequiredHpDialogMessage"]; }
        }

        /// <summary>
        /// Returns a string, not a DateTime or TimeSpan; no time value is computed or inserted by
        /// this getter.
        /// </summary>
        public string DeckSetRemainingTime
        {
            get { return _terms["DeckSetRemainingTime"]; }
        }

        /// <summary>
        /// Paired with DeckSetRemainingTime above; the two are separate entries and neither is
        /// built from the other.
        /// </summary>
        public string DeckSetCompletionTime
        {
            get { return _terms["DeckSetCompletionTime"]; }
        }
    
        /// <summary>
        /// Union group starts; the many Union* properties all read their own keys and none
        /// delegates to another property.
        /// </summary>
        public string UnionCardNotSetWarningMessage
        {
            get { return _terms["UnionCardNotSetWarningMessage"]; }
        }

        public string UnionCardNotFoundRecommend
        {
            get { return _terms["UnionCardNotFoundRecommend"]; }
        }

        public string UnionCalcConfirm
        {
            get { return _terms["UnionCalcConfirm"]; }
        }

        /// <summary>
        /// UnionCalcConfirmArousal is its own key rather than a variant of UnionCalcConfirm chosen
        /// by argument; callers pick one property or the other.
        /// </summary>
        public string UnionCalcConfirmArousal
        {
            get { return _terms["UnionCalcConfirmArousal"]; }
        }

        /// <summary>
        /// Four UnionInPossession*WarningMessage properties (Rarity, LimitBreak, Troops, Skill)
        /// follow, one key per condition.
        /// </summary>
        public string UnionInPossessionRarityWarningMessage
        {
            get { return _terms["UnionInPossessionRarityWarningMessage"]; }
        }

        public string UnionInPossessionLimitBreakWarningMessage
        {
            get { return _terms["UnionInPossessionLimitBreakWarningMessage"]; }
        }

        public string UnionInPossessionTroopsWarningMessage
        {
            get { return _terms["UnionInPossessionTroopsWarningMessage"]; }
        }

        public string UnionInPossessionSkillWarningMessage
        {
            get { return _terms["UnionInPossessionSkillWarningMessage"]; }
        }

        /// <summary>
        /// Despite the Count suffix this is text, not an integer; no count is calculated here.
        /// </summary>
        public string UnionInPossessionLimitBreakCount
        {
            get { return _terms["UnionInPossessionLimitBreakCount"]; }
        }

        public string UnionBaseHasNotDestructivePowerWarningMessage
        {
            get { return _terms["UnionBaseHasNotDestructivePowerWarningMessage"]; }
        }

        /// <summary>
        /// Arousing/Enchant warnings come as two mirrored keys; each name is read exactly as
        /// written.
        /// </summary>
        public string UnionArousingEnchantedSkillWarningMessage
        {
            get { return _terms["UnionArousingEnchantedSkillWarningMessage"]; }
        }

        public string UnionEnchantNotArousedSkillWarningMessage
        {
            get { return _terms["UnionEnchantNotArousedSkillWarningMessage"]; }
        }

        /// <summary>
        /// Warnings about material cards tied to assist cards; SellCard has parallel entries under
        /// different keys.
        /// </summary>
        public string UnionWarningMessageMaterialCardWithMainCardOfAssist
        {
            get { return _terms["UnionWarningMessageMaterialCardWithMainCardOfAssist"]; }
        }

        public string UnionWarningMessageMaterialCardWithAssistCard
        {
            get { return _terms["UnionWarningMessageMaterialCardWithAssistCard"]; }
        }
        
        /// <summary>
        /// Event take-over warning for union; UnionCardEventTakeOver further down is a separate
        /// key.
        /// </summary>
        public string UnionWarningMessageEventTakeOverCard
        {
            get { return _terms["UnionWarningMessageEventTakeOverCard"]; }
        }
        
        public string UnionLimitBreakCard
        {
            get { return _terms["UnionLimitBreakCard"]; }
        }

        /// <summary>
        /// Selection prompts for limit break and enchant skills, parallel to the Skill* labels
        /// earlier but stored under different keys.
        /// </summary>
        public string SelectLimitBreakSkill
        {
            get { return _terms["SelectLimitBreakSkill"]; }
        }

        public string SelectEnchantSkill
        {
            get { return _terms["SelectEnchantSkill"]; }
        }

        public string UnionLostTroop
        {
            get { return _terms["UnionLostTroop"]; }
        }

        /// <summary>
        /// The key keeps the spelling "UnionLostRarerity", the same as the property, so both must
        /// change together.
        /// </summary>
        public string UnionLostRarerity
        {
            get { return _terms["UnionLostRarerity"]; }
        }

        public string UnionLostSkill
        {
            get { return _terms["UnionLostSkill"]; }
        }

        public string UnionAdditionalSkill
        {
            get { return _terms["UnionAdditionalSkill"]; }
        }

        public string UnionCardMainSkillEnchant
        {
            get { return _terms["UnionCardMainSkillEnchant"]; }
        }
        
        public string UnionCardEventTakeOver
        {
            get { return _terms["UnionCardEventTakeOver"]; }
        }

        /// <summary>
        /// UnionLostCard and UnionEndCautionLostCard further down read different keys.
        /// </summary>
        public string UnionLostCard
        {
            get { return _terms["UnionLostCard"]; }
        }

        /// <summary>
        /// Level-up start text has a general form and a Single form under two keys; nothing here
        /// chooses between them.
        /// </summary>
        public string UnionLevelUpStartMessage
        {
            get { return _terms["UnionLevelUpStartMessage"]; }
        }

        public string UnionLevelUpStartSingleMessage
        {
            get { return _terms["UnionLevelUpStartSingleMessage"]; }
        }

        public string UnionLevelUpFinishMessage
        {
            get { return _terms["UnionLevelUpFinishMessage"]; }
        }

        /// <summary>
        /// UnionPointSelection has three keys: Message, SP and Payment.
        /// </summary>
        public string UnionPointSelectionMessage
        {
            get { return _terms["UnionPointSelectionMessage"]; }
        }

        public string UnionPointSelectionSP
        {
            get { return _terms["UnionPointSelectionSP"]; }
        }

        public string UnionPointSelectionPayment
        {
            get { return _terms["UnionPointSelectionPayment"]; }
        }

        /// <summary>
        /// Prompt and button text for adding a skill; the button label is a plain string with no
        /// state attached.
        /// </summary>
        public string UnionSelectTheSkillMessage
        {
            get { return _terms["UnionSelectTheSkillMessage"]; }
        }

        public string UnionSubmitAddSkillButton
        {
            get { return _terms["UnionSubmitAddSkillButton"]; }
        }

        public string UnionLevelUpCardStatusMessage
        {
            get { return _terms["UnionLevelUpCardStatusMessage"]; }
        }

        public string UnionAddSkillStartChallenge
        {
            get { return _terms["UnionAddSkillStartChallenge"]; }
        }

        /// <summary>
        /// Four chance properties follow, SP and CP each with a 2 variant; the digit is part of the
        /// key, not an index or argument.
        /// </summary>
        public string UnionAddSkillSPChance
        {
            get { return _terms["UnionAddSkillSPChance"]; }
        }

        public string UnionAddSkillCPChance
        {
            get { return _terms["UnionAddSkillCPChance"]; }
        }

        public string UnionAddSkillSPChance2
        {
            get { return _terms["UnionAddSkillSPChance2"]; }
        }

        public string UnionAddSkillCPChance2
        {
            get { return _terms["UnionAddSkillCPChance2"]; }
        }

        public string UnionEndCautionLostCard
        {
            get { return _terms["UnionEndCautionLostCard"]; }
        }

        /// <summary>
        /// Outcome text in three tiers (Failure, Success, GreatSuccess); the AddSkill set below
        /// repeats the tiers under its own keys.
        /// </summary>
        public string UnionFailureMessage
        {
            get { return _terms["UnionFailureMessage"]; }
        }

        public string UnionSuccessMessage
        {
            get { return _terms["UnionSuccessMessage"]; }
        }

        public string UnionGreatSuccessMessage
        {
            get { return _terms["UnionGreatSuccessMessage"]; }
        }

        /// <summary>
        /// AddSkill outcome tiers, independent of the plain Union outcomes above even though the
        /// wording of the names is parallel.
        /// </summary>
        public string UnionAddSkillFailureMessage
        {
            get { return _terms["UnionAddSkillFailureMessage"]; }
        }

        public string UnionAddSkillSuccessMessage
        {
            get { return _terms["UnionAddSkillSuccessMessage"]; }
        }

        public string UnionAddSkillGreatSuccessMessage
        {
            get { return _terms["UnionAddSkillGreatSuccessMessage"]; }
        }

        /// <summary>
        /// Rarity-level warning for a single union, followed by two MultiLevelUp warnings with
        /// separate keys.
        /// </summary>
        public string UnionRarityLevelWarningMessage
        {
            get { return _terms["UnionRarityLevelWarningMessage"]; }
        }

        public string UnionMultiLevelUpRarityWarningMessage
        {
            get { return _terms["UnionMultiLevelUpRarityWarningMessage"]; }
        }

        public string UnionMultiLevelUpMaxParameterWarningMessage
        {
            get { return _terms["UnionMultiLevelUpMaxParameterWarningMessage"]; }
        }

        /// <summary>
        /// Label text for union cost points; no arithmetic on points takes place here.
        /// </summary>
        public string UnionCostPoint
        {
            get { return _terms["UnionCostPoint"]; }
        }

        public string UnionTips
        {
            get { return _terms["UnionTips"]; }
        }

        public string UnionSkillChangedMessage
        {
            get { return _terms["UnionSkillChangedMessage"]; }
        }

        /// <summary>
        /// UnionSkillChangedMessage and UnionChangedSkill read two separate keys despite their
        /// similar names.
        /// </summary>
        public string UnionChangedSkill
        {
            get { return _terms["UnionChangedSkill"]; }
        }

        /// <summary>
        /// Deck and SearchDeck are plain labels with their own keys.
        /// </summary>
        public string Deck
        {
            get { return _terms["Deck"]; }
        }

        public string SearchDeck
        {
            get { return _terms["SearchDeck"]; }
        }

        /// <summary>
        /// Union-related labels that drop the Union prefix (BaseUnion, SkillFromUnion,
        /// SkillAddUnion and its Confirm) still read their own keys like the rest.
        /// </summary>
        public string BaseUnion
        {
            get { return _terms["BaseUnion"]; }
        }

        public string SkillFromUnion
        {
            get { return _terms["SkillFromUnion"]; }
        }

        public string SkillAddUnion
        {
            get { return _terms["SkillAddUnion"]; }
        }

        public string SkillAddUnionConfirm
        {
            get { return _terms["SkillAddUnionConfirm"]; }
        }

        public string PointIsNotEnough
        {
            get { return _terms["PointIsNotEnough"]; }
        }

        /// <summary>
        /// NecessaryCPoint and NecessaryCP are two distinct keys; the extra "oint" means neither
        /// can stand in for the other.
        /// </summary>
        public string NecessaryCPoint
        {
            get { return _terms["NecessaryCPoint"]; }
        }

        public string NecessaryPoint
        {
            get { return _terms["NecessaryPoint"]; }
        }

        /// <summary>
        /// NecessarySP and NecessaryCP mirror each other, one key per point kind.
        /// </summary>
        public string NecessarySP
        {
            get { return _terms["NecessarySP"]; }
        }

        public string NecessaryCP
        {
            get { return _terms["NecessaryCP"]; }
        }

        public string WannaUnion
        {
            get { return _terms["WannaUnion"]; }
        }

        /// <summary>
        /// The union list text comes in FirstPart and LastPart keys; nothing in this getter joins
        /// them, so the caller places any card list between them.
        /// </summary>
        public string FollowingCardsListForUnionFirstPart
        {
            get { return _terms["FollowingCardsListForUnionFirstPart"]; }
        }

        public string FollowingCardsListForUnionLastPart
        {
            get { return _terms["FollowingCardsListForUnionLastPart"]; }
        }

        public string LevelUpFromUnion
        {
            get { return _terms["LevelUpFromUnion"]; }
        }

        /// <summary>
        /// Card and skill level labels are separate keys; neither carries a level number of its
        /// own.
        /// </summary>
        public string CardLevelIs
        {
            get { return _terms["CardLevelIs"]; }
        }

        public string SkillLevelIs
        {
            get { return _terms["SkillLevelIs"]; }
        }

        /// <summary>
        /// Limit and training notices for union placement, along with the two CannotUnionSkills
        /// entries, each read one fixed key.
        /// </summary>
        public string CardUnionSetLimit
        {
            get { return _terms["CardUnionSetLimit"]; }
        }

        public string CannotUnionSkillsNumMax
        {
            get { return _terms["CannotUnionSkillsNumMax"]; }
        }

        public string CannotUnionSkillsNoCandidate
        {
            get { return _terms["CannotUnionSkillsNoCandidate"]; }
        }

        public string CardUnionSetTraining
        {
            get { return _terms["CardUnionSetTraining"]; }
        }

        /// <summary>
        /// Protected-card warning; whether a card is protected is not known or checked by this
        /// property.
        /// </summary>
        public string ProtectedCardWarningMessage
        {
            get { return _terms["ProtectedCardWarningMessage"]; }
        }

        /// <summary>
        /// SellCard group starts with the confirm and completed texts, then the warnings.
        /// </summary>
        public string SellCardMessage
        {
            get { return _terms["SellCardMessage"]; }
        }

        public string SellCardCompletedMessage
        {
            get { return _terms["SellCardCompletedMessage"]; }
        }

        public string SellCardRarityWarningMessage
        {
            get { return _terms["SellCardRarityWarningMessage"]; }
        }

        /// <summary>
        /// The SellCard*WarningMessage properties (Rarity, Union, Train, DeckSet, MainCard,
        /// AssistCard) read one key each.
        /// </summary>
        public string SellCardUnionWarningMessage
        {
            get { return _terms["SellCardUnionWarningMessage"]; }
        }

        public string SellCardTrainWarningMessage
        {
            get { return _terms["SellCardTrainWarningMessage"]; }
        }

        public string SellCardDeckSetWarningMessage
        {
            get { return _terms["SellCardDeckSetWarningMessage"]; }
        }

        public string SellCardMainCardWarningMessage
        {
            get { return _terms["SellCardMainCardWarningMessage"]; }
        }

        public string SellCardAssistCardWarningMessage
        {
            get { return _terms["SellCardAssistCardWarningMessage"]; }
        }

        /// <summary>
        /// SellCardErrorMessage is the base key; the five variants after it extend the name and are
        /// separate entries, not suffixes appended at run time.
        /// </summary>
        public string SellCardErrorMessage
        {
            get { return _terms["SellCardErrorMessage"]; }
        }

        public string SellCardErrorMessageHasOne
        {
            get { return _terms["SellCardErrorMessageHasOne"]; }
        }

        public string SellCardErrorMessageIsMaterial
        {
            get { return _terms["SellCardErrorMessageIsMaterial"]; }
        }

        public string SellCardErrorMessageCardAssistingMainCard
        {
            get { return _terms["SellCardErrorMessageCardAssistingMainCard"]; }
        }

        public string SellCardErrorMessageCardAssistingOtherCardToMainCard
        {
            get { return _terms["SellCardErrorMessageCardAssistingOtherCardToMainCard"]; }
        }

        /// <summary>
        /// EventWorldTakeOverCard uses a longer key than the union counterpart
        /// UnionWarningMessageEventTakeOverCard; the two are unrelated strings.
        /// </summary>
        public string SellCardErrorMessageEventWorldTakeOverCard
        {
            get { return _terms["SellCardErrorMessageEventWorldTakeOverCard"]; }
        }

        /// <summary>
        /// Plain labels for material usage and the base/material card roles.
        /// </summary>
        public string UseAsMaterial
        {
            get { return _terms["UseAsMaterial"]; }
        }

        public string BaseCard
        {
            get { return _terms["BaseCard"]; }
        }

        public string MaterialCard
        {
            get { return _terms["MaterialCard"]; }
        }

        /// <summary>
        /// NotEnoughSP and the CurrentSP/CurrentCP labels are separate keys; no point values are
        /// read or compared here.
        /// </summary>
        public string NotEnoughSP
        {
            get { return _terms["NotEnoughSP"]; }
        }

        public string CurrentSP
        {
            get { return _terms["CurrentSP"]; }
        }

        public string CurrentCP
        {
            get { return _terms["CurrentCP"]; }
        }

        /// <summary>
        /// Cost-up and picture box button labels, followed by the cost-up dialog texts.
        /// </summary>
        public string CostUpButton
        {
            get { return _terms["CostUpButton"]; }
        }

        public string PictureBoxButton
        {
            get { return _terms["PictureBoxButton"]; }
        }

        public string CostUpMessage
        {
            get { return _terms["CostUpMessage"]; }
        }

        public string CostUpDialogDeckCostText
        {
            get { return _terms["CostUpDialogDeckCostText"]; }
        }

        /// <summary>
        /// The three dialog headings differ only by the numeric suffix 01, 02, 03, which is part of
        /// each key; a fourth heading would need a new key and property.
        /// </summary>
        public string CostUpDialogHead01
        {
            get { return _terms["CostUpDialogHead01"]; }
        }

        public string CostUpDialogHead02
        {
            get { return _terms["CostUpDialogHead02"]; }
        }

        public string CostUpDialogHead03
        {
            get { return _terms["CostUpDialogHead03"]; }
        }

        public string CostUpDialogWarningText
        {
            get { return _terms["CostUpDialogWarningText"]; }
        }

        /// <summary>
        /// Purchase labels: the Ticket variant and the Extended message each have their own key.
        /// </summary>
        public string PurchaseChargeItem
        {
            get { return _terms["PurchaseChargeItem"]; }
        }

        public string PurchaseChargeItemTicket
        {
            get { return _terms["PurchaseChargeItemTicket"]; }
        }

        public string PurchaseMessage
        {
            get { return _terms["PurchaseMessage"]; }
        }
        
        public string PurchaseExtendedMessage
        {
            get { return _terms["PurchaseExtendedMessage"]; }
        }

        /// <summary>
        /// MedalShopButton reads a single key; the medal texts proper begin further down.
        /// </summary>
        public string MedalShopButton
        {
            get { return _terms["MedalShopButton"]; }
        }

        public string DeckCostUp
        {
            get { return _terms["DeckCostUp"]; }
        }

        public string DeckCostUpComment
        {
            get { return _terms["DeckCostUpComment"]; }
        }

        /// <summary>
        /// Text for combined current and free CP; the getter adds no numbers and only returns the
        /// stored string.
        /// </summary>
        public string TotalCurrentCPAndFreeCP
        {
            get { return _terms["TotalCurrentCPAndFreeCP"]; }
        }
        
        /// <summary>
        /// End-time labels for charge items and worlds; both are strings, not time values.
        /// </summary>
        public string ChargeItemEndTime
        {
            get { return _terms["ChargeItemEndTime"]; }
        }

        public string WorldEndTime
        {
            get { return _terms["WorldEndTime"]; }
        }

        public string ChargeItemAddCost
        {
            get { return _terms["ChargeItemAddCost"]; }
        }

        /// <summary>
        /// 7days and 30days are fixed parts of the key names, not parameters; another duration
        /// would need its own key and property.
        /// </summary>
        public string ChargeItem7days
        {
            get { return _terms["ChargeItem7days"]; }
        }

        public string ChargeItem30days
        {
            get { return _terms["ChargeItem30days"]; }
        }

        public string PurchaseChargeItemCompleted
        {
            get { return _terms["PurchaseChargeItemCompleted"]; }
        }

        /// <summary>
        /// Medal group: history, medal names and counts follow, each from its own key.
        /// </summary>
        public string MedalPrizeHistory
        {
            get { return _terms["MedalPrizeHistory"]; }
        }

        public string GoddessMedal
        {
            get { return _terms["GoddessMedal"]; }
        }

        public string GoddessMedalCount
        {
            get { return _terms["GoddessMedalCount"]; }
        }

        public string MedalCount
        {
            get { return _terms["MedalCount"]; }
        }

        /// <summary>
        /// RemainExchanges and InfinityExchanges are two separate texts; this code does not pick
        /// one based on any exchange limit.
        /// </summary>
        public string RemainExchanges
        {
            get { return _terms["RemainExchanges"]; }
        }
        
        public string InfinityExchanges
        {
            get { return _terms["InfinityExchanges"]; }
        }

        public string RequireMedal
        {
            get { return _terms["RequireMedal"]; }
        }

        public string MedalPrizeExchange
        {
            get { return _terms["MedalPrizeExchange"]; }
        }

        public string GoddessMedalMessage
        {
            get { return _terms["GoddessMedalMessage"]; }
        }

        /// <summary>
        /// Confirm and shortage messages for medal exchange read separate keys; no medal balance is
        /// checked here.
        /// </summary>
        public string ConfirmMedalExchangeMessage
        {
            get { return _terms["ConfirmMedalExchangeMessage"]; }
        }

        public string ShortageMedalExchangeMessage
        {
            get { return _terms["ShortageMedalExchangeMessage"]; }
        }

        public string DisplayPrize
        {
            get { return _terms["DisplayPrize"]; }
        }

        public string MedalExchangeSummary
        {
            get { return _terms["MedalExchangeSummary"]; }
        }

        public string NoMedalPrize
        {
            get { return _terms["NoMedalPrize"]; }
        }

        /// <summary>
        /// InvalidAddCost stands alone between the medal and card-count groups; its place in the
        /// class does not affect lookup.
        /// </summary>
        public string InvalidAddCost
        {
            get { return _terms["InvalidAddCost"]; }
        }

        /// <summary>
        /// Count and selection labels; like CardCount above they are text, not numbers.
        /// </summary>
        public string CardTroopCount
        {
            get { return _terms["CardTroopCount"]; }
        }

        public string NumberOfCards
        {
            get { return _terms["NumberOfCards"]; }
        }

        public string NumberOfVillageCards
        {
            get { return _terms["NumberOfVillageCards"]; }
        }

        public string CardsSelected
        {
            get { return _terms["CardsSelected"]; }
        }

        public string NumberOfPage
        {
            get { return _terms["NumberOfPage"]; }
        }

        public string NotSoldItem
        {
            get { return _terms["NotSoldItem"]; }
        }

        /// <summary>
        /// CPDetail group: button, title, section, key/value texts and notice, each under its own
        /// key.
        /// </summary>
        public string CPDetailButtonText
        {
            get { return _terms["CPDetailButtonText"]; }
        }

        public string CPDetailTitleFormat
        {
            get { return _terms["CPDetailTitleFormat"]; }
        }

        public string CPDetailSectionText
        {
            get { return _terms["CPDetailSectionText"]; }
        }

        public string CPDetailPurchaseCPKeyText
        {
            get { return _terms["CPDetailPurchaseCPKeyText"]; }
        }

        /// <summary>
        /// Properties ending in Format return the stored string as is; no arguments are substituted
        /// by these getters.
        /// </summary>
        public string CPDetailPurchaseCPValueFormat
        {
            get { return _terms["CPDetailPurchaseCPValueFormat"]; }
        }

        public string CPDetailFreeCPAllWorldKeyText
        {
            get { return _terms["CPDetailFreeCPAllWorldKeyText"]; }
        }

        /// <summary>
        /// Cp here uses a lowercase p in both the property and the key, unlike
        /// CPDetailFreeCPAllWorldKeyText just above, so the literal must be copied exactly.
        /// </summary>
        public string CPDetailFreeCpAllWorldValueFormat
        {
            get { return _terms["CPDetailFreeCpAllWorldValueFormat"]; }
        }

        /// <summary>
        /// The ThisWorld value format is a separate key from the AllWorld one; the getter does not
        /// decide which world applies.
        /// </summary>
        public string CPDetailFreeCpThisWorldValueFormat
        {
            get { return _terms["CPDetailFreeCpThisWorldValueFormat"]; }
        }

        public string CPDetailCPTotalKeyText
        {
            get { return _terms["CPDetailCPTotalKeyText"]; }
        }

        public string CPDetailCPTotalValueFormat
        {
            get { return _terms["CPDetailCPTotalValueFormat"]; }
        }

        public string CPDetailNoticeText
        {
            get { return _terms["CPDetailNoticeText"]; }
        }

        /// <summary>
        /// CPLog group: titles, total, section and paging button texts, then table headers.
        /// </summary>
        public string CPLogTitleText
        {
            get { return _terms["CPLogTitleText"]; }
        }

        public string CPLogSubTitleText
        {
            get { return _terms["CPLogSubTitleText"]; }
        }

        public string CPLogTotalPurchaseCPTextFormat
        {
            get { return _terms["CPLogTotalPurchaseCPTextFormat"]; }
        }

        public string CPLogSectionText
        {
            get { return _terms["CPLogSectionText"]; }
        }

        public string CPLogButtonText
        {
            get { return _terms["CPLogButtonText"]; }
        }

        /// <summary>
        /// Prev and Next button labels are two keys; no page index is tracked in this class.
        /// </summary>
        public string CPLogPrevButtonText
        {
            get { return _terms["CPLogPrevButtonText"]; }
        }

        public string CPLogNextButtonText
        {
            get { return _terms["CPLogNextButtonText"]; }
        }

        /// <summary>
        /// Five table header properties follow: ItemName, WorldName, ItemKind, ItemCost, DateTime.
        /// </summary>
        public string CPLogTableHeaderItemName
        {
            get { return _terms["CPLogTableHeaderItemName"]; }
        }

        public string CPLogTableHeaderWorldName
        {
            get { return _terms["CPLogTableHeaderWorldName"]; }
        }

        public string CPLogTableHeaderItemKind
        {
            get { return _terms["CPLogTableHeaderItemKind"]; }
        }

        public string CPLogTableHeaderItemCost
        {
            get { return _terms["CPLogTableHeaderItemCost"]; }
        }

        public string CPLogTableHeaderDateTime
        {
            get { return _terms["CPLogTableHeaderDateTime"]; }
        }

        /// <summary>
        /// Symbol texts for item kinds and cost; each symbol is whatever _terms stores under its
        /// key.
        /// </summary>
        public string CPLogItemKindSymbolPurchaseCPOnly
        {
            get { return _terms["CPLogItemKindSymbolPurchaseCPOnly"]; }
        }

        public string CPLogItemKindSymbolWithFreeCP
        {
            get { return _terms["CPLogItemKindSymbolWithFreeCP"]; }
        }

        public string CPLogCostSymbol
        {
            get { return _terms["CPLogCostSymbol"]; }
        }

        /// <summary>
        /// The additional text format, like the other Format keys, is returned without any
        /// substitution.
        /// </summary>
        public string CPLogAdditionalTextFormat
        {
            get { return _terms["CPLogAdditionalTextFormat"]; }
        }

        /// <summary>
        /// SortOrder group: dialog text and ascending button first, then labels for each sort
        /// criterion.
        /// </summary>
        public string SortOrderDialogText
        {
            get { return _terms["SortOrderDialogText"]; }
        }

        public string SortOrderAscButtonText
        {
            get { return _terms["SortOrderAscButtonText"]; }
        }

        public string SortOrderRecommendText
        {
            get { return _terms["SortOrderRecommendText"]; }
        }

        public string SortOrderAcquisitionText
        {
            get { return _terms["SortOrderAcquisitionText"]; }
        }

        public string SortOrderElementText
        {
            get { return _terms["SortOrderElementText"]; }
        }

        public string SortOrderAssistAbilityText
        {
            get { return _terms["SortOrderAssistAbilityText"]; }
        }

        /// <summary>
        /// From here most sort criteria come as Up/Down pairs with one key per direction; nothing
        /// here maps a direction to a sort operation.
        /// </summary>
        public string SortOrderRarityTextUp
        {
            get { return _terms["SortOrderRarityTextUp"]; }
        }

        public string SortOrderRarityTextDown
        {
            get { return _terms["SortOrderRarityTextDown"]; }
        }

        public string SortOrderUnionCountTextUp
        {
            get { return _terms["SortOrderUnionCountTextUp"]; }
        }

        public string SortOrderUnionCountTextDown
        {
            get { return _terms["SortOrderUnionCountTextDown"]; }
        }

        public string SortOrderCostTextUp
        {
            get { return _terms["SortOrderCostTextUp"]; }
        }

        public string SortOrderCostTextDown
        {
            get { return _terms["SortOrderCostTextDown"]; }
        }

        public string SortOrderTroopCountTextUp
        {
            get { return _terms["SortOrderTroopCountTextUp"]; }
        }

        public string SortOrderTroopCountTextDown
        {
            get { return _terms["SortOrderTroopCountTextDown"]; }
        }

        public string SortOrderCombatPowerTextUp
        {
            get { return _terms["SortOrderCombatPowerTextUp"]; }
        }

        public string SortOrderCombatPowerTextDown
        {
            get { return _terms["SortOrderCombatPowerTextDown"]; }
        }

        /// <summary>
        /// OfOriginal variants (CombatPower, Attack, Move, Destroy) are keyed separately from the
        /// plain ones above them.
        /// </summary>
        public string SortOrderCombatPowerOfOriginalTextUp
        {
            get { return _terms["SortOrderCombatPowerOfOriginalTextUp"]; }
        }

        public string SortOrderCombatPowerOfOriginalTextDown
        {
            get { return _terms["SortOrderCombatPowerOfOriginalTextDown"]; }
        }

        public string SortOrderAttackTextUp
        {
            get { return _terms["SortOrderAttackTextUp"]; }
        }

        public string SortOrderAttackTextDown
        {
            get { return _terms["SortOrderAttackTextDown"]; }
        }

        public string SortOrderAttackOfOriginalTextUp
        {
            get { return _terms["SortOrderAttackOfOriginalTextUp"]; }
        }

        public string SortOrderAttackOfOriginalTextDown
        {
            get { return _terms["SortOrderAttackOfOriginalTextDown"]; }
        }

        public string SortOrderMoveTextUp
        {
            get { return _terms["SortOrderMoveTextUp"]; }
        }

        public string SortOrderMoveTextDown
        {
            get { return _terms["SortOrderMoveTextDown"]; }
        }

        public string SortOrderMoveOfOriginalTextUp
        {
            get { return _terms["SortOrderMoveOfOriginalTextUp"]; }
        }

        public string SortOrderMoveOfOriginalTextDown
        {
            get { return _terms["SortOrderMoveOfOriginalTextDown"]; }
        }

        /// <summary>
        /// The Destroy and Morale pairs drop the Text part of the name used by the pairs above; the
        /// keys follow the shorter property names exactly.
        /// </summary>
        public string SortOrderDestroyUp
        {
            get { return _terms["SortOrderDestroyUp"]; }
        }

        public string SortOrderDestroyDown
        {
            get { return _terms["SortOrderDestroyDown"]; }
        }

        public string SortOrderDestroyOfOriginalUp
        {
            get { return _terms["SortOrderDestroyOfOriginalUp"]; }
        }

        public string SortOrderDestroyOfOriginalDown
        {
            get { return _terms["SortOrderDestroyOfOriginalDown"]; }
        }

        public string SortOrderMoraleUp
        {
            get { return _terms["SortOrderMoraleUp"]; }
        }

        public string SortOrderMoraleDown
        {
            get { return _terms["SortOrderMoraleDown"]; }
        }

        public string SortOrderSkillIdUp
        {
            get { return _terms["SortOrderSkillIdUp"]; }
        }

        /// <summary>
        /// AbilityRankDown is declared before AbilityRankUp and sits between the two SkillId
        /// entries; declaration order does not affect lookup.
        /// </summary>
        public string SortOrderAbilityRankDown
        {
            get { return _terms["SortOrderAbilityRankDown"]; }
        }

        public string SortOrderAbilityRankUp
        {
            get { return _terms["SortOrderAbilityRankUp"]; }
        }

        public string SortOrderSkillIdDown
        {
            get { return _terms["SortOrderSkillIdDown"]; }
        }

        public string SortOrderElementResistanceUp
        {
            get { return _terms["SortOrderElementResistanceUp"]; }
        }

        public string SortOrderElementResistanceDown
        {
            get { return _terms["SortOrderElementResistanceDown"]; }
        }

        /// <summary>
        /// ProtectCard and Speed have only an Up entry here; each reads its own key like the paired
        /// ones.
        /// </summary>
        public string SortOrderProtectCardUp
        {
            get { return _terms["SortOrderProtectCardUp"]; }
        }

        public string SortOrderSpeedUp
        {
            get { return _terms["SortOrderSpeedUp"]; }
        }

        /// <summary>
        /// Price uses Ascending/Descending instead of Up/Down, so callers need the exact name for
        /// each criterion.
        /// </summary>
        public string SortOrderPriceAscending
        {
            get { return _terms["SortOrderPriceAscending"]; }
        }

        public string SortOrderPriceDescending
        {
            get { return _terms["SortOrderPriceDescending"]; }
        }

        /// <summary>
        /// Exchange, Card and Ticket have Ascending entries only, each with its own key.
        /// </summary>
        public string SortOrderExchangeAscending
        {
            get { return _terms["SortOrderExchangeAscending"]; }
        }

        public string SortOrderCardAscending
        {
            get { return _terms["SortOrderCardAscending"]; }
        }

        public string SortOrderTicketAscending
        {
            get { return _terms["SortOrderTicketAscending"]; }
        }

        /// <summary>
        /// The remaining sort labels (NewPrize, TicketPriority, ResourcePriority, Other) have no
        /// direction in their names and one key each.
        /// </summary>
        public string SortOrderNewPrize
        {
            get { return _terms["SortOrderNewPrize"]; }
        }

        public string SortOrderTicketPriority
        {
            get { return _terms["SortOrderTicketPriority"]; }
        }

        public string SortOrderResourcePriority
        {
            get { return _terms["SortOrderResourcePriority"]; }
        }

        public string SortOrderOther
        {
            get { return _terms["SortOrderOther"]; }
        }

        /// <summary>
        /// Filter dialog label, the only Filter entry in this class.
        /// </summary>
        public string FilterDialogText
        {
            get { return _terms["FilterDialogText"]; }
        }

        /// <summary>
        /// Drop-target hints for the base and material card slots; the last two keys, read the same
        /// way as every other property.
        /// </summary>
        public string DragHereToBaseCard
        {
            get { return _terms["DragHereToBaseCard"]; }
        }

        public string DragHereToMaterialCard
        {
            get { return _terms["DragHereToMaterialCard"]; }
        }
    }
}
