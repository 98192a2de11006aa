namespace Solleren.TSS.Models
{
	public partial class Terms
	{
		/// <summary>
		/// 戦争ステータス表示用フォーマット.ユーザーランク順位上昇.
		/// </summary>
		public string StrifeRankUpRewardTemplate { get { return _terms ["StrifeRankUpRewardTemplate"]; } }


		/// <summary>
		/// 戦争ステータス表示用フォーマット.戦争対戦結果報酬.
		/// </summary>
		public string StrifeResultRewardTemplate { get { return _terms ["StrifeResultRewardTemplate"]; } }


		/// <summary>
		/// 戦争 【戦争結果】.
		/// </summary>
		public string StrifeResult { get { return _terms ["StrifeResult"]; } }


		/// <summary>
		/// 戦争 【デッキ編成ボタン】.
		/// </summary>
		public string StrifeDeckSettingsButton { get { return _terms ["StrifeDeckSettingsButton"]; } }


		/// <summary>
		/// 戦争デッキ編成画面タイトル.
		/// </summary>
		public string StrifeDeckSettingsTitle { get { return _terms ["StrifeDeckSettingsTitle"]; } }


		/// <summary>
		/// 戦争 【マッチングへ進む】.
		/// </summary>
		public string StrifeToMatching { get { return _terms ["StrifeToMatching"]; } }


		/// <summary>
		/// 戦争ランク表示用フォーマット.
		/// </summary>
		public string StrifeRank { get { return _terms ["StrifeRank"]; } }


		/// <summary>
		/// 戦争個人戦.
		/// </summary>
		public string StrifePersonalRate { get { return _terms ["StrifePersonalRate"]; } }


		/// <summary>
		/// 戦争ステータス表示用フォーマット.開始日時.
		/// </summary>
		public string StrifeStartTime { get { return _terms ["StrifeStartTime"]; } }


		/// <summary>
		/// 参加登録ボタンタッチ前のコメント.
		/// </summary>
		public string StrifeBeforeEntryComment { get { return _terms ["StrifeBeforeEntryComment"]; } }


		/// <summary>
		/// 戦争対戦予約画面のエントリー説明.
		/// </summary>
		public string StrifeEntryAppointmentDescription { get { return _terms ["StrifeEntryAppointmentDescription"]; } }


		/// <summary>
		/// 予約戦に参加中ではない時の代替文字列.
		/// </summary>
		public string StrifeEntryNoWarMatchesDescription { get { return _terms ["StrifeEntryNoWarMatchesDescription"]; } }


		/// <summary>
		/// 戦争対戦予約画面の【戦争一覧へ戻る】文言.
		/// </summary>
		public string StrifeEntryAppointmentMatchText { get { return _terms ["StrifeEntryAppointmentMatchText"]; } }


		/// <summary>
		/// エントリー確認ダイアログの説明の説明.
		/// </summary>
		public string StrifeEntryConfirmDialogDescription { get { return _terms ["StrifeEntryConfirmDialogDescription"]; } }


		/// <summary>
		/// エントリー済み確認ダイアログの説明.
		/// </summary>
		public string StrifeEntryedConfirmDialogDescription { get { return _terms ["StrifeEntryedConfirmDialogDescription"]; } }


		/// <summary>
		/// 戦争解散確認ダイアログの説明.
		/// </summary>
		public string StrifeDissolveConfirmDialogDescription { get { return _terms ["StrifeDissolveConfirmDialogDescription"]; } }


		/// <summary>
		/// 戦争前準備時間終了前に戦争解散した際に話しかけて表示されるメッセージ.
		/// </summary>
		public string StrifeNotMoveMapMessage { get { return _terms ["StrifeNotMoveMapMessage"]; } }


		/// <summary>
		/// 個人戦マッチング時間が終了した場合のメッセージ.
		/// </summary>
		public string StrifeMatchingTimeEndText { get { return _terms ["StrifeMatchingTimeEndText"]; } }


		/// <summary>
		/// 個人戦準備時間が終了した場合のメッセージ.
		/// </summary>
		public string StrifePreparationTimeEndText { get { return _terms ["StrifePreparationTimeEndText"]; } }


		/// <summary>
		/// 戦争デッキ編成画面の戦争デッキ編成不可期間中の注意文言.
		/// </summary>
		public string StrifeDeckSettingsNoticeMessage { get { return _terms ["StrifeDeckSettingsNoticeMessage"]; } }


		/// <summary>
		/// 戦争準備時間終了の場合
		/// </summary>
		public string NotOpenStrifeDeckWhenWarPreparationEnd { get { return _terms ["NotOpenStrifeDeckWhenWarPreparationEnd"]; } }


		/// <summary>
		/// 戦争 【戦争開始】.
		/// </summary>
		public string StrifeStart { get { return _terms ["StrifeStart"]; } }


		/// <summary>
		/// 戦争報酬受取メッセージ.
		/// </summary>
		public string StrifeRewardReceivingMessage { get { return _terms ["StrifeRewardReceivingMessage"]; } }


		/// <summary>
		/// 戦争終了メッセージ.
		/// </summary>
		public string StrifeFinishedMessage { get { return _terms ["StrifeFinishedMessage"]; } }


		/// <summary>
		/// 戦争ステータスカードの【戦争情報：デッキ】のラベル.
		/// </summary>
		public string StrifeInformationDeckLabel { get { return _terms ["StrifeInformationDeckLabel"]; } }


		/// <summary>
		/// 戦争ステータスカードの戦争開始待ちの地域名.
		/// </summary>
		public string StrifeWaitingToStart { get { return _terms ["StrifeWaitingToStart"]; } }


		/// <summary>
		/// 戦争解散ダイアログ文言.
		/// </summary>
		public string StrifeDissolveDialogMessage { get { return _terms ["StrifeDissolveDialogMessage"]; } }


		/// <summary>
		/// 戦争解散ダイアログ入り口チーム表示時のタイトル.
		/// </summary>
		public string StrifeDissolveDialogCautionEntryTeam { get { return _terms ["StrifeDissolveDialogCautionEntryTeam"]; } }


		/// <summary>
		/// 戦争解散ダイアログ【解散する】完了ダイアログ.
		/// </summary>
		public string StrifeDissolveTeamCompletionDialog { get { return _terms ["StrifeDissolveTeamCompletionDialog"]; } }


		/// <summary>
		/// 戦争ステータスカードの【戦争情報：デッキ】の名称.
		/// </summary>
		public string StrifeDeck { get { return _terms ["StrifeDeck"]; } }


		/// <summary>
		/// 戦争開始待機ガイドパネルタイトル.
		/// </summary>
		public string StrifeGuidePanelTitle { get { return _terms ["StrifeGuidePanelTitle"]; } }


		/// <summary>
		/// 戦争更新ガイドパネルタイトル.
		/// </summary>
		public string StrifeUpdateGuidePanelTitle { get { return _terms ["StrifeUpdateGuideDialogTitle"]; } }


		/// <summary>
		/// 個人戦概要画面の自チーム名.
		/// </summary>
		public string StrifeOwnTeamName { get { return _terms ["StrifeOwnTeamName"]; } }


		/// <summary>
		/// 個人戦概要画面の対戦相手チーム名.
		/// </summary>
		public string StrifeOpponentTeamName { get { return _terms ["StrifeOpponentTeamName"]; } }


		/// <summary>
		/// 個人戦ランキング画面.
		/// </summary>
		public string StrifePointRankingRank { get { return _terms ["StrifePointRankingRank"]; } }


		/// <summary>
		/// 個人戦ランキング画面.
		/// </summary>
		public string StrifePointRankingPoint { get { return _terms ["StrifePointRankingPoint"]; } }


		/// <summary>
		/// 戦争プレイヤーランキング 【現在のランク】.
		/// </summary>
		public string StrifeCurrentRank { get { return _terms ["StrifeCurrentRank"]; } }


		/// <summary>
		/// 戦争対戦結果 【戦争対戦結果】.
		/// </summary>
		public string StrifeRankResult { get { return _terms ["StrifeRankResult"]; } }


		/// <summary>
		/// 戦争対戦結果 【次のランクまで】.
		/// </summary>
		public string StrifeWinCountToRankUp { get { return _terms ["StrifeWinCountToRankUp"]; } }


		/// <summary>
		/// 戦争対戦結果 【勝】.
		/// </summary>
		public string StrifeWinCountToRankUpLabel { get { return _terms ["StrifeWinCountToRankUpLabel"]; } }


		/// <summary>
		/// Suffix placed after the win count shown with StrifeWinCountToRankUpLabel. The key string
		/// must match the table entry exactly, because renaming the property does not rename the
		/// key.
		/// </summary>
		public string StrifeWinCountToRankUpSuffix { get { return _terms ["StrifeWinCountToRankUpSuffix"]; } }


		/// <summary>
		/// ランク名 1.
		/// </summary>
		public string StrifeGradeName1 { get { return _terms ["StrifeGradeName1"]; } }


		/// <summary>
		/// ランク名 2.
		/// </summary>
		public string StrifeGradeName2 { get { return _terms ["StrifeGradeName2"]; } }


		/// <summary>
		/// ランク名 3.
		/// </summary>
		public string StrifeGradeName3 { get { return _terms ["StrifeGradeName3"]; } }


		/// <summary>
		/// ランク名 4.
		/// </summary>
		public string StrifeGradeName4 { get { return _terms ["StrifeGradeName4"]; } }


		/// <summary>
		/// タイルレポートタブ表示文言.
		/// </summary>
		public string StrifeTileReport { get { return _terms ["StrifeTileReport"]; } }


		/// <summary>
		/// チーム選択画面のタブ表示文言.
		/// </summary>
		public string StrifeTeamSelection { get { return _terms ["StrifeTeamSelection"]; } }


		/// <summary>
		/// チーム編成 【チームを探す】.
		/// </summary>
		public string StrifeTeamSearch { get { return _terms ["StrifeTeamSearch"]; } }


		/// <summary>
		/// チーム編成 【チーム名】.
		/// </summary>
		public string StrifeTeamName { get { return _terms ["StrifeTeamName"]; } }


		/// <summary>
		/// チーム編成 【平均戦勝率】.
		/// </summary>
		public string StrifeAverageRate { get { return _terms ["StrifeAverageRate"]; } }


		/// <summary>
		/// チーム編成 【チーム数】.
		/// </summary>
		public string StrifeTeamNumber { get { return _terms ["StrifeTeamNumber"]; } }


		/// <summary>
		/// チーム編成 【チーム選択プレイヤー名】.
		/// </summary>
		public string StrifePlayerName { get { return _terms ["StrifePlayerName"]; } }


		/// <summary>
		/// 戦争チーム編成 【チームを見る】.
		/// </summary>
		public string StrifeShowTeam { get { return _terms ["StrifeShowTeam"]; } }


		/// <summary>
		/// 戦争チーム編成 【デッキを見る】.
		/// </summary>
		public string StrifeShowDeck { get { return _terms ["StrifeShowDeck"]; } }


		/// <summary>
		/// 戦争 参加登録タブ表示名 （単独参加）.
		/// </summary>
		public string StrifeEntryAlone { get { return _terms ["StrifeEntryAlone"]; } }


		/// <summary>
		/// 戦争 参加登録タブ表示名 （新規チーム作成）.
		/// </summary>
		public string StrifeEntryCreateTeam { get { return _terms ["StrifeEntryCreateTeam"]; } }


		/// <summary>
		/// 戦争 参加登録タブ表示 （チームを探して参加）.
		/// </summary>
		public string StrifeEntrySelectTeam { get { return _terms ["StrifeEntrySelectTeam"]; } }


		/// <summary>
		/// 新規チーム作成チーム名テキストフィールドデフォルト文言.
		/// </summary>
		public string StrifeCreateTeamDefaultTeamName { get { return _terms ["StrifeCreateTeamDefaultTeamName"]; } }


		/// <summary>
		/// 新規チーム作成確認ダイアログ文言.
		/// </summary>
		public string StrifeCreateTeamConfirmationText { get { return _terms ["StrifeCreateTeamConfirmationText"]; } }


		/// <summary>
		/// 新規チーム作成完了ダイアログ文言.
		/// </summary>
		public string StrifeCreateTeamCompletionDialog { get { return _terms ["StrifeCreateTeamCompletionDialog"]; } }


		/// <summary>
		/// 新規チーム作成完了ダイアログ注意文言.
		/// </summary>
		public string StrifeCreateTeamCompletionDialogCaution { get { return _terms ["StrifeCreateTeamCompletionDialogCaution"]; } }


		/// <summary>
		/// 単語区切り表示文言.
		/// </summary>
		public string StrifeWordInSquareBrackets { get { return _terms ["StrifeWordInSquareBrackets"]; } }


		/// <summary>
		/// チーム選択確認ダイアログ文言.
		/// </summary>
		public string StrifeSelectTeamConfirmationDialog { get { return _terms ["StrifeSelectTeamConfirmationDialog"]; } }


		/// <summary>
		/// チーム選択チーム完了ダイアログ文言.
		/// </summary>
		public string StrifeSelectTeamCompletionDialog { get { return _terms ["StrifeSelectTeamCompletionDialog"]; } }


		/// <summary>
		/// チーム選択チーム完了ダイアログ注意文言.
		/// </summary>
		public string StrifeSelectTeamCompletionDialogCaution { get { return _terms ["StrifeSelectTeamCompletionDialogCaution"]; } }


		/// <summary>
		/// 戦争参加登録人数が満員時の注意文言.
		/// </summary>
		public string StrifeSelectTeamNotEntryFullHouseErrorText { get { return _terms ["StrifeSelectTeamNotEntryFullHouseErrorText"]; } }


		/// <summary>
		/// 【制作スタッフ】.
		/// </summary>
		public string StaffCredit { get { return _terms ["StaffCredit"]; } }


		/// <summary>
		/// クレジット画面用の文章.
		/// </summary>
		public string StaffCreditThanks { get { return _terms ["StaffCreditThanks"]; } }


		/// <summary>
		/// 【制作スタッフ】ボタン.
		/// </summary>
		public string StaffCreditButton { get { return _terms ["StaffCreditButton"]; } }


		/// <summary>
		/// 【くじ引き履歴】.
		/// </summary>
		public string LotHistory { get { return _terms ["LotHistory"]; } }


		/// <summary>
		/// カード所持数.
		/// </summary>
		public string CardHoldersCount { get { return _terms ["CardHoldersCount"]; } }


		/// <summary>
		/// くじ引き 【次回から○CP】.
		/// </summary>
		public string LotPurchaseCP { get { return _terms ["LotPurchaseCP"]; } }


		/// <summary>
		/// くじ引き 【引いたカードの枚数】.
		/// </summary>
		public string DrawingCardCount { get { return _terms ["DrawingCardCount"]; } }


		/// <summary>
		/// 【引くことができるカードの枚数】.
		/// </summary>
		public string DrawingCardTotalCount { get { return _terms ["DrawingCardTotalCount"]; } }


		/// <summary>
		/// 世界の数字.
		/// </summary>
		public string DrawableWoldLimitCount { get { return _terms ["DrawableWoldLimitCount"]; } }


		/// <summary>
		/// 個人の数字.
		/// </summary>
		public string DrawableLimitCount { get { return _terms ["DrawableLimitCount"]; } }


		/// <summary>
		/// くじ引き【価格】.
		/// </summary>
		public string LotPrice { get { return _terms ["LotPrice"]; } }


		/// <summary>
		/// くじ引き 【無料】.
		/// </summary>
		public string FreeLot { get { return _terms ["FreeLot"]; } }


		/// <summary>
		/// Text for the low-cost lot limit count. It is read fresh from the table on each access,
		/// so a reloaded table is reflected without caching here.
		/// </summary>
		public string LowCostLimitCount { get { return _terms ["LowCostLimitCount"]; } }


		/// <summary>
		/// 【本日の引ける回数】.
		/// </summary>
		public string DrawLotCount { get { return _terms ["DrawLotCount"]; } }


		/// <summary>
		/// 【報酬なし】.
		/// </summary>
		public string NotDrawLot { get { return _terms ["NotDrawLot"]; } }


		/// <summary>
		/// Text for the box lot reset count, shown alongside the reset confirm dialog texts below.
		/// </summary>
		public string BoxLotResetCount { get { return _terms ["BoxLotResetCount"]; } }


		/// <summary>
		/// 確認ダイアログ引くボタン.
		/// </summary>
		public string BoxLotRemainConfirmDrawLabel { get { return _terms ["BoxLotRemainConfirmDrawLabel"]; } }


		/// <summary>
		/// 確認ダイアログ残すボタン.
		/// </summary>
		public string BoxLotRemainConfirmRemainLabel { get { return _terms ["BoxLotRemainConfirmRemainLabel"]; } }


		/// <summary>
		/// リセットに関するダイアログ「リセットタイトル」.
		/// </summary>
		public string BoxLotResetConfirmTitle { get { return _terms ["BoxLotResetConfirmTitle"]; } }


		/// <summary>
		/// リセットに関するダイアログ「テキスト」.
		/// </summary>
		public string BoxLotResetConfirmDescription { get { return _terms ["BoxLotResetConfirmDescription"]; } }


		/// <summary>
		/// リセットに関するダイアログ「リセットボタン」.
		/// </summary>
		public string BoxLotResetConfirmResetLimitLabel { get { return _terms ["BoxLotResetConfirmResetLimitLabel"]; } }


		/// <summary>
		/// リセットに関するダイアログ「コメント」.
		/// </summary>
		public string BoxLotResetConfirmComment { get { return _terms ["BoxLotResetConfirmComment"]; } }


		/// <summary>
		/// 彩シュー確定予告時の説明文.
		/// </summary>
		public string BoxLotAllDrawConfirmDescription { get { return _terms ["BoxLotAllDrawConfirmDescription"]; } }


		/// <summary>
		/// なぞ神社 【なぞ神社】.
		/// </summary>
		public string Lot { get { return _terms ["Lot"]; } }


		/// <summary>
		/// タイトルの指定 【Title_Lot】.
		/// </summary>
		public string Title_Lot { get { return _terms ["Title_Lot"]; } }


		/// <summary>
		/// くじ引き 【Title_LuckeyBag】.
		/// </summary>
		public string Title_LuckeyBag { get { return _terms ["Title_LuckeyBag"]; } }


		/// <summary>
		/// なぞの券売機 【Title_SpecialLot】.
		/// </summary>
		public string Title_SpecialLot { get { return _terms ["Title_SpecialLot"]; } }


		/// <summary>
		/// なぞ神社ラインアップ【ラインアップ】.
		/// </summary>
		public string LotLineup { get { return _terms ["LotLineup"]; } }


		/// <summary>
		/// なぞの券売機 【特殊なくじ】.
		/// </summary>
		public string BoxLotChangeDialog { get { return _terms ["BoxLotChangeDialog"]; } }


		/// <summary>
		/// 特殊くじ引き 【彩シュー交換】.
		/// </summary>
		public string ChangeBoxLot { get { return _terms ["ChangeBoxLot"]; } }


		/// <summary>
		///16-2-4.なぞ神社/抽選スキル詳細ダイアログ/条件  【詳細】.
		/// </summary>
		public string SkillDetail { get { return _terms ["SkillDetail"]; } }


		/// <summary>
		/// 16-2-5.なぞ神社/抽選スキル詳細ダイアログ /抽選候補に追加する <font color=#008000ff>【<b>＋{0}%</b>（+{1}%)】</font>.
		/// </summary>
		public string SkillDetailAddCandidate { get { return _terms ["SkillDetailAddCandidate"]; } }


		/// <summary>
		/// 16-2-12.なぞ神社/抽選スキル詳細ダイアログ/確率 【+{0}（{1}）】.
		/// </summary>
		public string SkillDetailSuccessRate { get { return _terms ["SkillDetailSuccessRate"]; } }


		/// <summary>
		/// なぞ神社 【売切】.
		/// </summary>
		public string SoldOutText { get { return _terms ["SoldOutText"]; } }


		/// <summary>
		/// なぞ神社 【残り１回無料】.
		/// </summary>
		public string LotFreeOnce { get { return _terms ["LotFreeOnce"]; } }


		/// <summary>
		/// 16-3-9 なぞ神社/カード所持数確認ダイアログ/説明 【なぞ神社でカード引き放題になろう！】.
		/// </summary>
		public string CardHolderLimitConfirmMessage { get { return _terms ["CardHolderLimitConfirmMessage"]; } }


		/// <summary>
		/// Message for the cannot-draw confirm dialog keyed "KpShortage". It sits with the ticket,
		/// full-card and present-box variants, one text per reason.
		/// </summary>
		public string CanNotDrawReasonConfirmKpShortage { get { return _terms ["CanNotDrawReasonConfirmKpShortage"]; } }


		/// <summary>
		/// カード引く時の確認ダイアログ（無料回数場合くじ券不足の時）.
		/// </summary>
		public string CanNotDrawReasonConfirmTicketShortage { get { return _terms ["CanNotDrawReasonConfirmTicketShortage"]; } }


		/// <summary>
		/// Message for the cannot-draw confirm dialog keyed "DragonCrestShortage", one of the
		/// per-reason variants.
		/// </summary>
		public string CanNotDrawReasonConfirmDragonCrestShortage { get { return _terms ["CanNotDrawReasonConfirmDragonCrestShortage"]; } }


		/// <summary>
		/// カード引く時の確認ダイアログ（カード数満タンの時）.
		/// </summary>
		public string CanNotDrawReasonConfirmFullCard { get { return _terms ["CanNotDrawReasonConfirmFullCard"]; } }


		/// <summary>
		/// カード引く時の確認ダイアログ（プレゼント箱超限時）.
		/// </summary>
		public string CanNotDrawReasonConfirmFullPresentBox { get { return _terms ["CanNotDrawReasonConfirmFullPresentBox"]; } }


		/// <summary>
		/// カード引く確認ダイアログ CP表示文.
		/// </summary>
		public string DrawLotConfirmCp { get { return _terms ["DrawLotConfirmCp"]; } }


		/// <summary>
		/// カード引く確認ダイアログ 金色入場券表示文.
		/// </summary>
		public string DrawLotConfirmGoldTicket { get { return _terms ["DrawLotConfirmGoldTicket"]; } }


		/// <summary>
		/// カード引く確認ダイアログ【チャンスくじ対象のカードが見つかっていません。】.
		/// </summary>
		public string DrawLotConfirmNonChanceLot { get { return _terms ["DrawLotConfirmNonChanceLot"]; } }


		/// <summary>
		/// カード引く確認ダイアログ 【OK】ボタン.
		/// </summary>
		public string DrawLotConfirmOk { get { return _terms ["DrawLotConfirmOk"]; } }


		/// <summary>
		/// ★なぞの券売機  無料くじを引かずにカードを売却する確認ダイアログ.
		/// </summary>
		public string DrawLotAndSellCardsConfirmFree { get { return _terms ["DrawLotAndSellCardsConfirmFree"]; } }


		/// <summary>
		/// Counterpart to DrawLotAndSellCardsConfirmFree for the "Kp" case of the sell-and-draw
		/// confirm dialog.
		/// </summary>
		public string DrawLotAndSellCardsConfirmKp { get { return _terms ["DrawLotAndSellCardsConfirmKp"]; } }


		/// <summary>
		/// カード引かない時の確認ダイアログ CP表示文（例：【1,000CP】）.
		/// </summary>
		public string SellCardsConfirmKp { get { return _terms ["SellCardsConfirmKp"]; } }


		/// <summary>
		/// カード引かない時の確認ダイアログ 終了時の表示文.
		/// </summary>
		public string SellCardsConfirmExit { get { return _terms ["SellCardsConfirmExit"]; } }


		/// <summary>
		/// くじ引き 【くじを引く】.
		/// </summary>
		public string DrawLot { get { return _terms ["DrawLot"]; } }


		/// <summary>
		/// Button text for the lot keyed "LotLite".
		/// </summary>
		public string LotLiteButtonText { get { return _terms ["LotLiteButtonText"]; } }


		/// <summary>
		/// Button text for the gold lot.
		/// </summary>
		public string GoldLotButtonText { get { return _terms ["GoldLotButtonText"]; } }


		/// <summary>
		/// Button text for the lot keyed "CPReamLot".
		/// </summary>
		public string CPReamLotButtonText { get { return _terms ["CPReamLotButtonText"]; } }


		/// <summary>
		/// くじ引き 【次回から 2,900CP】.
		/// </summary>
		public string DiscountGoldLotCP { get { return _terms ["DiscountGoldLotCP"]; } }


		/// <summary>
		/// くじ引き【あと3回以上金色のカードを引くと、次回以降割引にできます！】.
		/// </summary>
		public string DiscountGoldLotLimit { get { return _terms ["DiscountGoldLotLimit"]; } }


		/// <summary>
		/// Text for the purchase limit count.
		/// </summary>
		public string BuyLimitCount { get { return _terms ["BuyLimitCount"]; } }


		/// <summary>
		/// Text for the purchase limit count of the lot keyed "ReamGoldLot", kept separate from
		/// BuyLimitCount.
		/// </summary>
		public string ReamGoldLotBuyLimitCount { get { return _terms ["ReamGoldLotBuyLimitCount"]; } }


		/// <summary>
		/// Text for the rare check control on the lot result screen.
		/// </summary>
		public string CheckRare { get { return _terms ["CheckRare"]; } }


		/// <summary>
		/// Message for the check-all action.
		/// </summary>
		public string CheckAllMessage { get { return _terms ["CheckAllMessage"]; } }


		/// <summary>
		/// なぞの券売機 【＿＿枚売却.
		/// </summary>
		public string SellRedraw { get { return _terms ["SellRedraw"]; } }


		/// <summary>
		/// Text for leaving after selling, paired with SellRedraw.
		/// </summary>
		public string SellExit { get { return _terms ["SellExit"]; } }


		/// <summary>
		/// Message keyed "NothingCommonCard".
		/// </summary>
		public string NothingCommonCard { get { return _terms ["NothingCommonCard"]; } }


		/// <summary>
		/// Message for lot cards sent to the present box.
		/// </summary>
		public string LotCardSendPresentBox { get { return _terms ["LotCardSendPresentBox"]; } }


		/// <summary>
		/// Confirm text for changing the box lot.
		/// </summary>
		public string BoxLotConfirmChange { get { return _terms ["BoxLotConfirmChange"]; } }


		/// <summary>
		/// なぞの券売機  【次回からの最大使用可能枚数】.
		/// </summary>
		public string BoxLotChangeBoxDialogUseLimitCountDescriptionText { get { return _terms ["BoxLotChangeBoxDialogUseLimitCountDescriptionText"]; } }


		/// <summary>
		/// なぞの券売機  【最大カード保持数】.
		/// </summary>
		public string BoxLotChangeBoxDialogLimitCardCountDescriptionText { get { return _terms ["BoxLotChangeBoxDialogLimitCardCountDescriptionText"]; } }


		/// <summary>
		/// Text for extending the card holder limit in its dialog.
		/// </summary>
		public string CardHolderLimitDialogExtend { get { return _terms ["CardHolderLimitDialogExtend"]; } }


		/// <summary>
		/// 16-3-5 なぞ神社/カード所持数確認ダイアログ/【カード所持数アップ】 ＿＿枚追加する.
		/// </summary>
		public string ConfirmPurchaseExpandCardHolder { get { return _terms ["ConfirmPurchaseExpandCardHolder"]; } }


		/// <summary>
		/// Variant of ConfirmPurchaseExpandCardHolder kept under its own key with the "Self"
		/// suffix.
		/// </summary>
		public string ConfirmPurchaseExpandCardHolderSelf { get { return _terms ["ConfirmPurchaseExpandCardHolderSelf"]; } }


		/// <summary>
		/// Label for cards currently held.
		/// </summary>
		public string HaveCard { get { return _terms ["HaveCard"]; } }


		/// <summary>
		/// くじ引き 【抽選結果】.
		/// </summary>
		public string LotResult { get { return _terms ["LotResult"]; } }


		/// <summary>
		/// Text for the world-wide number restriction on the special lot, paired with
		/// DrawableWoldLimitCount.
		/// </summary>
		public string SpecialLotWorldNumberRestrictions { get { return _terms ["SpecialLotWorldNumberRestrictions"]; } }


		/// <summary>
		/// Text for the per-player number restriction on the special lot.
		/// </summary>
		public string SpecialLotPrivateNumberRestrictions { get { return _terms ["SpecialLotPrivateNumberRestrictions"]; } }


		/// <summary>
		/// Bottom text that goes with SpecialLotPrivateNumberRestrictions.
		/// </summary>
		public string SpecialLotPrivateNumberRestrictionsBottomText { get { return _terms ["SpecialLotPrivateNumberRestrictionsBottomText"]; } }


		/// <summary>
		/// なぞ神社くじ引きボタン 【ツイート】.
		/// </summary>
		public string Tweet { get { return _terms ["Tweet"]; } }


		/// <summary>
		/// ツイート定型文 【レアカード取得！】.
		/// </summary>
		public string RareCardGet { get { return _terms ["RareCardGet"]; } }


		/// <summary>
		/// ツイートボタンタッチ 【Tweet】.
		/// </summary>
		public string TweetDialogTitle { get { return _terms ["TweetDialogTitle"]; } }


		/// <summary>
		/// なぞの神社【入場券が__枚使われました"】.
		/// </summary>
		public string TicketConsumedText { get { return _terms ["TicketConsumedText"]; } }


		/// <summary>
		/// なぞの券売機 彩シュー結果【使用可能枚数】.
		/// </summary>
		public string BoxLotResultRemainingText { get { return _terms ["BoxLotResultRemainingText"]; } }


		/// <summary>
		/// なぞの券売機 【CPを消費して引き直す】.
		/// </summary>
		public string UseCpRedraw { get { return _terms ["UseCpRedraw"]; } }


		/// <summary>
		/// Ticket counterpart of UseCpRedraw.
		/// </summary>
		public string TicketRedraw { get { return _terms ["TicketRedraw"]; } }


		/// <summary>
		/// なぞの券売機 引いたカード存在する時【このくじで獲得したカードは＿＿です】.
		/// </summary>
		public string AlreadyCheckCard { get { return _terms ["AlreadyCheckCard"]; } }


		/// <summary>
		/// チェックをしているカードを売却する確認ダイアログ（４枚以上選んでいる時）.
		/// </summary>
		public string WillSellCardsCheck { get { return _terms ["WillSellCardsCheck"]; } }


		/// <summary>
		/// Button text that sells and then draws.
		/// </summary>
		public string SellAndDraw { get { return _terms ["SellAndDraw"]; } }


		/// <summary>
		/// Warning text shown when uncommon cards are selected for sale.
		/// </summary>
		public string WarningSellUnCommon { get { return _terms ["WarningSellUnCommon"]; } }


		/// <summary>
		/// なぞの券売機 「チャンスくじ」.
		/// </summary>
		public string ChanceLotGauge { get { return _terms ["ChanceLotGauge"]; } }


		/// <summary>
		/// なぞの券売機 【MAX】.
		/// </summary>
		public string ChanceLotGaugeMax { get { return _terms ["ChanceLotGaugeMax"]; } }


		/// <summary>
		/// チャンスくじタップ時のトースト【獲得見込み☆◇\n×２からスタート！】.
		/// </summary>
		public string ChanceLotGaugeIncreaseLevel1 { get { return _terms ["ChanceLotGaugeIncreaseLevel1"]; } }


		/// <summary>
		/// チャンスくじタップ時のトースト【獲得見込み☆◇◇\n×４へパワーアップ！】.
		/// </summary>
		public string ChanceLotGaugeIncreaseLevel2 { get { return _terms ["ChanceLotGaugeIncreaseLevel2"]; } }


		/// <summary>
		/// チャンスくじタップ時のトースト【獲得見込み☆☆◇\n×８へパワーアップ！】.
		/// </summary>
		public string ChanceLotGaugeIncreaseLevel3 { get { return _terms ["ChanceLotGaugeIncreaseLevel3"]; } }


		/// <summary>
		/// くじ引き明け 【獲得可能☆☆☆\n×16へパワーアップ！】.
		/// </summary>
		public string ChanceLotGaugeIncreaseLevel4 { get { return _terms ["ChanceLotGaugeIncreaseLevel4"]; } }


		/// <summary>
		/// Message shown when the chance lot reaches its maximum, alongside ChanceLotGaugeMax.
		/// </summary>
		public string ChanceLotMaxMessage { get { return _terms ["ChanceLotMaxMessage"]; } }


		/// <summary>
		/// Button text for drawing the chance lot.
		/// </summary>
		public string DrawChanceLot { get { return _terms ["DrawChanceLot"]; } }


		/// <summary>
		/// Text for the maximum chance lot state.
		/// </summary>
		public string MaxChanceLot { get { return _terms ["MaxChanceLot"]; } }


		/// <summary>
		/// Message for chance lot cards sent to the present box.
		/// </summary>
		public string ChanceLotSendPresentBoxMessage { get { return _terms ["ChanceLotSendPresentBoxMessage"]; } }


		/// <summary>
		/// Box lot lineup title that carries the remaining number.
		/// </summary>
		public string BoxLotLineUpTitleWithRemainingNumber { get { return _terms ["BoxLotLineUpTitleWithRemainingNumber"]; } }


		/// <summary>
		/// 戦争バトルプレイバック  【2倍速】.
		/// </summary>
		public string DoubleSpeed { get { return _terms ["DoubleSpeed"]; } }


		/// <summary>
		/// 戦争バトルプレイバック 【ターン開始時】.
		/// </summary>
		public string BattlePlaybackTurnStart { get { return _terms ["BattlePlaybackTurnStart"]; } }


		/// <summary>
		/// 戦争バトルプレイバック 【[C0FF33FF]なりきるスキル発動[-]】.
		/// </summary>
		public string BattlePlaybackPassiveSkillPhase { get { return _terms ["BattlePlaybackPassiveSkillPhase"]; } }


		/// <summary>
		/// 戦争バトルプレイバック 【[C0FF33FF]エンチャント発動[-]】.
		/// </summary>
		public string BattlePlaybackEnchantPhase { get { return _terms ["BattlePlaybackEnchantPhase"]; } }


		/// <summary>
		/// 戦争バトルプレイバック 【[C0FF33FF]スキル発動[-]】.
		/// </summary>
		public string BattlePlaybackAbilityPhase { get { return _terms ["BattlePlaybackAbilityPhase"]; } }


		/// <summary>
		/// 戦争バトルプレイバック 【[C0FF33FF]奥義発動[-]】.
		/// </summary>
		public string BattlePlaybackVillageSkillPhase { get { return _terms ["BattlePlaybackVillageSkillPhase"]; } }


		/// <summary>
		/// 戦争バトルプレイバック 【プレイ開始】.
		/// </summary>
		public string BattlePlaybackStart { get { return _terms ["BattlePlaybackStart"]; } }


		/// <summary>
		/// Playback text under the key "BattlePlaybackSecretParameter".
		/// </summary>
		public string BattlePlaybackSecretParameter { get { return _terms ["BattlePlaybackSecretParameter"]; } }


		/// <summary>
		/// 戦争バトルプレイバック【一部または全部のアニメーションをスキップ】.
		/// </summary>
		public string BattlePlaybackSkip { get { return _terms ["BattlePlaybackSkip"]; } }


		/// <summary>
		/// Facebook Facebook連携画面 【既にFacebookへのログインが完了しています。】.
		/// </summary>
		public string FacebookAlreadyLoginedMessage { get { return _terms ["FacebookAlreadyLoginedMessage"]; } }


		/// <summary>
		/// Facebook Facebook連携画面 【Facebookへのログインがキャンセルされました。】.
		/// </summary>
		public string FacebookLoginCanceledMessage { get { return _terms ["FacebookLoginCanceledMessage"]; } }


		/// <summary>
		/// Facebook Facebook連携画面 【Facebookへのログインが完了しました。】.
		/// </summary>
		public string FacebookLoginCompleteDialogMessage { get { return _terms ["FacebookLoginCompleteDialogMessage"]; } }


		/// <summary>
		/// AgeConfirmationDialog 【年齢確認しています】.
		/// </summary>
		public string AgeConfirmationTitle { get { return _terms ["AgeConfirmationTitle"]; } }


		/// <summary>
		/// Description text of AgeConfirmationDialog, shown with AgeConfirmationTitle.
		/// </summary>
		public string AgeConfirmationDescription { get { return _terms ["AgeConfirmationDescription"]; } }


		/// <summary>
		/// AgeConfirmationDialog 【ゲーム開始年齢】.
		/// </summary>
		public string AgeConfirmationAgeLabel { get { return _terms ["AgeConfirmationAgeLabel"]; } }


		/// <summary>
		/// AgeConfirmationDialog 【購入可能金額】.
		/// </summary>
		public string AgeConfirmationPurchasableMoneyLabel { get { return _terms ["AgeConfirmationPurchasableMoneyLabel"]; } }


		/// <summary>
		/// AgeConfirmationDialog 【15歳】ゲームの開始年齢.
		/// </summary>
		public string AgeConfirmationAgeFormat { get { return _terms ["AgeConfirmationAgeFormat"]; } }


		/// <summary>
		/// AgeConfirmationDialog 【15歳以上18歳未満】ゲームの開始年齢の範囲.
		/// </summary>
		public string AgeConfirmationAgeRangeFormat { get { return _terms ["AgeConfirmationAgeRangeFormat"]; } }


		/// <summary>
		/// AgeConfirmationDialog 【15歳未満】ゲームの開始年齢の範囲.
		/// </summary>
		public string AgeConfirmationAgeLessFormat { get { return _terms ["AgeConfirmationAgeLessFormat"]; } }


		/// <summary>
		/// AgeConfirmationDialog 【15歳以上】ゲームの開始年齢の範囲.
		/// </summary>
		public string AgeConfirmationAgeGreaterEqualFormat { get { return _terms ["AgeConfirmationAgeGreaterEqualFormat"]; } }


		/// <summary>
		/// AgeConfirmationDialog 【2000円】.
		/// </summary>
		public string AgeConfirmationPurchasableMoneyFormat { get { return _terms ["AgeConfirmationPurchasableMoneyFormat"]; } }


		/// <summary>
		/// AgeConfirmationDialog 【2000円×4回 8000円】.
		/// </summary>
		public string AgeConfirmationPurchasableMoneyLimitFormat { get { return _terms ["AgeConfirmationPurchasableMoneyLimitFormat"]; } }


		/// <summary>
		/// AgeConfirmationDialog 【無制限】.
		/// </summary>
		public string AgeConfirmationPurchasableMoneyLimitless { get { return _terms ["AgeConfirmationPurchasableMoneyLimitless"]; } }


		/// <summary>
		/// 保護者承認メッセージ.
		/// </summary>
		public string AgeConfirmationPurchasableMoneyLimitlessMessage { get { return _terms ["AgeConfirmationPurchasableMoneyLimitlessMessage"]; } }


		/// <summary>
		/// プッシュ通知設定画面 【保存して閉じる】ボタンの文字.
		/// </summary>
		public string PushNotificationSettingSaveButtonLabel { get { return _terms ["PushNotificationSettingSaveButtonLabel"]; } }


		/// <summary>
		/// プッシュ通知設定画面 【一括設定】ボタンの文字.
		/// </summary>
		public string PushNotificationSettingBatchSettingLabel { get { return _terms ["PushNotificationSettingBatchSettingLabel"]; } }


		/// <summary>
		/// プッシュ通知設定画面 【一括設定】ボタンで出る注意文.
		/// </summary>
		public string PushNotificationSettingBatchSettingDescription { get { return _terms ["PushNotificationSettingBatchSettingDescription"]; } }


		/// <summary>
		/// プッシュ通知設定画面 【保存】処理中の確認メッセージ.
		/// </summary>
		public string PushNotificationSettingConfirmationDialogDescription { get { return _terms ["PushNotificationSettingConfirmationDialogDescription"]; } }


		/// <summary>
		/// プッシュ通知設定画面 【保存】完了の確認メッセージ.
		/// </summary>
		public string PushNotificationSettingSavedDialogDescription { get { return _terms ["PushNotificationSettingSavedDialogDescription"]; } }


		/// <summary>
		/// プッシュ通知設定で編集中に設定画面を閉じる時に確認ダイアログ（未保存で閉じようとした場合のみ）.
		/// </summary>
		public string PushNotificationSettingsExitWarning { get { return _terms ["PushNotificationSettingsExitWarning"]; } }


		/// <summary>
		/// チャットで表示されているグループ名.
		/// </summary>
		public string ChatGroupNameWhole { get { return _terms ["ChatGroupNameWhole"]; } }


		/// <summary>
		/// チャットで表示されているグループ名.
		/// </summary>
		public string ChatGroupNameNotice { get { return _terms ["ChatGroupNameNotice"]; } }


		/// <summary>
		/// 新規コメントがありますの表記.
		/// </summary>
		public string ChatPagerDefaultMessage { get { return _terms ["ChatPagerDefaultMessage"]; } }


		/// <summary>
		/// Pager text shown while dragging, one of the pager states next to the default and loading
		/// messages.
		/// </summary>
		public string ChatPagerDraggingMessage { get { return _terms ["ChatPagerDraggingMessage"]; } }


		/// <summary>
		/// Pager text shown while loading.
		/// </summary>
		public string ChatPagerLoadingMessage { get { return _terms ["ChatPagerLoadingMessage"]; } }


		/// <summary>
		/// フォーマット 【MM/dd(ddd)】 01/23(金).
		/// </summary>
		public string ChatMessageDateFormat { get { return _terms ["ChatMessageDateFormat"]; } }


		/// <summary>
		/// Placeholder text for the chat input field.
		/// </summary>
		public string ChatInputPlaceHolder { get { return _terms ["ChatInputPlaceHolder"]; } }


		/// <summary>
		/// Placeholder used when input is disabled. The Legion, WorldTopic and NoGroup variants
		/// below each cover a specific case.
		/// </summary>
		public string ChatInputPlaceHolderDisable { get { return _terms ["ChatInputPlaceHolderDisable"]; } }


		/// <summary>
		/// チャットのタブが一軍の時の入力欄の表示文字.
		/// </summary>
		public string ChatInputPlaceHolderDisableLegionTab { get { return _terms ["ChatInputPlaceHolderDisableLegionTab"]; } }


		/// <summary>
		/// Disabled input placeholder for the world topic tab.
		/// </summary>
		public string ChatInputPlaceHolderDisableWorldTopicTab { get { return _terms ["ChatInputPlaceHolderDisableWorldTopicTab"]; } }


		/// <summary>
		/// Disabled input placeholder used when there is no group.
		/// </summary>
		public string ChatInputPlaceHolderDisableNoGroup { get { return _terms ["ChatInputPlaceHolderDisableNoGroup"]; } }


		/// <summary>
		/// Text keyed "ChatNotEntered".
		/// </summary>
		public string ChatNotEntered { get { return _terms ["ChatNotEntered"]; } }


		/// <summary>
		/// チャットを送ろうとした時に表示文言【コメントを入力してください】.
		/// </summary>
		public string ChatSendEmptyWarningMessage { get { return _terms ["ChatSendEmptyWarningMessage"]; } }


		/// <summary>
		/// Warning message keyed "ChatNotSayWarningMessage", separate from the empty-input warning
		/// above.
		/// </summary>
		public string ChatNotSayWarningMessage { get { return _terms ["ChatNotSayWarningMessage"]; } }


		/// <summary>
		/// Message for moving between chat pages.
		/// </summary>
		public string ChatMovePageMessage { get { return _terms ["ChatMovePageMessage"]; } }


		/// <summary>
		/// Message for closing the chat.
		/// </summary>
		public string ChatCloseMessage { get { return _terms ["ChatCloseMessage"]; } }


		/// <summary>
		/// チャットが更新できなかった時のメッセージ.
		/// </summary>
		public string ChatUpdateMessage { get { return _terms ["ChatUpdateMessage"]; } }


		/// <summary>
		/// Text for the dialog that removes a chat message.
		/// </summary>
		public string ChatRemoveMessageDialogText { get { return _terms ["ChatRemoveMessageDialogText"]; } }


		/// <summary>
		/// Label for the chat board.
		/// </summary>
		public string ChatBoard { get { return _terms ["ChatBoard"]; } }


		/// <summary>
		/// View title for notices.
		/// </summary>
		public string ChatNoticeView { get { return _terms ["ChatNoticeView"]; } }


		/// <summary>
		/// View title keyed "ChatNowView".
		/// </summary>
		public string ChatNowView { get { return _terms ["ChatNowView"]; } }


		/// <summary>
		/// Map label used in chat.
		/// </summary>
		public string ChatMap { get { return _terms ["ChatMap"]; } }


		/// <summary>
		/// Tile report list label, the counterpart of FriendlyAllianceList.
		/// </summary>
		public string AntagonisticAllianceList { get { return _terms ["AntagonisticAllianceList"]; } }


		/// <summary>
		/// タイルレポート用【友好登録リスト】.
		/// </summary>
		public string FriendlyAllianceList { get { return _terms ["FriendlyAllianceList"]; } }


		/// <summary>
		/// タイルレポート用【ボードチャット】.
		/// </summary>
		public string ChatView { get { return _terms ["ChatView"]; } }


		/// <summary>
		/// タイルレポート用【友好ボード】.
		/// </summary>
		public string ChatFriendlyAllianceChatView { get { return _terms ["ChatFriendlyAllianceChatView"]; } }


		/// <summary>
		/// タイルレポート用【コミュニティボード】.
		/// </summary>
		public string ChatAllianceChatView { get { return _terms ["ChatAllianceChatView"]; } }


		/// <summary>
		/// チャットボードボタン.
		/// </summary>
		public string ChatBoardButtonLabel { get { return _terms ["ChatBoardButtonLabel"]; } }


		/// <summary>
		/// Confirm message shown before a shout, paired with the ChatNotShoutReason texts.
		/// </summary>
		public string ChatShoutConfirmMessage { get { return _terms ["ChatShoutConfirmMessage"]; } }


		/// <summary>
		/// ワールドチャットを送ることができない理由 【ワールドチャット回数を使い果たす】.
		/// </summary>
		public string ChatNotShoutReasonCount { get { return _terms ["ChatNotShoutReasonCount"]; } }


		/// <summary>
		/// ワールドチャットが投稿不可になる理由 【連続投稿時間が上限に達する】.
		/// </summary>
		public string ChatNotShoutReasonTime { get { return _terms ["ChatNotShoutReasonTime"]; } }


		/// <summary>
		/// ワールドチャットを送ることができない理由 【サーバー入力禁止中】.
		/// </summary>
		public string ChatNotShoutReasonIdling { get { return _terms ["ChatNotShoutReasonIdling"]; } }


		/// <summary>
		/// Label shown when the unread count reaches its maximum, compared with UnreadChatNum.
		/// </summary>
		public string ChatUnreadMaxLabel { get { return _terms ["ChatUnreadMaxLabel"]; } }


		/// <summary>
		/// Text for switching the chat tab group.
		/// </summary>
		public string ChangeChatTabGroup { get { return _terms ["ChangeChatTabGroup"]; } }


		/// <summary>
		/// チャットタブ(ワールドチャットタブ)【ワールド】.
		/// </summary>
		public string WorldChatView { get { return _terms ["WorldChatView"]; } }


		/// <summary>
		/// チャットタブ(一軍のタブ)【一軍】.
		/// </summary>
		public string LegionChatView { get { return _terms ["LegionChatView"]; } }


		/// <summary>
		/// チャットタブ(1対1のタブ)【1対1】.
		/// </summary>
		public string PrivateChatView { get { return _terms ["PrivateChatView"]; } }


		/// <summary>
		/// チャットタブ未読数【+9.999】.
		/// </summary>
		public string UnreadChatNum { get { return _terms ["UnreadChatNum"]; } }


		/// <summary>
		/// Caution shown when the player has no group.
		/// </summary>
		public string NoGroupCautionMessage { get { return _terms ["NoGroupCautionMessage"]; } }


		/// <summary>
		/// Confirm message before posting a world chat remark.
		/// </summary>
		public string WorldChatRemarkConfirmMessage { get { return _terms ["WorldChatRemarkConfirmMessage"]; } }


		/// <summary>
		/// World chat remark error under the key "WorldChatRemarkMerginErrorMessage", kept distinct
		/// from the generic one.
		/// </summary>
		public string WorldChatRemarkMerginErrorMessage { get { return _terms ["WorldChatRemarkMerginErrorMessage"]; } }


		/// <summary>
		/// Generic world chat remark error.
		/// </summary>
		public string WorldChatRemarkErrorMessage { get { return _terms ["WorldChatRemarkErrorMessage"]; } }


		/// <summary>
		/// Dialog form of the world chat remark error.
		/// </summary>
		public string WorldChatRemarkErrorDialogMessage { get { return _terms ["WorldChatRemarkErrorDialogMessage"]; } }


		/// <summary>
		/// Error text for line breaks in world chat.
		/// </summary>
		public string WorldChatNewLineErrorMessage { get { return _terms ["WorldChatNewLineErrorMessage"]; } }


		/// <summary>
		/// チャット画面で「友好登録」.
		/// </summary>
		public string hInviteUser { get { return _terms ["InviteUser"]; } }


		/// <summary>
		/// Text for searching for a user to invite.
		/// </summary>
		public string SearchInviteUser { get { return _terms ["SearchInviteUser"]; } }


		/// <summary>
		/// Default text of the user search label.
		/// </summary>
		public string UserSearchLabelDefaultText { get { return _terms ["UserSearchLabelDefaultText"]; } }


		/// <summary>
		/// Warning shown when the user name search field is empty.
		/// </summary>
		public string UserSearchEmptyWarningUserName { get { return _terms ["UserSearchEmptyWarningUserName"]; } }


		/// <summary>
		/// Error shown when the user search finds nobody.
		/// </summary>
		public string UserSearchNotFoundErrorMessage { get { return _terms ["UserSearchNotFoundErrorMessage"]; } }


		/// <summary>
		/// チャットグループメニュー タイトル 【グループ情報】.
		/// </summary>
		public string GroupMenuTitle { get { return _terms ["GroupMenuTitle"]; } }


		/// <summary>
		/// Confirm text asked before leaving a group.
		/// </summary>
		public string GroupMenuLeaveConfirmText { get { return _terms ["GroupMenuLeaveConfirmText"]; } }


		/// <summary>
		/// Text shown after the group has been left, following GroupMenuLeaveConfirmText.
		/// </summary>
		public string GroupMenuLeftConfirmText { get { return _terms ["GroupMenuLeftConfirmText"]; } }


		/// <summary>
		/// チャットメニュー 【グループのメニュー】.
		/// </summary>
		public string GroupChatMenuButtonLabel { get { return _terms ["GroupChatMenuButtonLabel"]; } }


		/// <summary>
		/// チャットメニュー 【グループ情報を編集】.
		/// </summary>
		public string GroupChatMenuEditButtonLabel { get { return _terms ["GroupChatMenuEditButtonLabel"]; } }


		/// <summary>
		/// Menu button label for leaving the group.
		/// </summary>
		public string GroupChatMenuLeaveButtonLabel { get { return _terms ["GroupChatMenuLeaveButtonLabel"]; } }


		/// <summary>
		/// チャットメニュー 【所属一覧】.
		/// </summary>
		public string GroupChatMenuMemberButtonLabel { get { return _terms ["GroupChatMenuMemberButtonLabel"]; } }


		/// <summary>
		/// チャットメニュー 【グループを解散】.
		/// </summary>
		public string GroupChatMenuDeleteButtonLabel { get { return _terms ["GroupChatMenuDeleteButtonLabel"]; } }


		/// <summary>
		/// Confirm text asked before deleting a group, followed by GroupMenuDeleteEndConfirmText.
		/// </summary>
		public string GroupMenuDeleteConfirmText { get { return _terms ["GroupMenuDeleteConfirmText"]; } }


		/// <summary>
		/// チャットグループメニュー 本当に解散する確認ダイアログメッセージ【グループを解散しました。】.
		/// </summary>
		public string GroupMenuDeleteEndConfirmText { get { return _terms ["GroupMenuDeleteEndConfirmText"]; } }


		/// <summary>
		/// 14-2-10.チャットグループメニュー/所属一覧ダイアログ  【参加一覧】.
		/// </summary>
		public string GroupChatMemberListView { get { return _terms ["GroupChatMemberListView"]; } }


		/// <summary>
		/// Title label of the member list panel.
		/// </summary>
		public string GroupChatMemberListPanelTitleLabel { get { return _terms ["GroupChatMemberListPanelTitleLabel"]; } }


		/// <summary>
		/// 14-2-10.チャットグループメニュー/所属一覧ダイアログ  【＿＿人】.
		/// </summary>
		public string GroupChatMemberListPanelMemberCountLabel { get { return _terms ["GroupChatMemberListPanelMemberCountLabel"]; } }


		/// <summary>
		/// 14-3-1. チャットグループ作成ダイアログ 【コミュニティを作る】.
		/// </summary>
		public string GroupChatCreateView { get { return _terms ["GroupChatCreateView"]; } }


		/// <summary>
		/// 14-3-13.チャットグループ作成ダイアログ/グループ作成確認ダイアログ 「グループを作りますか？」.
		/// </summary>
		public string GroupChatCreateConfirmText { get { return _terms ["GroupChatCreateConfirmText"]; } }


		/// <summary>
		/// 14-3-14. チャットグループ作成ダイアログ/グループ作成 「グループを作りました。」.
		/// </summary>
		public string GroupChatCreateEndConfirmText { get { return _terms ["GroupChatCreateEndConfirmText"]; } }


		/// <summary>
		/// 【14-2-1.チャットグループメニュー】【編集】.
		/// </summary>
		public string GroupChatEditView { get { return _terms ["GroupChatEditView"]; } }


		/// <summary>
		/// 14-2-15.チャットグループメニュー/グループ編集確認ダイアログ 「グループ情報を編集しますか」.
		/// </summary>
		public string GroupMenuEditConfirmText { get { return _terms ["GroupMenuEditConfirmText"]; } }


		/// <summary>
		/// Text for the auto-addition "On" state on the group edit screen.
		/// </summary>
		public string GroupMenuEditAutoAdditionOn { get { return _terms ["GroupMenuEditAutoAdditionOn"]; } }


		/// <summary>
		/// 14-2-16.チャットグループメニュー/グループ編集完了ダイアログ.
		/// </summary>
		public string GroupMenuEditEndConfirmText { get { return _terms ["GroupMenuEditEndConfirmText"]; } }


		/// <summary>
		/// 14-3-8. チャットグループ作成ダイアログ/参加の一覧/【全員を選択】.
		/// </summary>
		public string GroupChatMemberListSelectAll { get { return _terms ["GroupChatMemberListSelectAll"]; } }


		/// <summary>
		/// 14-3-9. チャットグループ作成ダイアログ/参加の一覧/【全員を解除】.
		/// </summary>
		public string GroupChatMemberListDeselectAll { get { return _terms ["GroupChatMemberListDeselectAll"]; } }


		/// <summary>
		/// Text for the number of selected members in the member list.
		/// </summary>
		public string GroupChatMemberListNumMemberSelect { get { return _terms ["GroupChatMemberListNumMemberSelect"]; } }


		/// <summary>
		/// 14-3-10. チャットグループ作成ダイアログ/コミュニティ名 「ここを入力して下さい。」.
		/// </summary>
		public string GroupChatInputGroupName { get { return _terms ["GroupChatInputGroupName"]; } }


		/// <summary>
		/// Warning shown when the group name is empty on send.
		/// </summary>
		public string GroupChatSendEmptyWarningGroupName { get { return _terms ["GroupChatSendEmptyWarningGroupName"]; } }
	}
}
