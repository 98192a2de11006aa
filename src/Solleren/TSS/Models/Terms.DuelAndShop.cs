/*
 * Supplies the display strings for dungeons, towers, duels, formations, the CP shop, facility
 * building, troop dispatch, key quests, tutorials and new-player registration, each read from the
 * `_terms` lookup held by the rest of the partial `Terms` class. Every property here indexes
 * `_terms` with a literal key on each read and returns the result as stored. Nothing is cached,
 * combined or formatted in this part. Each property's key string is spelled exactly like the
 * property's own name, so the two must be kept in step by hand. `GetDuelOrder` is the only member
 * that builds its key at run time.
 */
namespace Solleren.TSS.Models
{
	public partial class Terms
	{
		/// <summary>
		/// Each getter does a fresh `_terms` lookup on every read, so reading a property twice
		/// returns whatever the table holds at each moment. The key is a literal copy of the
		/// property name: renaming the property leaves the lookup unchanged, but editing the quoted
		/// string sends the read to a different entry.
		/// </summary>
		public string DungeonReduceTime { get { return _terms["DungeonReduceTime"]; } }
		public string HuntInfo { get { return _terms["HuntInfo"]; } }
		public string AreaInfo { get { return _terms["AreaInfo"]; } }
		/// <summary>
		/// These four keys are numbered 0 to 3, unlike the 1-based `DuelOrder` and `DuelRank` keys
		/// further down. No helper here builds them from a number, so a caller picking one by index
		/// maps 0 to `SkillDungeonConfirm0` through 3 to `SkillDungeonConfirm3` itself.
		/// </summary>
		public string SkillDungeonConfirm0 { get { return _terms["SkillDungeonConfirm0"]; } }
		public string SkillDungeonConfirm1 { get { return _terms["SkillDungeonConfirm1"]; } }
		public string SkillDungeonConfirm2 { get { return _terms["SkillDungeonConfirm2"]; } }
		public string SkillDungeonConfirm3 { get { return _terms["SkillDungeonConfirm3"]; } }
		public string MainSkillExp { get { return _terms["MainSkillExp"]; } }
		/// <summary>
		/// Tower strings run from here through `TowerUnitSkillBlackListMessage`. The ticket name
		/// and the recovered and not-recovered dialogs below are three separate keys, so each can
		/// be reworded in the table without touching the others.
		/// </summary>
		public string TowerKeyRecoveryTicketName { get { return _terms["TowerKeyRecoveryTicketName"]; } }
		public string TowerKeyRecoveredDialogMessage { get { return _terms["TowerKeyRecoveredDialogMessage"]; } }
		public string TowerKeyNotRecoveryDlalogMessage { get { return _terms["TowerKeyNotRecoveryDlalogMessage"]; } }
		public string TowerEnemyUnitDialogMessage { get { return _terms["TowerEnemyUnitDialogMessage"]; } }
		public string TowerBattleConfirmationDialogMessage { get { return _terms["TowerBattleConfirmationDialogMessage"]; } }
		public string TowerTutorial { get { return _terms["TowerTutorial"]; } }
		/// <summary>
		/// `RecoveryTowerKeyConfirmation` and `TowerKeyRecoverAt` are distinct entries from the
		/// dialog messages above, so the confirmation prompt, the recovery time label and the
		/// result dialogs each need their own table entry.
		/// </summary>
		public string RecoveryTowerKeyConfirmation { get { return _terms["RecoveryTowerKeyConfirmation"]; } }
		public string TowerInTutorialMessage { get { return _terms["TowerInTutorialMessage"]; } }
		public string TowerBattleHistory { get { return _terms["TowerBattleHistory"]; } }
		public string TowerEnemyListTitle { get { return _terms["TowerEnemyListTitle"]; } }
		public string TowerRewardListTitle { get { return _terms["TowerRewardListTitle"]; } }
		public string TowerChallenge { get { return _terms["TowerChallenge"]; } }
		/// <summary>
		/// Like every getter here, these return the stored text unchanged. Any time, count or name
		/// a screen shows alongside the text is combined by the caller, not by this class.
		/// </summary>
		public string TowerKeyRecoverAt { get { return _terms["TowerKeyRecoverAt"]; } }
		public string TowerKeyOverLimit { get { return _terms["TowerKeyOverLimit"]; } }
		public string TowerRewardObtained { get { return _terms["TowerRewardObtained"]; } }
		public string TowerUnitIsNull { get { return _terms["TowerUnitIsNull"]; } }
		public string TowerBattleStart { get { return _terms["TowerBattleStart"]; } }
		public string TowerTroopDialogMessage { get { return _terms["TowerTroopDialogMessage"]; } }
		public string TowerUnitSetTroopNum { get { return _terms["TowerUnitSetTroopNum"]; } }
		/// <summary>
		/// `TowerUnitSkillBlackList` and `TowerUnitSkillBlackListMessage` read two separate keys,
		/// so a label and its message can differ in the table without any code change.
		/// </summary>
		public string TowerUnitSkillBlackList { get { return _terms["TowerUnitSkillBlackList"]; } }
		public string TowerUnitSkillBlackListMessage { get { return _terms["TowerUnitSkillBlackListMessage"]; } }
		/// <summary>
		/// Duel-screen strings begin here. `InDuelEntry` and `NonDuelEntry` are separate entries,
		/// so the caller chooses between them from its own entry state. Nothing in this class knows
		/// whether a player is entered.
		/// </summary>
		public string InDuelEntry { get { return _terms["InDuelEntry"]; } }
		public string NonDuelEntry { get { return _terms["NonDuelEntry"]; } }
		public string NextDuel { get { return _terms["NextDuel"]; } }
		public string DuelRankPoint { get { return _terms["DuelRankPoint"]; } }
		public string DuelPointChangeResult { get { return _terms["DuelPointChangeResult"]; } }
		public string DuelResult { get { return _terms["DuelResult"]; } }
		/// <summary>
		/// The `Format` suffix carries no behaviour in this class. The string comes back exactly as
		/// stored, and any substitution of values into it is left to whoever reads the property.
		/// </summary>
		public string TotalWinLoseFormat { get { return _terms["TotalWinLoseFormat"]; } }
		public string WinLoseFormat { get { return _terms["WinLoseFormat"]; } }
		public string DuelWiningRate { get { return _terms["DuelWiningRate"]; } }
		public string DuelRanking { get { return _terms["DuelRanking"]; } }
		public string DuelRankOrder { get { return _terms["DuelRankOrder"]; } }
		public string DuelPlayTable { get { return _terms["DuelPlayTable"]; } }
		public string DuelDeckEdit { get { return _terms["DuelDeckEdit"]; } }
		public string DuelDeckEntry { get { return _terms["DuelDeckEntry"]; } }
		public string DuelHistory { get { return _terms["DuelHistory"]; } }
		public string DuelHelp { get { return _terms["DuelHelp"]; } }
		public string DuelMaxRankReward { get { return _terms["DuelMaxRankReward"]; } }
		/// <summary>
		/// `TapTheScreenToSkip` and `TapTheScreenToSeeNext` are two keys, so skip and advance
		/// prompts are worded separately even when shown on the same screen.
		/// </summary>
		public string TapTheScreenToSkip { get { return _terms["TapTheScreenToSkip"]; } }
		public string TapTheScreenToSeeNext { get { return _terms["TapTheScreenToSeeNext"]; } }
		public string DuelDetailLog { get { return _terms["DuelDetailLog"]; } }
		public string ReceivePresent { get { return _terms["ReceivePresent"]; } }
		public string DuelRankUpRewards { get { return _terms["DuelRankUpRewards"]; } }
		public string DuelRankUpRewardsMessage { get { return _terms["DuelRankUpRewardsMessage"]; } }
		public string DuelCancelButton { get { return _terms["DuelCancelButton"]; } }
		public string DuelEntryButton { get { return _terms["DuelEntryButton"]; } }
		/// <summary>
		/// `Duel`, `LeagueDuel` and `ChainDuel` are three independent keys for three duel modes.
		/// Later groups repeat this split, with plain, `LeagueDuel`- and `ChainDuel`-prefixed keys
		/// kept apart.
		/// </summary>
		public string Duel { get { return _terms["Duel"]; } }
		public string LeagueDuel { get { return _terms["LeagueDuel"]; } }
		public string ChainDuel { get { return _terms["ChainDuel"]; } }
		public string LeagueDuelOrderChange { get { return _terms["LeagueDuelOrderChange"]; } }
		public string LeagueDuelOrderCheck { get { return _terms["LeagueDuelOrderCheck"]; } }
		public string ChainDuelConfirmOrder { get { return _terms["ChainDuelConfirmOrder"]; } }
		public string LeaguePeriod { get { return _terms["LeaguePeriod"]; } }
		public string LeagueDuelDontEntered { get { return _terms["LeagueDuelDontEntered"]; } }
		public string LeagueDuelRewardList { get { return _terms["LeagueDuelRewardList"]; } }
		public string RemainingDuelCount { get { return _terms["RemainingDuelCount"]; } }
		public string TeamRank { get { return _terms["TeamRank"]; } }
		public string EntryDuelDeck { get { return _terms["EntryDuelDeck"]; } }
		public string FinalResult { get { return _terms["FinalResult"]; } }
		public string LeagueDuelReward { get { return _terms["LeagueDuelReward"]; } }
		/// <summary>
		/// `DuelRoundFormat` is also returned raw, like the other `Format` entries. A round number
		/// has to be put in by the caller after the lookup.
		/// </summary>
		public string DuelRoundFormat { get { return _terms["DuelRoundFormat"]; } }
		public string DuelReturnWarningDialogMessage { get { return _terms["DuelReturnWarningDialogMessage"]; } }
		public string DuelCancelDialogMessage { get { return _terms["DuelCancelDialogMessage"]; } }
		public string DuelCancelDialogCompleteMessage { get { return _terms["DuelCancelDialogCompleteMessage"]; } }
		public string DuelNotDissolveMessage { get { return _terms["DuelNotDissolveMessage"]; } }
		public string DuelEntryDialogMessage { get { return _terms["DuelEntryDialogMessage"]; } }
		public string DuelEntryChangeCardDialogMessage { get { return _terms["DuelEntryChangeCardDialogMessage"]; } }
		/// <summary>
		/// From here the card errors come in plain and `ChainDuel`-prefixed pairs (`CardNotFull`,
		/// `SellCardError`, `UnionCardError`). Each pair is two keys, so changing one mode's
		/// wording leaves the other mode's message untouched, and each screen reads only its own
		/// key.
		/// </summary>
		public string DuelCardCostOverMessage { get { return _terms["DuelCardCostOverMessage"]; } }
		public string DuelCardUnsetErrorMessage { get { return _terms["DuelCardUnsetErrorMessage"]; } }
		public string DuelCardNotFullMessage { get { return _terms["DuelCardNotFullMessage"]; } }
		public string ChainDuelCardNotFullMessage { get { return _terms["ChainDuelCardNotFullMessage"]; } }
		public string DuelSellCardErrorMessage { get { return _terms["DuelSellCardErrorMessage"]; } }
		public string ChainDuelSellCardErrorMessage { get { return _terms["ChainDuelSellCardErrorMessage"]; } }
		public string DuelUnionCardErrorMessage { get { return _terms["DuelUnionCardErrorMessage"]; } }
		public string ChainDuelUnionCardErrorMessage { get { return _terms["ChainDuelUnionCardErrorMessage"]; } }
		/// <summary>
		/// `HasIncompleteChainDuelDeck` and `CantHaveEmptyChainDuelDeck` are separate entries. An
		/// incomplete deck and an empty deck therefore map to different texts, and the caller
		/// decides which case applies.
		/// </summary>
		public string DuelConfirmCloseAllReport { get { return _terms["DuelConfirmCloseAllReport"]; } }
		public string HasIncompleteChainDuelDeck { get { return _terms["HasIncompleteChainDuelDeck"]; } }
		public string CantHaveEmptyChainDuelDeck { get { return _terms["CantHaveEmptyChainDuelDeck"]; } }
		/// <summary>
		/// Thirty-three rank names follow, `DuelRank001` through `DuelRank033`, each keyed with a
		/// three-digit zero-padded number. A rank n maps to its key through `n.ToString("D3")`: 7
		/// gives "DuelRank007" and 12 gives "DuelRank012". A plain `n.ToString()` would give
		/// "DuelRank7", which none of these getters reads.
		/// </summary>
		public string DuelRank001 { get { return _terms["DuelRank001"]; } }
		public string DuelRank002 { get { return _terms["DuelRank002"]; } }
		public string DuelRank003 { get { return _terms["DuelRank003"]; } }
		public string DuelRank004 { get { return _terms["DuelRank004"]; } }
		public string DuelRank005 { get { return _terms["DuelRank005"]; } }
		public string DuelRank006 { get { return _terms["DuelRank006"]; } }
		public string DuelRank007 { get { return _terms["DuelRank007"]; } }
		public string DuelRank008 { get { return _terms["DuelRank008"]; } }
		public string DuelRank009 { get { return _terms["DuelRank009"]; } }
		public string DuelRank010 { get { return _terms["DuelRank010"]; } }
		public string DuelRank011 { get { return _terms["DuelRank011"]; } }
		public string DuelRank012 { get { return _terms["DuelRank012"]; } }
		public string DuelRank013 { get { return _terms["DuelRank013"]; } }
		public string DuelRank014 { get { return _terms["DuelRank014"]; } }
		public string DuelRank015 { get { return _terms["DuelRank015"]; } }
		public string DuelRank016 { get { return _terms["DuelRank016"]; } }
		public string DuelRank017 { get { return _terms["DuelRank017"]; } }
		public string DuelRank018 { get { return _terms["DuelRank018"]; } }
		public string DuelRank019 { get { return _terms["DuelRank019"]; } }
		public string DuelRank020 { get { return _terms["DuelRank020"]; } }
		public string DuelRank021 { get { return _terms["DuelRank021"]; } }
		public string DuelRank022 { get { return _terms["DuelRank022"]; } }
		public string DuelRank023 { get { return _terms["DuelRank023"]; } }
		public string DuelRank024 { get { return _terms["DuelRank024"]; } }
		public string DuelRank025 { get { return _terms["DuelRank025"]; } }
		public string DuelRank026 { get { return _terms["DuelRank026"]; } }
		public string DuelRank027 { get { return _terms["DuelRank027"]; } }
		public string DuelRank028 { get { return _terms["DuelRank028"]; } }
		public string DuelRank029 { get { return _terms["DuelRank029"]; } }
		public string DuelRank030 { get { return _terms["DuelRank030"]; } }
		public string DuelRank031 { get { return _terms["DuelRank031"]; } }
		public string DuelRank032 { get { return _terms["DuelRank032"]; } }
		public string DuelRank033 { get { return _terms["DuelRank033"]; } }
		/// <summary>
		/// `LeagueDuelOpponentDeck` and `LeagueDuelOrderChangeNavigation` sit between the rank and
		/// order groups but follow the same one-key-per-property rule.
		/// </summary>
		public string LeagueDuelOpponentDeck { get { return _terms["LeagueDuelOpponentDeck"]; } }
		public string LeagueDuelOrderChangeNavigation { get { return _terms["LeagueDuelOrderChangeNavigation"]; } }
		/// <summary>
		/// The five order labels can also be reached through `GetDuelOrder`. Both paths read the
		/// same keys, so `DuelOrder3` and `GetDuelOrder(3)` return the same entry, and a change to
		/// one key in the table shows up through both.
		/// </summary>
		public string DuelOrder1 { get { return _terms["DuelOrder1"]; } }
		public string DuelOrder2 { get { return _terms["DuelOrder2"]; } }
		public string DuelOrder3 { get { return _terms["DuelOrder3"]; } }
		public string DuelOrder4 { get { return _terms["DuelOrder4"]; } }
		public string DuelOrder5 { get { return _terms["DuelOrder5"]; } }
		/// <summary>
		/// Builds the key by appending the number's decimal text to "DuelOrder": 1 gives
		/// "DuelOrder1" and 5 gives "DuelOrder5", matching the properties above. No range check is
		/// made, so 0 or 6 yield "DuelOrder0" or "DuelOrder6", keys no property here reads. The
		/// outcome for those depends on what `_terms` holds. Parameterless `int.ToString()` follows
		/// the current culture, which changes only the sign text of negative numbers.
		/// </summary>
		public string GetDuelOrder(int orderNum) { return _terms["DuelOrder" + orderNum.ToString()]; }
		/// <summary>
		/// The leader and non-leader navigation messages are two keys. The caller picks one from
		/// the player's role, since this class has no notion of leadership.
		/// </summary>
		public string LeagueDuelChangeOrderConfirmMessage { get { return _terms["LeagueDuelChangeOrderConfirmMessage"]; } }
		public string LeagueDuelChangeOrderAfterLeagueMessage { get { return _terms["LeagueDuelChangeOrderAfterLeagueMessage"]; } }
		public string LeagueDuelChangeOrderNavigationMessageForLeader { get { return _terms["LeagueDuelChangeOrderNavigationMessageForLeader"]; } }
		public string LeagueDuelChangeOrderNavigationMessageForNonLeader { get { return _terms["LeagueDuelChangeOrderNavigationMessageForNonLeader"]; } }
		/// <summary>
		/// Formation strings start here. The effect detail, description dialog, confirm-invoke and
		/// on-effect texts are four separate entries, each fetched only when its property is read.
		/// </summary>
		public string FormationEffectDetail { get { return _terms["FormationEffectDetail"]; } }
		public string FormationEffectDescriptionDialog { get { return _terms["FormationEffectDescriptionDialog"]; } }
		public string FormationConfirmInvokeText { get { return _terms["FormationConfirmInvokeText"]; } }
		public string FormationOnEffectText { get { return _terms["FormationOnEffectText"]; } }
		public string Formation { get { return _terms["Formation"]; } }
		public string FormationSelect { get { return _terms["FormationSelect"]; } }
		public string FormationEffect { get { return _terms["FormationEffect"]; } }
		/// <summary>
		/// The three guard positions are separate keys, so a caller mapping a position value to a
		/// label picks among `AdvancedGuard`, `MiddleGuard` and `RearGuard` itself. No indexed
		/// helper exists for them as there is for duel order.
		/// </summary>
		public string AdvancedGuard { get { return _terms["AdvancedGuard"]; } }
		public string MiddleGuard { get { return _terms["MiddleGuard"]; } }
		public string RearGuard { get { return _terms["RearGuard"]; } }
		/// <summary>
		/// `PercentUp`, `PercentDown` and `Unchange` cover three outcomes of a change. The caller
		/// decides which one applies from its own comparison, and any percentage figure is added
		/// outside this class.
		/// </summary>
		public string PercentUp { get { return _terms["PercentUp"]; } }
		public string PercentDown { get { return _terms["PercentDown"]; } }
		public string Unchange { get { return _terms["Unchange"]; } }
		/// <summary>
		/// Win and lose each have a plain and a `Colored` key, four entries in all. The coloured
		/// variants are whole separate strings, not derived from the plain ones, so rewording one
		/// does not carry over to its partner.
		/// </summary>
		public string LeagueDuelMatchWin { get { return _terms["LeagueDuelMatchWin"]; } }
		public string LeagueDuelMatchLose { get { return _terms["LeagueDuelMatchLose"]; } }
		public string LeagueDuelMatchWinColored { get { return _terms["LeagueDuelMatchWinColored"]; } }
		public string LeagueDuelMatchLoseColored { get { return _terms["LeagueDuelMatchLoseColored"]; } }
		public string VS { get { return _terms["VS"]; } }
		/// <summary>
		/// `UnregisterForciblyWarningMessage` and `AnIncompleteDeckWarningMessage` are standalone
		/// warnings read like the rest: one fixed key each, no fallback between them.
		/// </summary>
		public string UnregisterForciblyWarningMessage { get { return _terms["UnregisterForciblyWarningMessage"]; } }
		public string AnIncompleteDeckWarningMessage { get { return _terms["AnIncompleteDeckWarningMessage"]; } }
		/// <summary>
		/// Chain-duel strings run from here through `ChainDuelChangeOrderAfterPeriodMessage`.
		/// `ChainDuelDeckLabel` and `ChainDuelDeckLabelWithName` are two keys, so a caller that has
		/// a deck name chooses the second and fills the name in itself.
		/// </summary>
		public string GoChainDuelDeck { get { return _terms["GoChainDuelDeck"]; } }
		public string FinishedNextChainDuel { get { return _terms["FinishedNextChainDuel"]; } }
		public string ChainDuelDeckLabel { get { return _terms["ChainDuelDeckLabel"]; } }
		public string ChainDuelDeckLabelWithName { get { return _terms["ChainDuelDeckLabelWithName"]; } }
		public string ChainDuelDeckButtonLabel { get { return _terms["ChainDuelDeckButtonLabel"]; } }
		public string ChainDuelOrderChange { get { return _terms["ChainDuelOrderChange"]; } }
		public string ChainDuelRate { get { return _terms["ChainDuelRate"]; } }
		public string ChainDuelRateLabel { get { return _terms["ChainDuelRateLabel"]; } }
		public string ChainDuelRewardList { get { return _terms["ChainDuelRewardList"]; } }
		public string ChainDuelOrderChangeLabel { get { return _terms["ChainDuelOrderChangeLabel"]; } }
		/// <summary>
		/// The order-change messages, labels and buttons are each their own key. A screen showing
		/// several of them does one lookup per property it reads.
		/// </summary>
		public string ChainDuelOrderChangeMessage { get { return _terms["ChainDuelOrderChangeMessage"]; } }
		public string ChainDuelOrderChangeMatchingMessage { get { return _terms["ChainDuelOrderChangeMatchingMessage"]; } }
		public string ChainDuelOrderChangeMatchingLabel { get { return _terms["ChainDuelOrderChangeMatchingLabel"]; } }
		public string ChainDuelUnitCombatPowerLabel { get { return _terms["ChainDuelUnitCombatPowerLabel"]; } }
		public string ChainDuelOrderChangeOpponentName { get { return _terms["ChainDuelOrderChangeOpponentName"]; } }
		public string ChainDuelOrderChangeConfirmationMessage { get { return _terms["ChainDuelOrderChangeConfirmationMessage"]; } }
		public string ChainDuelOrderChangeDestructionMessage { get { return _terms["ChainDuelOrderChangeDestructionMessage"]; } }
		public string ChainDuelOrderChangeDeckButton { get { return _terms["ChainDuelOrderChangeDeckButton"]; } }
		public string ChainDuelUnitChangeButton { get { return _terms["ChainDuelUnitChangeButton"]; } }
		public string ChainDuelNoEntryMessage { get { return _terms["ChainDuelNoEntryMessage"]; } }
		public string ChainDuelOrderChangeErrorMessage { get { return _terms["ChainDuelOrderChangeErrorMessage"]; } }
		public string ChainDuelChangeOrderAfterPeriodMessage { get { return _terms["ChainDuelChangeOrderAfterPeriodMessage"]; } }
		/// <summary>
		/// `KP`, `SP` and `CP` are short keys, looked up like any other, so the displayed unit
		/// names come entirely from the table.
		/// </summary>
		public string KP { get { return _terms["KP"]; } }
		public string SP { get { return _terms["SP"]; } }
		public string CP { get { return _terms["CP"]; } }
		/// <summary>
		/// Shop and CP purchase strings begin here. Sold-out, lack-of-CP and already-charged cases
		/// are separate entries, and the caller chooses among them from the purchase state.
		/// </summary>
		public string Buy { get { return _terms["Buy"]; } }
		public string Transfer { get { return _terms["Transfer"]; } }
		public string PurchaseCP { get { return _terms["PurchaseCP"]; } }
		public string SoldOutChargeItem { get { return _terms["SoldOutChargeItem"]; } }
		public string LackOfCP { get { return _terms["LackOfCP"]; } }
		/// <summary>
		/// The all-execution confirmation has a plain and a `Ticket` variant under two keys. Which
		/// one to show depends on the caller's payment path, not on anything here.
		/// </summary>
		public string FacilityQueueAllExecutionConfirmation { get { return _terms["FacilityQueueAllExecutionConfirmation"]; } }
		public string FacilityQueueAllExecutionConfirmationTicket { get { return _terms["FacilityQueueAllExecutionConfirmationTicket"]; } }
		public string WaitReloadFacilityQueue { get { return _terms["WaitReloadFacilityQueue"]; } }
		/// <summary>
		/// Cancelling a build has one message for CP and one for items. Both are fixed texts, and
		/// the caller picks by what was spent.
		/// </summary>
		public string CancelBuildNotComeBackCP { get { return _terms["CancelBuildNotComeBackCP"]; } }
		public string CancelBuildNotComeBackItem { get { return _terms["CancelBuildNotComeBackItem"]; } }
		public string AlreadyChargeCP { get { return _terms["AlreadyChargeCP"]; } }
		/// <summary>
		/// Reinforcement strings: one possible state and three impossible ones (vacant, alliance,
		/// limit), plus dispatching and waiting, each a distinct key the caller selects by its own
		/// checks.
		/// </summary>
		public string Reinforce { get { return _terms["Reinforce"]; } }
		public string ReinforcePossible { get { return _terms["ReinforcePossible"]; } }
		public string ReinforceImpossibleVacant { get { return _terms["ReinforceImpossibleVacant"]; } }
		public string ReinforceImpossibleAlliance { get { return _terms["ReinforceImpossibleAlliance"]; } }
		public string ReinforceImpossibleLimit { get { return _terms["ReinforceImpossibleLimit"]; } }
		public string ReinforceTroopsIsDispatching { get { return _terms["ReinforceTroopsIsDispatching"]; } }
		public string ReinforceTroopsWaiting { get { return _terms["ReinforceTroopsWaiting"]; } }
		public string Not_Exist_ResourceInfo { get { return _terms["Not_Exist_ResourceInfo"]; } }
		/// <summary>
		/// The purchase notice, warning and no-refund texts are independent entries, so a purchase
		/// screen showing all three reads three keys.
		/// </summary>
		public string SelectCPMessage { get { return _terms["SelectCPMessage"]; } }
		public string CPPurchaseMessage { get { return _terms["CPPurchaseMessage"]; } }
		public string SollerenSmartictRegisterRequest { get { return _terms["SollerenSmartictRegisterRequest"]; } }
		public string RestartNotCompleteChargeCP { get { return _terms["RestartNotCompleteChargeCP"]; } }
		public string NonSupportModelsNotification { get { return _terms["NonSupportModelsNotification"]; } }
		public string NonSupportModelsNotificationMessage { get { return _terms["NonSupportModelsNotificationMessage"]; } }
		public string CPPurchaseNotes { get { return _terms["CPPurchaseNotes"]; } }
		public string CPWarningMessage { get { return _terms["CPWarningMessage"]; } }
		public string CPNoRefundMessage { get { return _terms["CPNoRefundMessage"]; } }
		public string ProductIdCouldNotBeRetrievedMessage { get { return _terms["ProductIdCouldNotBeRetrievedMessage"]; } }
		public string ConfirmToMoveShopMessage { get { return _terms["ConfirmToMoveShopMessage"]; } }
		public string Purchase { get { return _terms["Purchase"]; } }
		public string CannotPurchase { get { return _terms["CannotPurchase"]; } }
		public string ShopMessage { get { return _terms["ShopMessage"]; } }
		public string ShopChooseMessage { get { return _terms["ShopChooseMessage"]; } }
		public string ExtendDays { get { return _terms["ExtendDays"]; } }
		/// <summary>
		/// Refund and sale-availability messages come in CP and item forms. `NotAvaliableForSale`
		/// and `NotAvaliableForSaleInChargeCp` are two keys, each spelled exactly as written here.
		/// </summary>
		public string CannotRefundCP { get { return _terms["CannotRefundCP"]; } }
		public string CannotRefundItem { get { return _terms["CannotRefundItem"]; } }
		public string NotAvaliableForSale { get { return _terms["NotAvaliableForSale"]; } }
		public string NotAvaliableForSaleInChargeCp { get { return _terms["NotAvaliableForSaleInChargeCp"]; } }
		public string CommonBackAfterWorldEndMessage { get { return _terms["CommonBackAfterWorldEndMessage"]; } }
		public string CannotPurchaseExtendValidDays { get { return _terms["CannotPurchaseExtendValidDays"]; } }
		/// <summary>
		/// These three properties return fixed text only. The current and needed amounts for CP,
		/// items or tower keys are supplied by the caller when it builds the displayed message.
		/// </summary>
		public string CurrentCPAndNecessaryCP { get { return _terms["CurrentCPAndNecessaryCP"]; } }
		public string CurrentItemNumAndUsedItemNum { get { return _terms["CurrentItemNumAndUsedItemNum"]; } }
		public string CurrentTowerKeyNumAndUsedTowerKeyNum { get { return _terms["CurrentTowerKeyNumAndUsedTowerKeyNum"]; } }
		public string NotEnoughCPWannaBuyCP { get { return _terms["NotEnoughCPWannaBuyCP"]; } }
		public string CannotBuyMoreThanThis { get { return _terms["CannotBuyMoreThanThis"]; } }
		/// <summary>
		/// Troop production and dispatch messages, with separate keys for location, higher-rank and
		/// non-adjacent cases. The caller determines which dispatch rule failed.
		/// </summary>
		public string TroopProductionInputAmountMessage { get { return _terms["TroopProductionInputAmountMessage"]; } }
		public string TroopDispatchLocationMessage { get { return _terms["TroopDispatchLocationMessage"]; } }
		public string TroopDispatchHigherRankMessage { get { return _terms["TroopDispatchHigherRankMessage"]; } }
		public string TroopDispatchNonAdjacentMessage { get { return _terms["TroopDispatchNonAdjacentMessage"]; } }
		/// <summary>
		/// Each building step below has a `SelectPanel` key and a `WaitingQueue` key, and each
		/// building and level target has its own pair. For example, field level-up has a general
		/// pair and a separate pair for level 3, so adding a new step means adding two entries to
		/// the table.
		/// </summary>
		public string FieldEstablishingSelectPanelMessage { get { return _terms["FieldEstablishingSelectPanelMessage"]; } }
		public string FieldEstablishingWaitingQueueMessage { get { return _terms["FieldEstablishingWaitingQueueMessage"]; } }
		public string FieldLevelUpSelectPanelMessage { get { return _terms["FieldLevelUpSelectPanelMessage"]; } }
		public string FieldLevelUpWaitingQueueMessage { get { return _terms["FieldLevelUpWaitingQueueMessage"]; } }
		public string FieldLevelUpTo3SelectPanelMessage { get { return _terms["FieldLevelUpTo3SelectPanelMessage"]; } }
		public string FieldLevelUpTo3WaitingQueueMessage { get { return _terms["FieldLevelUpTo3WaitingQueueMessage"]; } }
		public string StorehouseEstablishingSelectPanelMessage { get { return _terms["StorehouseEstablishingSelectPanelMessage"]; } }
		public string StorehouseEstablishingWaitingQueueMessage { get { return _terms["StorehouseEstablishingWaitingQueueMessage"]; } }
		public string StorehouseLevelUpTo2SelectPanelMessage { get { return _terms["StorehouseLevelUpTo2SelectPanelMessage"]; } }
		public string StorehouseLevelUpTo2WaitingQueueMessage { get { return _terms["StorehouseLevelUpTo2WaitingQueueMessage"]; } }
		public string ManaTreeEstablishingSelectPanelMessage { get { return _terms["ManaTreeEstablishingSelectPanelMessage"]; } }
		public string ManaTreeEstablishingWaitingQueueMessage { get { return _terms["ManaTreeEstablishingWaitingQueueMessage"]; } }
		public string ManaTreeLevelUpTo2SelectPanelMessage { get { return _terms["ManaTreeLevelUpTo2SelectPanelMessage"]; } }
		public string ManaTreeLevelUpTo2WaitingQueueMessage { get { return _terms["ManaTreeLevelUpTo2WaitingQueueMessage"]; } }
		public string CastleLevelUpTo2SelectPanelMessage { get { return _terms["CastleLevelUpTo2SelectPanelMessage"]; } }
		public string CastleLevelUpTo2WaitingQueueMessage { get { return _terms["CastleLevelUpTo2WaitingQueueMessage"]; } }
		public string FieldEstablishingOfSecondSelectPanelMessage { get { return _terms["FieldEstablishingOfSecondSelectPanelMessage"]; } }
		public string FieldEstablishingOfSecondWaitingQueueMessage { get { return _terms["FieldEstablishingOfSecondWaitingQueueMessage"]; } }
		/// <summary>
		/// `SetupUnitMessage` stands alone between the building messages and the key quest group,
		/// read like the others by its own name as key.
		/// </summary>
		public string SetupUnitMessage { get { return _terms["SetupUnitMessage"]; } }
		/// <summary>
		/// Key quest strings. The goddess and plain achievement messages are separate keys, so the
		/// caller chooses which to show.
		/// </summary>
		public string KeyQuestGoddessAchieveMessage { get { return _terms["KeyQuestGoddessAchieveMessage"]; } }
		public string KeyQuestAchieveMessage { get { return _terms["KeyQuestAchieveMessage"]; } }
		public string KeyQuestRetrieveReward { get { return _terms["KeyQuestRetrieveReward"]; } }
		public string KeyQuestForMoreInfo { get { return _terms["KeyQuestForMoreInfo"]; } }
		public string KeyQuestNavigButton { get { return _terms["KeyQuestNavigButton"]; } }
		public string KeyQuestRequirements { get { return _terms["KeyQuestRequirements"]; } }
		public string KeyQuestAchievement { get { return _terms["KeyQuestAchievement"]; } }
		/// <summary>
		/// Tutorial balloon texts for duel and dungeon steps, one key per step. A tutorial screen
		/// reads only the balloon for the step it is on.
		/// </summary>
		public string TutorialDuelDeckEditBalloonMessage { get { return _terms["TutorialDuelDeckEditBalloonMessage"]; } }
		public string TutorialDuelEntryReadyBalloonMessage { get { return _terms["TutorialDuelEntryReadyBalloonMessage"]; } }
		public string TutorialDuelEntryBalloonMessage { get { return _terms["TutorialDuelEntryBalloonMessage"]; } }
		public string TutorialDungeonHuntingBalloonMessage { get { return _terms["TutorialDungeonHuntingBalloonMessage"]; } }
		public string TutorialDungeonEntrySearchBalloonMessage { get { return _terms["TutorialDungeonEntrySearchBalloonMessage"]; } }
		public string TutorialDungeonEntryTimeSelectBalloonMessage { get { return _terms["TutorialDungeonEntryTimeSelectBalloonMessage"]; } }
		public string TutorialDungeonEntryUnitDispatchBalloonMessage { get { return _terms["TutorialDungeonEntryUnitDispatchBalloonMessage"]; } }
		public string TutorialDungeonEntryUnitEditBalloonMessage { get { return _terms["TutorialDungeonEntryUnitEditBalloonMessage"]; } }
		/// <summary>
		/// Registration and starting-location strings begin here. Plain location selection and
		/// legion selection have separate notice keys, `LocationSelectNoticeMessage` and
		/// `LocationSelectNoticeMessageForLegion`.
		/// </summary>
		public string DialogRegisterNewGameIntro { get { return _terms["DialogRegisterNewGameIntro"]; } }
		public string SelectAnother { get { return _terms["SelectAnother"]; } }
		public string PleaseSelectYourStartingLocation { get { return _terms["PleaseSelectYourStartingLocation"]; } }
		public string LocationSelectNoticeMessage { get { return _terms["LocationSelectNoticeMessage"]; } }
		public string LocationSelectNoticeMessageForLegion { get { return _terms["LocationSelectNoticeMessageForLegion"]; } }
		public string PleaseSelectYourStartingLegion { get { return _terms["PleaseSelectYourStartingLegion"]; } }
		public string SelectedLegion { get { return _terms["SelectedLegion"]; } }
		public string LegionCastleLocationMessage { get { return _terms["LegionCastleLocationMessage"]; } }
		public string ConfirmStartingLocation { get { return _terms["ConfirmStartingLocation"]; } }
		/// <summary>
		/// Transfer-code prompt, notice and confirmation are three keys, fetched in whatever order
		/// the transfer screens read them.
		/// </summary>
		public string PleaseInputTransferCode { get { return _terms["PleaseInputTransferCode"]; } }
		public string TransferNoticeMessage { get { return _terms["TransferNoticeMessage"]; } }
		public string ConfirmTransferMessage { get { return _terms["ConfirmTransferMessage"]; } }
		public string UnselectableForFullMessage { get { return _terms["UnselectableForFullMessage"]; } }
		public string FullMember { get { return _terms["FullMember"]; } }
		/// <summary>
		/// Legion confirmation has a plain and a `Random` key. The caller picks the second when the
		/// selection was random, since the text itself is not built here.
		/// </summary>
		public string ConfirmLegionSelectionMessage { get { return _terms["ConfirmLegionSelectionMessage"]; } }
		public string ConfirmLegionSelectionMessageRandom { get { return _terms["ConfirmLegionSelectionMessageRandom"]; } }
		public string ConfirmBackToWorldSelectionMessage { get { return _terms["ConfirmBackToWorldSelectionMessage"]; } }
		/// <summary>
		/// The last entry follows the same rule as all the others: the property name doubles as the
		/// `_terms` key, with one lookup per read.
		/// </summary>
		public string UserRegisterConfirmationMessage { get { return _terms["UserRegisterConfirmationMessage"]; } }
	}
}
