/*
 * Turns fixed string keys into named, read-only string properties on the partial Terms class.
 * Every getter indexes the _terms member with one literal key and returns what that lookup yields
 * at the moment of the read. The getters keep no state of their own, so _terms is the only thing
 * they share. None of them writes anything, so they can be read in any order and as often as
 * needed. Most keys equal the property name, but a few differ: AlliancePostOwnerText reads
 * "AlliancePostOwner", and CannotCancelHuntOnTimeLimit reads "CannotCancelDispatchOnTimeLimit".
 */
namespace Solleren.TSS.Models
{
	public partial class Terms
	{
		/// <summary>
		/// The one-line getter form here is used throughout this file. The lookup runs fresh on
		/// each read and no copy is cached, so if _terms is refilled, the next read returns the new
		/// text. The key is the literal inside the brackets, not the property name. Renaming the
		/// property alone leaves the lookup unchanged, while editing the literal changes which
		/// entry is read.
		/// </summary>
		public string UseMana { get { return _terms["UseMana"]; } }
		/// <summary>
		/// The Troop and Product properties from here through MaterialCardNotProductionMessage each
		/// index their own key. Similar names such as TroopProductErrorMessage and
		/// TroopProductUnionErrorMessage read separate entries, and these getters have no fallback
		/// from one to the other.
		/// </summary>
		public string TroopProductionCancelWarningMessage { get { return _terms["TroopProductionCancelWarningMessage"]; } }
		public string ProductAmount { get { return _terms["ProductAmount"]; } }
		public string ProductionTime { get { return _terms["ProductionTime"]; } }
		public string ProductionFinishTime { get { return _terms["ProductionFinishTime"]; } }
		public string TroopProducing { get { return _terms["TroopProducing"]; } }
		public string TroopProductUnionErrorMessage { get { return _terms["TroopProductUnionErrorMessage"]; } }
		public string TroopProductSortieErrorMessage { get { return _terms["TroopProductSortieErrorMessage"]; } }
		public string TroopProductErrorMessage { get { return _terms["TroopProductErrorMessage"]; } }
		public string TroopProductUnionQueueErrorMessage { get { return _terms["TroopProductUnionQueueErrorMessage"]; } }
		public string TroopCantProduct { get { return _terms["TroopCantProduct"]; } }
		public string TroopConfirm { get { return _terms["TroopConfirm"]; } }
		public string TroopProductCancel { get { return _terms["TroopProductCancel"]; } }
		public string MaterialCardNotProductionMessage { get { return _terms["MaterialCardNotProductionMessage"]; } }
		/// <summary>
		/// Keys such as Map here and Owner, Alliance and Team further down are short generic words.
		/// The lookup uses the literal exactly, so two properties given the same key would return
		/// identical text. A property moved to a new key reads whatever _terms yields for that new
		/// key.
		/// </summary>
		public string Map { get { return _terms["Map"]; } }
		public string CenterView { get { return _terms["CenterView"]; } }
		/// <summary>
		/// TerritoryToVillage, VillageToTerritory and their two Cancel forms are four distinct
		/// keys. The word order inside the literal decides which entry comes back, so swapping the
		/// two halves of a key reads the opposite text.
		/// </summary>
		public string TerritoryToVillage { get { return _terms["TerritoryToVillage"]; } }
		public string VillageToTerritory { get { return _terms["VillageToTerritory"]; } }
		public string CancelTerritoryToVillage { get { return _terms["CancelTerritoryToVillage"]; } }
		public string CancelVillageToTerritory { get { return _terms["CancelVillageToTerritory"]; } }
		public string TerritoryToVillageConfirmation { get { return _terms["TerritoryToVillageConfirmation"]; } }
		public string LevelUpConfirmation { get { return _terms["LevelUpConfirmation"]; } }
		public string DestructionConfirmation { get { return _terms["DestructionConfirmation"]; } }
		public string ReturnFameToTerritoryOwner { get { return _terms["ReturnFameToTerritoryOwner"]; } }
		public string GotoCityButtonLabel { get { return _terms["GotoCityButtonLabel"]; } }
		public string ThisVillageControlConfirmation { get { return _terms["ThisVillageControlConfirmation"]; } }
		public string VillageToTerritoryConfirmation { get { return _terms["VillageToTerritoryConfirmation"]; } }
		/// <summary>
		/// EmptyTile and EmptyTileName look alike but index different keys, so editing the text
		/// behind one leaves the other unchanged.
		/// </summary>
		public string EmptyTile { get { return _terms["EmptyTile"]; } }
		public string TileRank { get { return _terms["TileRank"]; } }
		public string TileLevel { get { return _terms["TileLevel"]; } }
		public string IsMissingVillage { get { return _terms["IsMissingVillage"]; } }
		public string VillageLimit { get { return _terms["VillageLimit"]; } }
		public string ProductionResourceNum { get { return _terms["ProductionResourceNum"]; } }
		public string EncounterMonster { get { return _terms["EncounterMonster"]; } }
		public string EmptyTileName { get { return _terms["EmptyTileName"]; } }
		public string TerritoryName { get { return _terms["TerritoryName"]; } }
		public string VillageName { get { return _terms["VillageName"]; } }
		public string BonusDefense { get { return _terms["BonusDefense"]; } }
		public string StayingPower { get { return _terms["StayingPower"]; } }
		public string NPCFortRank { get { return _terms["NPCFortRank"]; } }
		public string MoveToInputAxisPoint { get { return _terms["MoveToInputAxisPoint"]; } }
		public string StandbyTroopsInTile { get { return _terms["StandbyTroopsInTile"]; } }
		/// <summary>
		/// The During and RemainingTime properties come in pairs. The destruction pair is the
		/// exception to the naming: DuringDestruction goes with the key
		/// VillageDestructionRemainingTime, not a DestructionRemainingTime key. No remaining time
		/// is computed here, only the label text is returned.
		/// </summary>
		public string DuringLevelUp { get { return _terms["DuringLevelUp"]; } }
		public string LevelUpRemainingTime { get { return _terms["LevelUpRemainingTime"]; } }
		public string DuringTerritoryToVillage { get { return _terms["DuringTerritoryToVillage"]; } }
		public string TerritoryToVillageRemainingTime { get { return _terms["TerritoryToVillageRemainingTime"]; } }
		public string DuringVillageToTerritory { get { return _terms["DuringVillageToTerritory"]; } }
		public string VillageToTerritoryRemainingTime { get { return _terms["VillageToTerritoryRemainingTime"]; } }
		public string DuringDestruction { get { return _terms["DuringDestruction"]; } }
		public string VillageDestructionRemainingTime { get { return _terms["VillageDestructionRemainingTime"]; } }
		/// <summary>
		/// The Bookmark properties keep their key literals letter for letter, including the single
		/// capital letters in BookmarkCreateAorDeleteP and BookmarkCreatePorDeleteA. Changing the
		/// case or order of those letters would point the getter at a different entry.
		/// </summary>
		public string InputBookmarkDialogText { get { return _terms["InputBookmarkDialogText"]; } }
		public string ChooseBookmarkType { get { return _terms["ChooseBookmarkType"]; } }
		public string BookmarkCancelWhich { get { return _terms["BookmarkCancelWhich"]; } }
		public string BookmarkCreateAorDeleteP { get { return _terms["BookmarkCreateAorDeleteP"]; } }
		public string BookmarkCreatePorDeleteA { get { return _terms["BookmarkCreatePorDeleteA"]; } }
		public string BookmarkPersonalDelete { get { return _terms["BookmarkPersonalDelete"]; } }
		public string BookmarkAllianceDelete { get { return _terms["BookmarkAllianceDelete"]; } }
		public string BookmarkTypePersonal { get { return _terms["BookmarkTypePersonal"]; } }
		public string BookmarkTypeAlliance { get { return _terms["BookmarkTypeAlliance"]; } }
		public string BookmarkItemText { get { return _terms["BookmarkItemText"]; } }
		public string BookmarkItemUserText { get { return _terms["BookmarkItemUserText"]; } }
		public string AllianceBookmarkText { get { return _terms["AllianceBookmarkText"]; } }
		/// <summary>
		/// BookmarkMaxMessage, PersonalBookmarkMaxMessage and AllianceBookmarkMaxMessage are three
		/// independent lookups. Nothing here chooses among them by context, so the caller decides
		/// which limit message fits.
		/// </summary>
		public string BookmarkMaxMessage { get { return _terms["BookmarkMaxMessage"]; } }
		public string PersonalBookmarkMaxMessage { get { return _terms["PersonalBookmarkMaxMessage"]; } }
		public string AllianceBookmarkMaxMessage { get { return _terms["AllianceBookmarkMaxMessage"]; } }
		public string BookmarkDefaultName { get { return _terms["BookmarkDefaultName"]; } }
		public string SetBookmarkSuccess { get { return _terms["SetBookmarkSuccess"]; } }
		public string DeleteBookmarkDialogText { get { return _terms["DeleteBookmarkDialogText"]; } }
		public string DeleteBookmarkSuccess { get { return _terms["DeleteBookmarkSuccess"]; } }
		/// <summary>
		/// ListOfControlRatioOne is its own key and is not derived from ListOfControlRatio. No
		/// counting or pluralising happens in these getters, so choosing between the two is up to
		/// the code that reads them.
		/// </summary>
		public string ControlRatio { get { return _terms["ControlRatio"]; } }
		public string ListOfControlRatio { get { return _terms["ListOfControlRatio"]; } }
		public string ListOfControlRatioOne { get { return _terms["ListOfControlRatioOne"]; } }
		public string ListOfControlRatioMessage { get { return _terms["ListOfControlRatioMessage"]; } }
		public string ListOfControlRatioAlert { get { return _terms["ListOfControlRatioAlert"]; } }
		public string ManageVillage { get { return _terms["ManageVillage"]; } }
		public string TileReport { get { return _terms["TileReport"]; } }
		public string WorldTileReport { get { return _terms["WorldTileReport"]; } }
		public string BattleQueueEmptyMessage { get { return _terms["BattleQueueEmptyMessage"]; } }
		public string GotoUnitManager { get { return _terms["GotoUnitManager"]; } }
		/// <summary>
		/// The queue labels from SelfQueue through AllQueue are separate entries. These getters
		/// impose no order or grouping on them, so any filter order in a view comes from the
		/// reading code.
		/// </summary>
		public string SelfQueue { get { return _terms["SelfQueue"]; } }
		public string AllianceQueue { get { return _terms["AllianceQueue"]; } }
		public string TeamQueue { get { return _terms["TeamQueue"]; } }
		public string EnemyQueue { get { return _terms["EnemyQueue"]; } }
		public string LegionQueue { get { return _terms["LegionQueue"]; } }
		public string FriendlyAllianceQueue { get { return _terms["FriendlyAllianceQueue"]; } }
		public string AntagonisticAllianceQueue { get { return _terms["AntagonisticAllianceQueue"]; } }
		public string AllQueue { get { return _terms["AllQueue"]; } }
		public string SwitchQueueButtonText { get { return _terms["SwitchQueueButtonText"]; } }
		/// <summary>
		/// These four properties end in Text while their keys do not. A search of the term data by
		/// property name would not find them, so the literal key is the one that has to match.
		/// </summary>
		public string AlliancePostOwnerText { get { return _terms["AlliancePostOwner"]; } }
		public string AlliancePostSubOwnerText { get { return _terms["AlliancePostSubOwner"]; } }
		public string AlliancePostStrategistText { get { return _terms["AlliancePostStrategist"]; } }
		public string AlliancePostDiplomatText { get { return _terms["AlliancePostDiplomat"]; } }
		/// <summary>
		/// The two VillageListView labels and ShowTimePoints and ShowTimeIntervals below return
		/// label text only. No arrival or remaining time is calculated or inserted into them here.
		/// </summary>
		public string VillageListViewArrivalTimeLabel { get { return _terms["VillageListViewArrivalTimeLabel"]; } }
		public string VillageListViewRemainingTimeLabel { get { return _terms["VillageListViewRemainingTimeLabel"]; } }
		public string ShowTimePoints { get { return _terms["ShowTimePoints"]; } }
		public string ShowTimeIntervals { get { return _terms["ShowTimeIntervals"]; } }
		/// <summary>
		/// The War-prefixed confirmation, message and cancel texts parallel the
		/// TerritoryToVillageConfirmation and VillageToTerritoryConfirmation properties above but
		/// read their own keys. Editing one set of entries leaves the other set unchanged.
		/// </summary>
		public string WarTerritoryToVillageConfirmation { get { return _terms["WarTerritoryToVillageConfirmation"]; } }
		public string WarTerritoryToVillageMessage { get { return _terms["WarTerritoryToVillageMessage"]; } }
		public string WarTerritoryToVillageCancelConfirmation { get { return _terms["WarTerritoryToVillageCancelConfirmation"]; } }
		public string WarVillageToTerritoryConfirmation { get { return _terms["WarVillageToTerritoryConfirmation"]; } }
		public string WarVillageToTerritoryMessage { get { return _terms["WarVillageToTerritoryMessage"]; } }
		public string WarVillageToTerritoryCancelConfirmation { get { return _terms["WarVillageToTerritoryCancelConfirmation"]; } }
		public string WarTerritoryToVillageError { get { return _terms["WarTerritoryToVillageError"]; } }
		public string WarAfterTimeMapInMessage { get { return _terms["WarAfterTimeMapInMessage"]; } }
		public string WarGuideDialogTitle { get { return _terms["WarGuideDialogTitle"]; } }
		public string WarUpdateGuideDialogTitle { get { return _terms["WarUpdateGuideDialogTitle"]; } }
		public string ReachMaxLevel { get { return _terms["ReachMaxLevel"]; } }
		public string WarScoreDialogTitle { get { return _terms["WarScoreDialogTitle"]; } }
		public string MapDetail { get { return _terms["MapDetail"]; } }
		public string Owner { get { return _terms["Owner"]; } }
		public string Alliance { get { return _terms["Alliance"]; } }
		public string Team { get { return _terms["Team"]; } }
		public string EmptyPanelNum { get { return _terms["EmptyPanelNum"]; } }
		/// <summary>
		/// The key literal repeats this property name's spelling exactly. The name and the literal
		/// must change together for the lookup to keep reading the same entry.
		/// </summary>
		public string BefoerExpansion { get { return _terms["BefoerExpansion"]; } }
		public string AfterExpansion { get { return _terms["AfterExpansion"]; } }
		public string UsingResource { get { return _terms["UsingResource"]; } }
		public string PossessionResource { get { return _terms["PossessionResource"]; } }
		public string CurrentProduction { get { return _terms["CurrentProduction"]; } }
		public string NextProduction { get { return _terms["NextProduction"]; } }
		/// <summary>
		/// ReturnFame, ReturnFameMessage and ReturnFameToTerritoryOwner earlier in the file are
		/// three distinct keys, so the button-like text and the message text can be edited
		/// independently.
		/// </summary>
		public string ReturnFame { get { return _terms["ReturnFame"]; } }
		public string ReturnFameMessage { get { return _terms["ReturnFameMessage"]; } }
		public string VillageHasFacilityQueue { get { return _terms["VillageHasFacilityQueue"]; } }
		public string LackOfResourceMessage { get { return _terms["LackOfResourceMessage"]; } }
		public string EnemyRaid { get { return _terms["EnemyRaid"]; } }
		public string EnemyRaidFrom { get { return _terms["EnemyRaidFrom"]; } }
		public string CancelBattleOrNot { get { return _terms["CancelBattleOrNot"]; } }
		// 左パネル《アカウント選択用テキスト郡》
		public string SelectLoginAccount { get { return _terms["SelectLoginAccount"]; } }
		/// <summary>
		/// Like SelectLoginAccount just above, these return raw entries. No login state or token is
		/// examined when they are read.
		/// </summary>
		public string SelectLoginSubMessage { get { return _terms["SelectLoginSubMessage"]; } }
		public string ErrorLoginToken { get { return _terms["ErrorLoginToken"]; } }
		// リンク先URL
		public string SollerenSmartict { get { return _terms["SollerenSmartict"]; } }
		/// <summary>
		/// These two getters, like the one before them, look up an entry by key and pass the string
		/// on unchanged. Nothing here checks the form of the returned text.
		/// </summary>
		public string Twitter { get { return _terms["Twitter"]; } }
		public string Facebook { get { return _terms["Facebook"]; } }
		public string LoginWithText { get { return _terms["LoginWithText"]; } }
		public string OpenHistoryText { get { return _terms["OpenHistoryText"]; } }
		public string CloseHistoryText { get { return _terms["CloseHistoryText"]; } }
		/// <summary>
		/// Reading ClearUserLogCaution or ClearUserLogFinished only supplies text and clears
		/// nothing. The related labels ClearUserLog and TakeActionClearUserLog further down read
		/// keys of their own.
		/// </summary>
		public string ClearUserLogCaution { get { return _terms["ClearUserLogCaution"]; } }
		public string ClearUserLogFinished { get { return _terms["ClearUserLogFinished"]; } }

		// 各種ボタンテキスト
		public string SoundSettings { get { return _terms["SoundSettings"]; } }
		public string SE { get { return _terms["SE"]; } }
		public string BGM { get { return _terms["BGM"]; } }
		public string MasterSound { get { return _terms["MasterSound"]; } }
		/// <summary>
		/// GPUSetting and RestartAppToReflectGPUSetting are text lookups only. Reading them applies
		/// or stores no setting.
		/// </summary>
		public string GPUSetting { get { return _terms["GPUSetting"]; } }
		public string RestartAppToReflectGPUSetting { get { return _terms["RestartAppToReflectGPUSetting"]; } }
		public string ClearUserLog { get { return _terms["ClearUserLog"]; } }
		public string GameInquire { get { return _terms["GameInquire"]; } }
		public string Option { get { return _terms["Option"]; } }
		public string TakeActionClearUserLog { get { return _terms["TakeActionClearUserLog"]; } }
		/// <summary>
		/// GameVersion reads a stored term like any other property here. It is not built from the
		/// running program's version in this getter.
		/// </summary>
		public string WorldPeriod { get { return _terms["WorldPeriod"]; } }
		public string GameVersion { get { return _terms["GameVersion"]; } }

		//-------------------------
		//ワールド選択ダイアログ
		//-------------------------
		public string WorldName { get { return _terms["WorldName"]; } }
		/// <summary>
		/// CloseRecommendedWorld and WorldName are independent entries despite sitting under the
		/// same heading.
		/// </summary>
		public string CloseRecommendedWorld { get { return _terms["CloseRecommendedWorld"]; } }

		//ワールド名エディットボックスの最大文字数イメージ用テキスト
		public string WorldNameMaxLengthSample { get { return _terms["WorldNameMaxLengthSample"]; } }
		//-------------------------
		//未ログインお問い合わせ
		//-------------------------
		public string NoLoginGameInquire { get { return _terms["NoLoginGameInquire"]; } }
		//-------------------------
		//オススメの同盟
		//-------------------------
		public string RecommendedAlliance { get { return _terms["RecommendedAlliance"]; } }
		/// <summary>
		/// RecommendedAllianceMemberCount returns the stored label only. No member count is
		/// computed or filled in here.
		/// </summary>
		public string RecommendedAllianceMemberCount { get { return _terms["RecommendedAllianceMemberCount"]; } }
		public string RecommendedAllianceComment { get { return _terms["RecommendedAllianceComment"]; } }
		public string JoinRequestCheckedItem { get { return _terms["JoinRequestCheckedItem"]; } }
		public string JoinRequest { get { return _terms["JoinRequest"]; } }
		public string CheckAllItem { get { return _terms["CheckAllItem"]; } }
		public string UncheckAllItem { get { return _terms["UncheckAllItem"]; } }
		
		/// <summary>
		/// Experience and Mood are bare keys. The prompts PleaseChoiseAllianceMood and
		/// PleaseChoiseAllianceExperience further down read separate entries whose key spelling,
		/// Choise, must stay exactly as written.
		/// </summary>
		public string Experience { get { return _terms["Experience"]; } }
		public string Mood { get { return _terms["Mood"]; } }
		/// <summary>
		/// ConfirmJoinRequest and ConfirmJoinRequestAll are separate entries. The caller picks the
		/// single or bulk text, since these getters cannot see how many items are checked.
		/// </summary>
		public string ConfirmJoinRequest { get { return _terms["ConfirmJoinRequest"]; } }
		public string ConfirmJoinRequestAll { get { return _terms["ConfirmJoinRequestAll"]; } }
		public string SentJoinRequest { get { return _terms["SentJoinRequest"]; } }
		// 同盟探し画面（検索結果なし）
		public string RecommendedAllianceNotFound { get { return _terms["RecommendedAllianceNotFound"]; } }
		// 募集条件未入力時
		public string RecommendedAllianceNotChecked { get { return _terms["RecommendedAllianceNotChecked"]; } }
		// キーワード文字数不足時
		public string RecommendedAllianceKeywordLengthNotEnough { get { return _terms["RecommendedAllianceKeywordLengthNotEnough"]; } }
		// 同盟紹介
		public string RecommendedAllianceProfile { get { return _terms["RecommendedAllianceProfile"]; } }
		
		/// <summary>
		/// The display on and off texts here and at DisplayOff below pair with the two
		/// DialogMessage properties that follow. All four are separate keys, so each pair must be
		/// kept consistent in the term data by hand.
		/// </summary>
		public string RecommendedAllianceProfileIsDisplayOn { get { return _terms["RecommendedAllianceProfileIsDisplayOn"]; } }
		
		public string RecommendedAllianceProfileIsDisplayOff { get { return _terms["RecommendedAllianceProfileIsDisplayOff"]; } }
		public string CommentChange { get { return _terms["CommentChange"]; } }
		public string RecommendedAllianceDisplayOnDialogMessage { get { return _terms["RecommendedAllianceDisplayOnDialogMessage"]; } }
		public string RecommendedAllianceDisplayOffDialogMessage { get { return _terms["RecommendedAllianceDisplayOffDialogMessage"]; } }
		public string RecommendedAllianceProfileChangeConfirmDialogMessage { get { return _terms["RecommendedAllianceProfileChangeConfirmDialogMessage"]; } }
		public string PleaseChoiseAllianceMood { get { return _terms["PleaseChoiseAllianceMood"]; } }
		public string PleaseChoiseAllianceExperience { get { return _terms["PleaseChoiseAllianceExperience"]; } }

		// 同盟探し
		public string Search { get { return _terms["Search"]; } }
		/// <summary>
		/// Search and SearchAlliance read different keys even though one name contains the other.
		/// </summary>
		public string SearchAlliance { get { return _terms["SearchAlliance"]; } }

		// 機能オフ検索結果
		public string NoCondition { get { return _terms["NoCondition"]; } }
		//-------------------------
		//  キーワード文言
		//-------------------------
		public string KeywordSearch { get { return _terms["KeywordSearch"]; } }
		/// <summary>
		/// Castle and Greeting are plain lookups. DefaultGreetingMessage below is a separate entry,
		/// so changing the Greeting label does not change the default text.
		/// </summary>
		public string Castle { get { return _terms["Castle"]; } }
		public string Greeting { get { return _terms["Greeting"]; } }
		// 挨拶文の初期値表示用文字列
		public string DefaultGreetingMessage { get { return _terms["DefaultGreetingMessage"]; } }

		// パネルクエスト
		public string PanelQuestClearTitle { get { return _terms["PanelQuestClearTitle"]; } }
		/// <summary>
		/// The clear title, confirm and message texts and the AllClear pair are looked up
		/// independently. Any sequence of showing them is set by the caller, not by these getters.
		/// </summary>
		public string PanelQuestClearConfirm { get { return _terms["PanelQuestClearConfirm"]; } }
		public string PanelQuestClearMessage { get { return _terms["PanelQuestClearMessage"]; } }
		public string PanelQuestAllClearTitle { get { return _terms["PanelQuestAllClearTitle"]; } }
		public string PanelQuestAllClearMessage { get { return _terms["PanelQuestAllClearMessage"]; } }
		public string PanelQuestAllPanelCompleted { get { return _terms["PanelQuestAllPanelCompleted"]; } }
		// 守護神からのご褒美受け取り
		public string PanelQuestRewardTransfer { get { return _terms["PanelQuestRewardTransfer"]; } }
		/// <summary>
		/// PanelQuestRewardTransfer and PanelQuestRewardTransferred differ only by tense in their
		/// keys, and each reads its own entry.
		/// </summary>
		public string PanelQuestRewardTransferred { get { return _terms["PanelQuestRewardTransferred"]; } }
		
		public string PanelQuestClearGoddessMessage { get { return _terms["PanelQuestClearGoddessMessage"]; } }
		 // 受取可能メッセージ
		public string PanelQuestCondition { get { return _terms["PanelQuestCondition"]; } }
		//アイコン押下時の項目
		public string ToPanelQuest { get { return _terms["ToPanelQuest"]; } }
		//パネルクエスト詳細表示ダイアログ文言
		public string PanelQuestTouchDetail { get { return _terms["PanelQuestTouchDetail"]; } }
		
		//受諾案内
		public string GuideAcceptDungeon { get { return _terms["GuideAcceptDungeon"]; } }
		/// <summary>
		/// The GuideAccept keys share a prefix but nothing links them in code. Each getter returns
		/// its own entry and checks no matching or start state.
		/// </summary>
		public string GuideAcceptAfterWarMatching { get { return _terms["GuideAcceptAfterWarMatching"]; } }
		public string GuideAcceptAfterWarStart { get { return _terms["GuideAcceptAfterWarStart"]; } }
		public string GuideAcceptAfterStrifeStart { get { return _terms["GuideAcceptAfterStrifeStart"]; } }

		// ダンジョン文言
		public string HuntBonus { get { return _terms["HuntBonus"]; } }
		/// <summary>
		/// HuntBonus, HuntRate and HuntingUnitCountLabel return labels only. No bonus, rate or unit
		/// count is computed here, and HuntRateMaxWarning further down is a separate key.
		/// </summary>
		public string HuntRate { get { return _terms["HuntRate"]; } }
		public string HuntingUnitCountLabel { get { return _terms["HuntingUnitCountLabel"]; } }
		public string PleaseChooseHuntingTime { get { return _terms["PleaseChooseHuntingTime"]; } }
		/// <summary>
		/// The four Collabo announcement texts are independent lookups. The getter used decides
		/// which announcement is shown, not any state read here.
		/// </summary>
		public string CollaboDungeonAnnouncementMessage { get { return _terms["CollaboDungeonAnnouncementMessage"]; } }
		public string CollaboDuelAnnouncementMessage { get { return _terms["CollaboDuelAnnouncementMessage"]; } }
		public string CollaboChainDuelAnnouncementMessage { get { return _terms["CollaboChainDuelAnnouncementMessage"]; } }
		public string CollaboExtraNPCAnnouncementMessage { get { return _terms["CollaboExtraNPCAnnouncementMessage"]; } }
		/// <summary>
		/// Although its name starts with Get and it lacks a space before the brace, this is still a
		/// property. Callers read it without parentheses.
		/// </summary>
		public string GetCollaboPointLabel{ get { return _terms["GetCollaboPointLabel"]; } }

		public string CompleteReward { get { return _terms["CompleteReward"]; } }

		// ダンジョン
		public string Hunt { get { return _terms["Hunt"]; } }
		/// <summary>
		/// Hunt and CancelHunt are action labels read from separate keys. Reading them starts or
		/// cancels nothing.
		/// </summary>
		public string CancelHunt { get { return _terms["CancelHunt"]; } }
		public string TroopsIsHunting { get { return _terms["TroopsIsHunting"]; } }
		public string WantToHunt { get { return _terms["WantToHunt"]; } }
		public string HuntTime { get { return _terms["HuntTime"]; } }
		/// <summary>
		/// These return message text only. The troop, dispatch, card or hunting conditions they
		/// name are not tested here, so the caller must check the state and read the matching
		/// property.
		/// </summary>
		public string TroopProducingCannotHunt { get { return _terms["TroopProducingCannotHunt"]; } }
		public string InDispatchingCannotHunt { get { return _terms["InDispatchingCannotHunt"]; } }
		public string SupportCardCannotHunt { get { return _terms["SupportCardCannotHunt"]; } }
		public string DungeonUnionCardErrorMessage { get { return _terms["DungeonUnionCardErrorMessage"]; } }
		public string AlreadyInHunting { get { return _terms["AlreadyInHunting"]; } }
		public string HuntRateMaxWarning { get { return _terms["HuntRateMaxWarning"]; } }

		//狩猟キャンセル確認
		public string WantToCancelHunt { get { return _terms["WantToCancelHunt"]; } }
		// 狩猟ビルドにより出撃できない時間エラー
		public string CannotCancelHuntOnTimeLimit { get{ return _terms["CannotCancelDispatchOnTimeLimit"]; } }
		// 他のユニットが狩猟中です
		public string OtherUnitsAreHunting { get { return _terms["OtherUnitsAreHunting"]; } }

		//狩猟レポート
		public string DungeonReportTitle { get { return _terms["DungeonReportTitle"]; } }
		/// <summary>
		/// DungeonCompletedMessage and the GoalReward, HuntReward, AreaReward and FloorReward
		/// labels are independent keys. Their order on a report is set by the reading code.
		/// </summary>
		public string DungeonCompletedMessage { get { return _terms["DungeonCompletedMessage"]; } }
		public string GoalReward { get { return _terms["GoalReward"]; } }
		public string HuntReward { get { return _terms["HuntReward"]; } }
		public string AreaReward { get { return _terms["AreaReward"]; } }
		public string FloorReward { get { return _terms["FloorReward"]; } }
		/// <summary>
		/// The compact get{ layout behaves the same as the spaced form above. It is a single _terms
		/// lookup.
		/// </summary>
		public string Growth { get{ return _terms["Growth"]; } }

		/// <summary>
		/// These three dungeon growth texts return labels only. No growth figure is calculated in
		/// these getters.
		/// </summary>
		public string DungeonGrowthDetailTitle { get { return _terms["DungeonGrowthDetailTitle"];}}
		public string CombatPowerGrowthInDungeon { get { return _terms["CombatPowerGrowthInDungeon"];}}
		public string SkillExpGrowthInDungeon { get { return _terms["SkillExpGrowthInDungeon"];}}

		//反映時間切れにより減少時間に反映されませんでした
		public string InsufficientRemainingTimeReduceDungeonTimeNotUse { get{ return _terms["InsufficientRemainingTimeReduceDungeonTimeNotUse"]; } }
		
		//減少確認メッセージ  反映時間（HH:mm:ss）は{1}更新から
		public string ReduceDungeonTimeConfirmMessage { get { return _terms["ReduceDungeonTimeConfirmMessage"]; } }
		
		//狩猟中ダンジョン
		public string HuntingDungeon { get { return _terms["HuntingDungeon"]; } }
		//{1}の狩猟時間を{0}短縮しました
		//{0}...短縮時間
		//{1}...ダンジョン名
		public string ReduceDungeonTimeSuccessMessage { get{ return _terms["ReduceDungeonTimeSuccessMessage"]; } }

		/// <summary>
		/// Like the success message above, whose slots {0} and {1} are described in its comment,
		/// these getters return the stored template untouched. Filling any placeholders is left to
		/// the code that reads them.
		/// </summary>
		public string ReduceDungeonTimeQueueState { get { return _terms["ReduceDungeonTimeQueueState"]; } }
		//エリアダンジョンの場合：アンカー座標
		public string ReduceAreaDungeonTimeResultQueueState { get { return _terms["ReduceAreaDungeonTimeResultQueueState"]; } }
		//反映されませんでしたの文言
		public string ReduceDungeonTimeIneffectiveQueueState { get { return _terms["ReduceDungeonTimeIneffectiveQueueState"]; }}
		/// エリアダンジョンの場合（反映されませんでしたの文言）：アンカー座標              
		public string ReduceDungeonTimeIneffectiveResultQueueState { get { return _terms["ReduceDungeonTimeIneffectiveResultQueueState"]; }}              
		//警告文     注：ダンジョン終了までの時間が{0}を下回っていると、確認メッセージ表示時間が経過後、01:00:00までの残り時間しか反映されません。
		public string ReduceDungeonTimeWarningMessage { get { return _terms["ReduceDungeonTimeWarningMessage"]; } }

		//新ダンジョンデッキのお知らせ
		public string NewDungeonDeckNoticeDialogTitleText { get { return _terms["NewDungeonDeckNoticeDialogTitleText"]; } }
		/// <summary>
		/// The NewDungeonDeckNotice title and message are two keys meant to be read together.
		/// Nothing here enforces that, so a caller could show one without the other.
		/// </summary>
		public string NewDungeonDeckNoticeDialogMessageText { get { return _terms["NewDungeonDeckNoticeDialogMessageText"]; } }

		//売却できない旨を表すメインテキスト（狩猟ダンジョン編成変更時）
		public string DungeonSellCardErrorMessage { get { return _terms[ "DungeonSellCardErrorMessage" ]; } }

		//ダンジョン一覧表示部制御用文字一覧
		//エリア名
		public string Area { get { return _terms["Area"]; } }
		//ルート名
		public string Route { get { return _terms["Route"]; } }
		//有効期間
		public string EndDate { get { return _terms["EndDate"]; } }
		//狩猟済み
		public string Hunted { get { return _terms["Hunted"]; } }
		//未開放
		public string NotHuntable { get { return _terms["NotHuntable"]; } }
		//狩猟可能
		public string Huntable { get { return _terms["Huntable"]; } }

		//現在階層表示テキスト
		public string CurrentFloorLabelText { get { return _terms["CurrentFloorLabelText"]; } }

		//未出撃
		public string TroopsIsNotHunting { get { return _terms["TroopsIsNotHunting"]; } }
		// 「狩猟」表記
		public string HuntScene { get { return _terms["HuntScene"]; } }
		// 「選択」表記
		public string SelectionScene { get{ return _terms["SelectionScene"];}}
		// 狩猟不可の旨を含んだメッセージ文言 （ルート一覧画面を開いたときの状態。）
		public string MessageForDisabledDungeon { get { return _terms["MessageForDisabledDungeon"]; } }
		//エリアダンジョンの場合
		public string MessageForDisabledAreaDungeon { get { return _terms["MessageForDisabledAreaDungeon"]; } }
		// エリアダンジョンキャンセル確認メッセージ
		public string AreaDungeonCancelConfirmMessage
		{
			// From here the getters use a multi-line body. The behaviour is the same single _terms
			// lookup as the one-line form.
			get { return _terms["AreaDungeonCancelConfirmMessage"]; }
		}
		// エリアダンジョンキャンセルエラーメッセージ
		public string AreaDungeonCancelErrorMessage
		{
			get { return _terms["AreaDungeonCancelErrorMessage"]; }
		}
		// 討伐開始案内
		public string StartSearchMessage
		{
			// StartSearchMessage only returns text. Reading it starts no search.
			get { return _terms["StartSearchMessage"]; }
		}
		// 討伐開始に必要なキャラクター数に満たない場合
		public string DeckCharacterUnderThree
		{
			// The name refers to a character count, but no count is compared here. The caller
			// decides when the deck falls short and then reads this text.
			get { return _terms["DeckCharacterUnderThree"]; }
		}
		// エリアダンジョン討伐完了時短用パネル「キャラクター未編成」
		public string DeckCharacterZero
		{
			get { return _terms["DeckCharacterZero"]; }
		}
		public string ReduceAreaDungeonTimeQueueState
		{
			// This key is distinct from ReduceAreaDungeonTimeResultQueueState and
			// ReduceDungeonTimeQueueState earlier in the file. The three read separate entries
			// even though their names overlap.
			get { return _terms["ReduceAreaDungeonTimeQueueState"]; }
		}
		//エリアダンジョン探索停止
		public string NotSearchingArea
		{
			get { return _terms["NotSearchingArea"]; }
		}
		
		//指示クエスト用のテキスト
		//「階層へのアクセス」の指示
		public string InstantQuestTextForOnFloorButton
		{
			// Each InstantQuestText property uses the same key prefix plus its own suffix, and the
			// entries are independent. Adding text for a new suffix needs both a new property and
			// a matching key.
			get { return _terms["InstantQuestTextForOnFloorButton"]; }
		}
		//「ブースト選択」の指示
		public string InstantQuestTextForOnBoostButton
		{
			get { return _terms["InstantQuestTextForOnBoostButton"]; }
		}
		//「報酬情報」の指示
		public string InstantQuestTextForOnRewardButton
		{
			get { return _terms["InstantQuestTextForOnRewardButton"]; }
		}
		//「デッキ確認」の指示
		public string InstantQuestTextForOnDeckButton
		{
			get { return _terms["InstantQuestTextForOnDeckButton"]; }
		}
		//「表示範囲調整」の指示
		public string InstantQuestTextForOnZoomButton
		{
			get { return _terms["InstantQuestTextForOnZoomButton"]; }
		}
		//「検索開始」の指示
		public string InstantQuestTextForOnSearchButton
		{
			get { return _terms["InstantQuestTextForOnSearchButton"]; }
		}
		//「戻る」の指示
		public string InstantQuestTextForOnBackButton
		{
			get { return _terms["InstantQuestTextForOnBackButton"]; }
		}
		//「ルート一覧を開く」の指示（パート１）
		public string InstantQuestTextForOnRouteButtonPage1
		{
			// The route text is split across the keys Page1, Page2, Page3a, Page3b and Page4. The
			// lower-case a and b are part of the literals. These getters impose no page order, so
			// callers step through the pages themselves.
			get { return _terms["InstantQuestTextForOnRouteButtonPage1"]; }
		}
		//「ルート一覧を開く」の指示（パート２）
		public string InstantQuestTextForOnRouteButtonPage2
		{
			get { return _terms["InstantQuestTextForOnRouteButtonPage2"]; }
		}
		//「ルート一覧を開く」の指示（パート３A）
		public string InstantQuestTextForOnRouteButtonPage3a
		{
			get { return _terms["InstantQuestTextForOnRouteButtonPage3a"]; }
		}
		//「ルート一覧を開く」の指示（パート３B）
		public string InstantQuestTextForOnRouteButtonPage3b
		{
			get { return _terms["InstantQuestTextForOnRouteButtonPage3b"]; }
		}
		//「ルート一覧を開く」の指示（パート４）
		public string InstantQuestTextForOnRouteButtonPage4
		{
			get { return _terms["InstantQuestTextForOnRouteButtonPage4"]; }
		}
		//パネル内ボタンのタップ待ちアニメーションを終了するか確認するダイアログの文言
		public string CloseTutorialPanelConfirmationDialogText
		{
			// Returns the dialog text only. Whether the animation actually ends depends on the
			// code that shows this text and handles the answer.
			get { return _terms["CloseTutorialPanelConfirmationDialogText"]; }
		}

		//解放対象エリアが無かった
		public string FoundNothingToRelease
		{
			// FoundNothingToRelease is a message lookup. The search for releasable areas happens
			// outside this getter.
			get { return _terms["FoundNothingToRelease"]; }
		}

		//同盟ダンジョン
		//同盟ダンジョンについて
		public string DungeonAllianceInfo
		{
			// DungeonAllianceInfo and DungeonAllianceInfoTitle carry the same heading comment yet
			// read different keys, so their texts can differ.
			get { return _terms["DungeonAllianceInfo"]; }
		}
		//同盟ダンジョンについて
		public string DungeonAllianceInfoTitle
		{
			get { return _terms["DungeonAllianceInfoTitle"]; }
		}
		//≪同盟ダンジョンの狩猟報酬≫について
		public string DungeonAllianceInfoTableTitle
		{
			get { return _terms["DungeonAllianceInfoTableTitle"]; }
		}
		//→同盟ダンジョンの狩猟報酬について
		public string DungeonAllianceInfoC0
		{
			get { return _terms["DungeonAllianceInfoC0"]; }
		}
		/// <summary>
		/// DungeonAllianceInfoC0 through C3, with the extra C1a between C1 and C2, are separate
		/// entries. These getters assemble nothing, so any joining or ordering of the lines is done
		/// by the reading code.
		/// </summary>
		public string DungeonAllianceInfoC1
		{
			get { return _terms["DungeonAllianceInfoC1"]; }
		}
		public string DungeonAllianceInfoC1a
		{
			get { return _terms["DungeonAllianceInfoC1a"]; }
		}
		public string DungeonAllianceInfoC2
		{
			get { return _terms["DungeonAllianceInfoC2"]; }
		}
		//→同盟員が同じ狩猟を行うほど、同盟ダンジョンの狩猟成功率と（略）。
		public string DungeonAllianceInfoC3
		{
			get { return _terms["DungeonAllianceInfoC3"]; }
		}
		/// <summary>
		/// DungeonAllianceInfoTerm reads its own key alongside the C-series entries and is not
		/// combined with them here.
		/// </summary>
		public string DungeonAllianceInfoTerm
		{
			get { return _terms["DungeonAllianceInfoTerm"]; }
		}
		//同盟ダンジョンを狩猟をしていないメンバーが多いほど。同盟ダンジョンの狩猟成功率とドロップ率は（略）。
		public string DungeonAllianceInfoNotHunt
		{
			// The ratio this text describes is not computed here. The getter returns the stored
			// sentence as is.
			get { return _terms["DungeonAllianceInfoNotHunt"]; }
		}

		// 階層スキル
		public string DungeonSkillInfo
		{
			// DungeonSkillInfo returns a single stored entry with no skill data merged in.
			get { return _terms["DungeonSkillInfo"]; }
		}

		// バトル演出中下部フローティングバー表示ローカリアイム
		public string DungeonSearchingBarTitle
		{
			// This getter ends the class section and, like the rest, returns the entry for its key
			// unmodified.
			get { return _terms["DungeonSearchingBarTitle"];}
		}
	}
}
