/*
 * Read-only display strings for group and private chat, card decks, profiles, event take-over,
 * owned and charge items, limited offers, tips, assist decks, reward settings, login bonuses and
 * village cards. Every getter indexes _terms with a string literal equal to its own property name
 * and returns that value unchanged, with no caching, formatting or fallback, so each read reflects
 * what _terms holds at that moment. Because the key is a literal and not derived from the member,
 * renaming a property leaves its key unchanged, and the two must be edited together.
 */
namespace Solleren.TSS.Models
{
    using UnityEngine;

    public partial class Terms
    {
        /// <summary>
        /// Start of the group chat strings. Like every property below, the literal key must match
        /// the property name character for character.
        /// </summary>
        public string GroupChatSendEmptyWarningGroupDetail
        {
            get
            {
                return this._terms["GroupChatSendEmptyWarningGroupDetail"];
            }
        }

        /// <summary>
        /// Nothing here checks any limit; the getter only supplies the text.
        /// </summary>
        public string GroupChatWarningGroupChatMax
        {
            get
            {
                return this._terms["GroupChatWarningGroupChatMax"];
            }
        }

        /// <summary>
        /// The description title and its input guide read separate keys, so each can be worded on
        /// its own.
        /// </summary>
        public string GroupChatTitleLabelForGroupDescription
        {
            get
            {
                return this._terms["GroupChatTitleLabelForGroupDescription"];
            }
        }

        public string GroupChatInputGuideDescription
        {
            get
            {
                return this._terms["GroupChatInputGuideDescription"];
            }
        }

        /// <summary>
        /// The member-select title and the member-select input guide each have their own key.
        /// </summary>
        public string GroupChatTitleLabelForMemberSelect
        {
            get
            {
                return this._terms["GroupChatTitleLabelForMemberSelect"];
            }
        }

        public string GroupChatInputGuideForMemberSelect
        {
            get
            {
                return this._terms["GroupChatInputGuideForMemberSelect"];
            }
        }

        /// <summary>
        /// The two admin warnings read separate entries, one about automatic selection and one
        /// about removal.
        /// </summary>
        public string GroupChatWarningAdminAutoSelect
        {
            get
            {
                return this._terms["GroupChatWarningAdminAutoSelect"];
            }
        }

        public string GroupChatWarningAdminNotRemove
        {
            get
            {
                return this._terms["GroupChatWarningAdminNotRemove"];
            }
        }

        /// <summary>
        /// GroupChatSaveButtonLabel and GroupChatNewSaveButtonLabel read distinct keys, so the two
        /// save labels can differ.
        /// </summary>
        public string GroupChatSaveButtonLabel
        {
            get
            {
                return this._terms["GroupChatSaveButtonLabel"];
            }
        }

        /// <summary>
        /// Returned as stored. No list state is consulted here to decide whether the notice
        /// applies.
        /// </summary>
        public string GroupChatMemberListNullNoticeLabel
        {
            get
            {
                return this._terms["GroupChatMemberListNullNoticeLabel"];
            }
        }

        public string GroupChatNewSaveButtonLabel
        {
            get
            {
                return this._terms["GroupChatNewSaveButtonLabel"];
            }
        }

        /// <summary>
        /// Last group chat entry before the private chat strings.
        /// </summary>
        public string GroupChatAutoJoinDescriptionLabel
        {
            get
            {
                return this._terms["GroupChatAutoJoinDescriptionLabel"];
            }
        }

        /// <summary>
        /// Start of the private chat strings. The plain and invite end-confirm texts below read
        /// separate keys.
        /// </summary>
        public string PrivateChatCreateEndConfirmText
        {
            get
            {
                return this._terms["PrivateChatCreateEndConfirmText"];
            }
        }

        public string PrivateChatCreateEndConfirmInviteText
        {
            get
            {
                return this._terms["PrivateChatCreateEndConfirmInviteText"];
            }
        }

        /// <summary>
        /// Duplicate detection happens elsewhere; this getter only returns the message text.
        /// </summary>
        public string PrivateChatDuplicateMemberError
        {
            get
            {
                return this._terms["PrivateChatDuplicateMemberError"];
            }
        }

        public string PrivateChatGroupSelectDialogTitle
        {
            get
            {
                return this._terms["PrivateChatGroupSelectDialogTitle"];
            }
        }

        /// <summary>
        /// Message and title for the invite confirmation come from two keys, so a dialog needs both
        /// reads.
        /// </summary>
        public string PrivateChatInviteUserConfirmMessage
        {
            get
            {
                return this._terms["PrivateChatInviteUserConfirmMessage"];
            }
        }

        public string PrivateChatInviteUserConfirmTitle
        {
            get
            {
                return this._terms["PrivateChatInviteUserConfirmTitle"];
            }
        }

        /// <summary>
        /// Returned raw. The limit value itself is not part of this getter.
        /// </summary>
        public string PrivateChatInviteGroupReachTheLimit
        {
            get
            {
                return this._terms["PrivateChatInviteGroupReachTheLimit"];
            }
        }

        public string PrivateChatInviteUserEndMessage
        {
            get
            {
                return this._terms["PrivateChatInviteUserEndMessage"];
            }
        }

        /// <summary>
        /// The remove-confirm text and the removed text are separate entries, read at different
        /// points of the same action.
        /// </summary>
        public string PrivateChatInviteUserRemoveConfirmText
        {
            get
            {
                return this._terms["PrivateChatInviteUserRemoveConfirmText"];
            }
        }

        public string PrivateChatInviteUserRemovedText
        {
            get
            {
                return this._terms["PrivateChatInviteUserRemovedText"];
            }
        }

        /// <summary>
        /// Banish confirm and banish end texts are split the same way as the invite pair above.
        /// </summary>
        public string PrivateChatBanishUserConfirmMessage
        {
            get
            {
                return this._terms["PrivateChatBanishUserConfirmMessage"];
            }
        }

        public string PrivateChatBanishUserEndMessage
        {
            get
            {
                return this._terms["PrivateChatBanishUserEndMessage"];
            }
        }

        /// <summary>
        /// Final private chat entry.
        /// </summary>
        public string PrivateChatGroupNothing
        {
            get
            {
                return this._terms["PrivateChatGroupNothing"];
            }
        }

        /// <summary>
        /// Four deck strings follow. Support and attack each have a label and a separate button
        /// label, giving four independent keys.
        /// </summary>
        public string SupportCardDeckLabel
        {
            get
            {
                return this._terms["SupportCardDeckLabel"];
            }
        }

        public string AttackCardDeckLabel
        {
            get
            {
                return this._terms["AttackCardDeckLabel"];
            }
        }

        public string SupportCardDeckButtonLabel
        {
            get
            {
                return this._terms["SupportCardDeckButtonLabel"];
            }
        }

        public string AttackCardDeckButtonLabel
        {
            get
            {
                return this._terms["AttackCardDeckButtonLabel"];
            }
        }

        /// <summary>
        /// Start of the profile strings, which run through the ranking, trophy, comment and
        /// settings labels.
        /// </summary>
        public string ChangeName
        {
            get
            {
                return this._terms["ChangeName"];
            }
        }

        public string PossessedItem
        {
            get
            {
                return this._terms["PossessedItem"];
            }
        }

        public string CastleName
        {
            get
            {
                return this._terms["CastleName"];
            }
        }

        public string TerritoryNumber
        {
            get
            {
                return this._terms["TerritoryNumber"];
            }
        }

        public string AssignedAlliance
        {
            get
            {
                return this._terms["AssignedAlliance"];
            }
        }

        public string AlliancePost
        {
            get
            {
                return this._terms["AlliancePost"];
            }
        }

        /// <summary>
        /// The three ranking labels use plain keys, while the strife entry below carries a Label
        /// suffix in both key and name.
        /// </summary>
        public string AttackRanking
        {
            get
            {
                return this._terms["AttackRanking"];
            }
        }

        public string DefenseRanking
        {
            get
            {
                return this._terms["DefenseRanking"];
            }
        }

        public string PopulationRanking
        {
            get
            {
                return this._terms["PopulationRanking"];
            }
        }

        public string DuelRank
        {
            get
            {
                return this._terms["DuelRank"];
            }
        }

        /// <summary>
        /// The key keeps the Label suffix exactly as the property does.
        /// </summary>
        public string StrifeRankLabel
        {
            get
            {
                return this._terms["StrifeRankLabel"];
            }
        }

        /// <summary>
        /// Key and property name are identical, so this lookup depends on that exact spelling.
        /// </summary>
        public string LemuriaHistory
        {
            get
            {
                return this._terms["LemuriaHistory"];
            }
        }

        public string Trophy
        {
            get
            {
                return this._terms["Trophy"];
            }
        }

        public string ShowTrophies
        {
            get
            {
                return this._terms["ShowTrophies"];
            }
        }

        /// <summary>
        /// Comment, InputComment and ChangeComment are three separate keys, although their names
        /// overlap.
        /// </summary>
        public string Comment
        {
            get
            {
                return this._terms["Comment"];
            }
        }

        public string InputComment
        {
            get
            {
                return this._terms["InputComment"];
            }
        }

        public string ChangeComment
        {
            get
            {
                return this._terms["ChangeComment"];
            }
        }

        /// <summary>
        /// Like every entry in this class, returned as the raw stored string.
        /// </summary>
        public string SerialCode
        {
            get
            {
                return this._terms["SerialCode"];
            }
        }

        public string SnsCooperation
        {
            get
            {
                return this._terms["SnsCooperation"];
            }
        }

        public string NotificationSetting
        {
            get
            {
                return this._terms["NotificationSetting"];
            }
        }

        public string RewardSettings
        {
            get
            {
                return this._terms["RewardSettings"];
            }
        }

        public string MailMagazineRegistration
        {
            get
            {
                return this._terms["MailMagazineRegistration"];
            }
        }

        /// <summary>
        /// The first of three confirmation texts for profile edits, each with its own key.
        /// </summary>
        public string ConfirmUserNameIsChangeableOnlyOnce
        {
            get
            {
                return this._terms["ConfirmUserNameIsChangeableOnlyOnce"];
            }
        }

        public string ChangeUserNameConfirmationDialogDescription
        {
            get
            {
                return this._terms["ChangeUserNameConfirmationDialogDescription"];
            }
        }

        public string EditProfileCommentConfirmationDialogDescription
        {
            get
            {
                return this._terms["EditProfileCommentConfirmationDialogDescription"];
            }
        }

        /// <summary>
        /// Truce, protection, join-disabled and lose-info texts follow as independent entries.
        /// </summary>
        public string TruceDialogMessage
        {
            get
            {
                return this._terms["TruceDialogMessage"];
            }
        }

        public string ProtectedTerm
        {
            get
            {
                return this._terms["ProtectedTerm"];
            }
        }

        public string JoinRequestDisabledTerm
        {
            get
            {
                return this._terms["JoinRequestDisabledTerm"];
            }
        }

        public string LoseInfoTerm
        {
            get
            {
                return this._terms["LoseInfoTerm"];
            }
        }

        /// <summary>
        /// Only the suffix text is returned. Nothing here attaches it to a rank number.
        /// </summary>
        public string RankingSuffix
        {
            get
            {
                return this._terms["RankingSuffix"];
            }
        }

        public string InviteButtonLabel
        {
            get
            {
                return this._terms["InviteButtonLabel"];
            }
        }

        /// <summary>
        /// Empty and identical name warnings are separate keys. The checks that pick between them
        /// are not made here.
        /// </summary>
        public string EmptyNameWarningMessage
        {
            get
            {
                return this._terms["EmptyNameWarningMessage"];
            }
        }

        public string IdenticalNameWarningMessage
        {
            get
            {
                return this._terms["IdenticalNameWarningMessage"];
            }
        }

        /// <summary>
        /// The two profile input dialog texts split by purpose: name change or comment.
        /// </summary>
        public string ProfileInputDialogTextForChangeName
        {
            get
            {
                return this._terms["ProfileInputDialogTextForChangeName"];
            }
        }

        public string ProfileInputDialogTextForComment
        {
            get
            {
                return this._terms["ProfileInputDialogTextForComment"];
            }
        }

        /// <summary>
        /// Returned as is. This getter does not decide when a member has no post.
        /// </summary>
        public string ProfileAlliancePostNone
        {
            get
            {
                return this._terms["ProfileAlliancePostNone"];
            }
        }

        /// <summary>
        /// Alliance village and browse-authority strings, one key per property.
        /// </summary>
        public string AllAllianceMemberVillage
        {
            get
            {
                return this._terms["AllAllianceMemberVillage"];
            }
        }

        public string HaveNoVillage
        {
            get
            {
                return this._terms["HaveNoVillage"];
            }
        }

        public string HaveNoBrowseAuthority
        {
            get
            {
                return this._terms["HaveNoBrowseAuthority"];
            }
        }

        /// <summary>
        /// Start of the event take-over strings: confirm, lack of cards, dialog template and
        /// back-scene warning.
        /// </summary>
        public string EventTakeOverConfirmMessage
        {
            get
            {
                return this._terms["EventTakeOverConfirmMessage"];
            }
        }

        public string EventTakeOverLackOfCardsMessage
        {
            get
            {
                return this._terms["EventTakeOverLackOfCardsMessage"];
            }
        }

        /// <summary>
        /// Despite the Template in its name, no substitution happens here; the stored text is
        /// returned untouched.
        /// </summary>
        public string EventTakeOverDialogTemplateMessage
        {
            get
            {
                return this._terms["EventTakeOverDialogTemplateMessage"];
            }
        }

        public string EventTakeOverBackSceneWarningMessage
        {
            get
            {
                return this._terms["EventTakeOverBackSceneWarningMessage"];
            }
        }

        /// <summary>
        /// Start of the possession item strings. The two Format entries come back unformatted, so
        /// any formatting is left to the code that reads them.
        /// </summary>
        public string PossessionItemNameFormat
        {
            get
            {
                return this._terms["PossessionItemNameFormat"];
            }
        }

        public string PossessionItemNumFormat
        {
            get
            {
                return this._terms["PossessionItemNumFormat"];
            }
        }

        public string PossessionItemUseButtonText
        {
            get
            {
                return this._terms["PossessionItemUseButtonText"];
            }
        }

        /// <summary>
        /// Text for the case with no item data. This getter does not inspect any item list.
        /// </summary>
        public string PossessionItemNoDataCautionText
        {
            get
            {
                return this._terms["PossessionItemNoDataCautionText"];
            }
        }

        /// <summary>
        /// Start of the charge item format strings. All of them return stored text without applying
        /// any arguments.
        /// </summary>
        public string ChargeItemMaterialGoldFormat
        {
            get
            {
                return this._terms["ChargeItemMaterialGoldFormat"];
            }
        }

        public string ChargeItemMaterialManaFormat
        {
            get
            {
                return this._terms["ChargeItemMaterialManaFormat"];
            }
        }

        /// <summary>
        /// The key repeats the property's spelling exactly, Buid included, so changing one side
        /// alone would change which entry is read.
        /// </summary>
        public string ChargeItemAddBuidFormat
        {
            get
            {
                return this._terms["ChargeItemAddBuidFormat"];
            }
        }

        public string ChargeItemSpeedBuildFormat
        {
            get
            {
                return this._terms["ChargeItemSpeedBuildFormat"];
            }
        }

        public string ChargeItemSpeedDungeonFormat
        {
            get
            {
                return this._terms["ChargeItemSpeedDungeonFormat"];
            }
        }

        public string ChargeItemSpeedReturnFormat
        {
            get
            {
                return this._terms["ChargeItemSpeedReturnFormat"];
            }
        }
        
        /// <summary>
        /// Last of the charge item Format entries.
        /// </summary>
        public string ChargeItemAddCostFormat
        {
            get
            {
                return this._terms["ChargeItemAddCostFormat"];
            }
        }

        /// <summary>
        /// Question text only. No consumption logic runs in this getter.
        /// </summary>
        public string ChargeItemConsumePossessionItemQuestion
        {
            get
            {
                return this._terms["ChargeItemConsumePossessionItemQuestion"];
            }
        }

        /// <summary>
        /// The two-ticket and thirty-ticket strings read their own keys. Nothing here ties them to
        /// a quantity.
        /// </summary>
        public string ChargeItemTwoTicket
        {
            get
            {
                return this._terms["ChargeItemTwoTicket"];
            }
        }

        public string ChargeItemThirtyTicket
        {
            get
            {
                return this._terms["ChargeItemThirtyTicket"];
            }
        }
        
        /// <summary>
        /// Ticket-number, use-item and recovery-tower-key texts follow, each read directly by name.
        /// </summary>
        public string ChargeItemTicketNum
        {
            get
            {
                return this._terms["ChargeItemTicketNum"];
            }
        }
        
        public string ChargeItemUseItem
        {
            get
            {
                return this._terms["ChargeItemUseItem"];
            }
        }
        
        public string ChargeItemRecoveryTowerKey
        {
            get
            {
                return this._terms["ChargeItemRecoveryTowerKey"];
            }
        }
        
        /// <summary>
        /// Start of the limited item strings: title, bonus, top brief and the close notices and
        /// confirms.
        /// </summary>
        public string LimitedItemTitleLabel
        {
            get
            {
                return this._terms["LimitedItemTitleLabel"];
            }
        }
        
        public string LimitedItemBonusLabel
        {
            get
            {
                return this._terms["LimitedItemBonusLabel"];
            }
        }
        
        public string LimitedItemTopBriefLabel
        {
            get
            {
                return this._terms["LimitedItemTopBriefLabel"];
            }
        }

        public string LimitedItemCloseNoticeLabel
        {
            get
            {
                return this._terms["LimitedItemCloseNoticeLabel"];
            }
        }

        /// <summary>
        /// The resident variant of the close notice is a separate key from the plain one above.
        /// </summary>
        public string LimitedItemCloseNoticeLabelForResident
        {
            get
            {
                return this._terms["LimitedItemCloseNoticeLabelForResident"];
            }
        }

        /// <summary>
        /// Three close confirms follow (once, resident and in-the-shop), one key each.
        /// </summary>
        public string LimitedItemCloseConfirmOnce
        {
            get
            {
                return this._terms["LimitedItemCloseConfirmOnce"];
            }
        }

        public string LimitedItemCloseConfirmResident
        {
            get
            {
                return this._terms["LimitedItemCloseConfirmResident"];
            }
        }
        
        public string LimitedItemCloseConfirmInTheShop
        {
            get
            {
                return this._terms["LimitedItemCloseConfirmInTheShop"];
            }
        }

        /// <summary>
        /// The key is spelled Comfirm, exactly like the property, and must stay that way for the
        /// lookup to match.
        /// </summary>
        public string LimitedItemPurchaseComfirm
        {
            get
            {
                return this._terms["LimitedItemPurchaseComfirm"];
            }
        }

        /// <summary>
        /// Back-to-detail, accept, purchase, after-purchase and tips-button texts each read their
        /// own key.
        /// </summary>
        public string LimitedItemBackToDetail
        {
            get
            {
                return this._terms["LimitedItemBackToDetail"];
            }
        }

        public string LimitedItemAcceptButtonLabel
        {
            get
            {
                return this._terms["LimitedItemAcceptButtonLabel"];
            }
        }

        public string LimitedItemPurchaseButtonLabel
        {
            get
            {
                return this._terms["LimitedItemPurchaseButtonLabel"];
            }
        }

        public string LimitedItemAfterPurchaseConfirm
        {
            get
            {
                return this._terms["LimitedItemAfterPurchaseConfirm"];
            }
        }

        public string LimitedItemTipsButtonLabel
        {
            get
            {
                return this._terms["LimitedItemTipsButtonLabel"];
            }
        }

        /// <summary>
        /// Start of the tips strings. The limited item notice is a separate key from the general
        /// one.
        /// </summary>
        public string TipsTitleLabel
        {
            get
            {
                return this._terms["TipsTitleLabel"];
            }
        }

        public string TipsNotice
        {
            get
            {
                return this._terms["TipsNotice"];
            }
        }

        public string TipsNoticeForLimitedItem
        {
            get
            {
                return this._terms["TipsNoticeForLimitedItem"];
            }
        }

        /// <summary>
        /// Start of the resident limited item strings. Remaining-time and expiration-time display
        /// texts are separate entries.
        /// </summary>
        public string ResidentLimitedItemDisplayRemainingTime
        {
            get
            {
                return this._terms["ResidentLimitedItemDisplayRemainingTime"];
            }
        }

        public string ResidentLimitedItemDisplayExpirationTime
        {
            get
            {
                return this._terms["ResidentLimitedItemDisplayExpirationTime"];
            }
        }

        /// <summary>
        /// Several end-date and finish messages follow. The ForCP and All variants are distinct
        /// keys, chosen by the code that reads them.
        /// </summary>
        public string ResidentLimitedItemEndDateMessage
        {
            get
            {
                return this._terms["ResidentLimitedItemEndDateMessage"];
            }
        }

        public string ResidentLimitedItemFinishedMessage
        {
            get
            {
                return this._terms["ResidentLimitedItemFinishedMessage"];
            }
        }

        public string ResidentLimitedItemEndDateMessageForCP
        {
            get
            {
                return this._terms["ResidentLimitedItemEndDateMessageForCP"];
            }
        }

        public string ResidentLimitedItemEndDateAllMessage
        {
            get
            {
                return this._terms["ResidentLimitedItemEndDateAllMessage"];
            }
        }

        /// <summary>
        /// Caution text, returned as stored.
        /// </summary>
        public string ResidentLimitedItemCautionMessage
        {
            get
            {
                return this._terms["ResidentLimitedItemCautionMessage"];
            }
        }

        /// <summary>
        /// Start of the assist deck strings, with the error messages grouped under the
        /// AssistDeckErrorMessage prefix.
        /// </summary>
        public string AssistDeck
        {
            get
            {
                return this._terms["AssistDeck"];
            }
        }

        public string PleaseSetMainCard
        {
            get
            {
                return this._terms["PleaseSetMainCard"];
            }
        }

        /// <summary>
        /// Each error below has its own key. These getters only supply text and do not evaluate the
        /// conditions their names describe.
        /// </summary>
        public string AssistDeckErrorMessageForAssist
        {
            get
            {
                return this._terms["AssistDeckErrorMessageForAssist"];
            }
        }

        public string AssistDeckErrorMessageCannotRemoveAssist
        {
            get
            {
                return this._terms["AssistDeckErrorMessageCannotRemoveAssist"];
            }
        }

        public string AssistDeckErrorMessageCannotAssistOtherMainCard
        {
            get
            {
                return this._terms["AssistDeckErrorMessageCannotAssistOtherMainCard"];
            }
        }

        public string AssistDeckErrorMessageMaterialCard
        {
            get
            {
                return this._terms["AssistDeckErrorMessageMaterialCard"];
            }
        }

        public string AssistDeckErrorMessageInSetVillageCard
        {
            get
            {
                return this._terms["AssistDeckErrorMessageInSetVillageCard"];
            }
        }

        /// <summary>
        /// The longest key in this group. It must match the property name character for character.
        /// </summary>
        public string AssistDeckErrorMessageInSetVillageCardSkillUnionMaterial
        {
            get
            {
                return this._terms["AssistDeckErrorMessageInSetVillageCardSkillUnionMaterial"];
            }
        }

        /// <summary>
        /// The key keeps the spelling Hightest, the same as the property.
        /// </summary>
        public string AssistDeckErrorMessageHightestRarity
        {
            get
            {
                return this._terms["AssistDeckErrorMessageHightestRarity"];
            }
        }

        public string AssistDeckErrorMessageCardWithAssist
        {
            get
            {
                return this._terms["AssistDeckErrorMessageCardWithAssist"];
            }
        }

        /// <summary>
        /// The duel, chain duel, war and strife registration errors are four separate keys.
        /// </summary>
        public string AssistDeckErrorMessageCardRegisteredDuel
        {
            get
            {
                return this._terms["AssistDeckErrorMessageCardRegisteredDuel"];
            }
        }

        public string AssistDeckErrorMessageCardRegisteredChainDuel
        {
            get
            {
                return this._terms["AssistDeckErrorMessageCardRegisteredChainDuel"];
            }
        }

        public string AssistDeckErrorMessageCardRegisteredWar
        {
            get
            {
                return this._terms["AssistDeckErrorMessageCardRegisteredWar"];
            }
        }

        public string AssistDeckErrorMessageCardRegisteredStrife
        {
            get
            {
                return this._terms["AssistDeckErrorMessageCardRegisteredStrife"];
            }
        }

        /// <summary>
        /// The assisting-other-card error and the in-unit error are independent entries.
        /// </summary>
        public string AssistDeckErrorMessageCardAssistingOtherCardToMainCard
        {
            get
            {
                return this._terms["AssistDeckErrorMessageCardAssistingOtherCardToMainCard"];
            }
        }

        public string AssistDeckErrorMessageCardInUnit
        {
            get
            {
                return this._terms["AssistDeckErrorMessageCardInUnit"];
            }
        }

        /// <summary>
        /// The only Warning, rather than ErrorMessage, entry in the assist deck set.
        /// </summary>
        public string AssistDeckWarningMessageCardAssistingOtherCardToAssistCard
        {
            get
            {
                return this._terms["AssistDeckWarningMessageCardAssistingOtherCardToAssistCard"];
            }
        }
        
        /// <summary>
        /// Uses the Deck prefix instead of AssistDeck, but is looked up the same way.
        /// </summary>
        public string DeckErrorMessageAssistCard
        {
            get
            {
                return this._terms["DeckErrorMessageAssistCard"];
            }
        }

        /// <summary>
        /// Start of the remove-assist strings: a confirmation and three error texts for
        /// dispatching, waiting-reinforce and returning states.
        /// </summary>
        public string RemoveAssistConfirmationMessage
        {
            get
            {
                return this._terms["RemoveAssistConfirmationMessage"];
            }
        }

        public string RemoveAssistErrorMessageDispatching
        {
            get
            {
                return this._terms["RemoveAssistErrorMessageDispatching"];
            }
        }

        public string RemoveAssistErrorMessageWaitReinforce
        {
            get
            {
                return this._terms["RemoveAssistErrorMessageWaitReinforce"];
            }
        }

        public string RemoveAssistErrorMessageReturning
        {
            get
            {
                return this._terms["RemoveAssistErrorMessageReturning"];
            }
        }

        /// <summary>
        /// Returned raw. No parameter values are applied by this getter.
        /// </summary>
        public string AssistParameterFormat
        {
            get
            {
                return this._terms["AssistParameterFormat"];
            }
        }

        /// <summary>
        /// The set and remove success messages read separate keys, followed by the set notice.
        /// </summary>
        public string SetAssistSuccessMessage
        {
            get
            {
                return this._terms["SetAssistSuccessMessage"];
            }
        }

        public string RemoveAssistSuccessMessage
        {
            get
            {
                return this._terms["RemoveAssistSuccessMessage"];
            }
        }

        public string SetAssistCardNoticeMessage
        {
            get
            {
                return this._terms["SetAssistCardNoticeMessage"];
            }
        }
        
        /// <summary>
        /// Take-over card and world-selection strings, then the reward settings texts.
        /// </summary>
        public string TakeOverCardsSettings
        {
            get
            {
                return this._terms["TakeOverCardsSettings"];
            }
        }
        
        public string PleaseWorldSelection
        {
            get
            {
                return this._terms["PleaseWorldSelection"];
            }
        }
        
        public string RegisteredRewardReceiveWorld
        {
            get
            {
                return this._terms["RegisteredRewardReceiveWorld"];
            }
        }
        
        /// <summary>
        /// The reward settings description, current-settings and caution texts each come from their
        /// own key.
        /// </summary>
        public string RewardSettingsDescription
        {
            get
            {
                return this._terms["RewardSettingsDescription"];
            }
        }
        
        public string CurrentRewardSettings
        {
            get
            {
                return this._terms["CurrentRewardSettings"];
            }
        }
        
        public string RewardSettingsCaution
        {
            get
            {
                return this._terms["RewardSettingsCaution"];
            }
        }
        
        /// <summary>
        /// Start of the login bonus strings: days title and value, tab text, term title and update
        /// date text.
        /// </summary>
        public string LoginBonusDaysTitle
        {
            get
            {
                return this._terms["LoginBonusDaysTitle"];
            }
        }
        
        public string LoginBonusDaysValue
        {
            get
            {
                return this._terms["LoginBonusDaysValue"];
            }
        }
        
        public string LoginBonusTabText
        {
            get
            {
                return this._terms["LoginBonusTabText"];
            }
        }
        
        public string LoginBonusTermTitle
        {
            get
            {
                return this._terms["LoginBonusTermTitle"];
            }
        }
        
        public string LoginBonusUpdateDateText
        {
            get
            {
                return this._terms["LoginBonusUpdateDateText"];
            }
        }
        
        /// <summary>
        /// Dialog title, then four numbered dialog texts.
        /// </summary>
        public string LoginBonusDialogTitle
        {
            get
            {
                return this._terms["LoginBonusDialogTitle"];
            }
        }
        
        /// <summary>
        /// Text10, Text20, Text30 and Text40 differ only in the numeric suffix of their keys. Which
        /// one to show is decided by the code that reads them, not here.
        /// </summary>
        public string LoginBonusDialogText10
        {
            get
            {
                return this._terms["LoginBonusDialogText10"];
            }
        }
        
        public string LoginBonusDialogText20
        {
            get
            {
                return this._terms["LoginBonusDialogText20"];
            }
        }
        
        public string LoginBonusDialogText30
        {
            get
            {
                return this._terms["LoginBonusDialogText30"];
            }
        }
        
        public string LoginBonusDialogText40
        {
            get
            {
                return this._terms["LoginBonusDialogText40"];
            }
        }
        
        /// <summary>
        /// Other-item, present-box and report-title texts close the login bonus group.
        /// </summary>
        public string LoginBonusDialogOtherItem
        {
            get
            {
                return this._terms["LoginBonusDialogOtherItem"];
            }
        }
        
        public string LoginBonusToPresentBox
        {
            get
            {
                return this._terms["LoginBonusToPresentBox"];
            }
        }
        
        public string LoginBonusReportTitle
        {
            get
            {
                return this._terms["LoginBonusReportTitle"];
            }
        }
        
        /// <summary>
        /// Start of the village card strings: skill detail, card detail title and the union label.
        /// </summary>
        public string VillageSkillDetail
        {
            get
            {
                return this._terms["VillageSkillDetail"];
            }
        }
        
        public string VillageCardDetailTitle
        {
            get
            {
                return this._terms["VillageCardDetailTitle"];
            }
        }

        public string ToUnion
        {
            get
            {
                return this._terms["ToUnion"];
            }
        }

        /// <summary>
        /// The five status labels (active, idle, cool time, reuse, end) are separate keys. Mapping
        /// a card state to one of them happens outside this class.
        /// </summary>
        public string VillageCardStatusActive
        {
            get
            {
                return this._terms["VillageCardStatusActive"];
            }
        }

        public string VillageCardStatusIdle
        {
            get
            {
                return this._terms["VillageCardStatusIdle"];
            }
        }

        public string VillageCardStatusCoolTime
        {
            get
            {
                return this._terms["VillageCardStatusCoolTime"];
            }
        }

        public string VillageCardStatusReuse
        {
            get
            {
                return this._terms["VillageCardStatusReuse"];
            }
        }

        public string VillageCardStatusEnd
        {
            get
            {
                return this._terms["VillageCardStatusEnd"];
            }
        }

        /// <summary>
        /// Sell error and the change and set warnings, one key each.
        /// </summary>
        public string SellVillageCardErrorMessage
        {
            get
            {
                return this._terms["SellVillageCardErrorMessage"];
            }
        }

        public string VillageCardChangeWarning
        {
            get
            {
                return this._terms["VillageCardChangeWarning"];
            }
        }

        public string VillageCardDeckViewChangeWarning
        {
            get
            {
                return this._terms["VillageCardDeckViewChangeWarning"];
            }
        }
        
        public string VillageCardSetWarning
        {
            get
            {
                return this._terms["VillageCardSetWarning"];
            }
        }
        
        /// <summary>
        /// The two set-condition messages are read separately by their numbered keys.
        /// </summary>
        public string VillageSetConditionMessage1
        {
            get
            {
                return this._terms["VillageSetConditionMessage1"];
            }
        }
        
        public string VillageSetConditionMessage2
        {
            get
            {
                return this._terms["VillageSetConditionMessage2"];
            }
        }
    }
}
