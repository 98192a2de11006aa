/*
 * Provides the read-only text properties of the localized content class for registration, opening,
 * take-over, world split/merge, menu, purchase and war screens. Each property returns one entry
 * from the shared _terms collection, looked up with a string literal that matches the property's
 * own name. No getter caches, formats or checks anything: every access does a fresh lookup and
 * returns the stored text as it stands. Placeholders such as {0} and bracketed markup therefore
 * reach the caller unchanged, and the caller must fill or render them. Keys are literals, so
 * renaming a property keeps its key, while changing a literal needs the stored content to carry
 * the new key.
 */
using UnityEngine;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// 言語コンテンツクラス
    /// </summary>
    public partial class Terms
    {
        #region 事前登録画面用

        /// <summary>ユーザー登録依頼ダイアログメッセージ</summary>
        public string PreOpenUserRegisterConfirmationMessage
        {
            // Every read goes to _terms again and nothing is kept between reads, so the result is
            // whatever _terms holds for this key at that moment.
            get
            {
                // The key literal is spelled exactly like the property name. If either side's
                // spelling or case differs, the lookup points at a different entry.
                return _terms["PreOpenUserRegisterConfirmationMessage"];
            }
        }
        /// <summary>利用規約への同意メッセージ</summary>
        public string PreOpenUserRegisterAgreementMessage
        {
            // Agreement text for the terms of use. It is returned as stored, with no trimming or
            // substitution.
            get
            {
                return _terms["PreOpenUserRegisterAgreementMessage"];
            }
        }
        /// <summary>先行登録ボタンラベル</summary>
        public string PreOpenUserRegisterButtonLabel
        {
            // The property has only a getter, so callers can read this label but cannot replace it
            // through the property.
            get
            {
                return _terms["PreOpenUserRegisterButtonLabel"];
            }
        }
        /// <summary>ランダム先行登録ボタンラベル</summary>
        public string PreOpenRandomRegistrationButonLabel
        {
            get
            {
                // The key keeps the property's spelling, including "Buton", character for
                // character, and the stored content must use the same spelling for the lookup to
                // match.
                return _terms["PreOpenRandomRegistrationButonLabel"];
            }
        }
        /// <summary>先行登録ダイアログ（建築不可）</summary>
        public string PreOpenUnableBuildMessage
        {
            // Supplies only the dialog text for the no-building case. When that dialog is shown is
            // decided outside this getter.
            get
            {
                return _terms["PreOpenUnableBuildMessage"];
            }
        }
        /// <summary>先行登録ダイアログ（移住先選択不可）</summary>
        public string PreOpenUnableSelectLegionMessage
        {
            // Supplies only the text for the case where no destination legion can be picked. The
            // condition itself is not checked here.
            get
            {
                return _terms["PreOpenUnableSelectLegionMessage"];
            }
        }
        /// <summary>エリア準備中のダイアログメッセージ</summary>
        public string PreOpenLimitedDialogMessage
        {
            // Dialog body for an area that is not ready yet. It goes under its own key, apart from
            // the other pre-registration messages.
            get
            {
                return _terms["PreOpenLimitedDialogMessage"];
            }
        }
        #endregion


        #region プレイヤー登録シーン

        /// <summary>
        /// 登録に失敗しましたダイアログ
        /// </summary>
        public string DialogRegisterNewGameEnd
        {
            // Text for the registration-failure dialog. This region follows the same
            // name-equals-key pattern as the pre-registration group.
            get
            {
                return _terms["DialogRegisterNewGameEnd"];
            }
        }

        /// <summary>
        /// 初期カード番号
        /// </summary>
        public string InitialFirstCardNumber
        {
            // Despite the "Number" in its name, the value comes back as a string, and nothing here
            // parses it into a numeric type.
            get
            {
                return _terms["InitialFirstCardNumber"];
            }
        }

        /// <summary>
        /// 初期カード番号
        /// </summary>
        public string InitialSecondCardNumber
        {
            // Second of the ordinal card-number entries. Each ordinal has its own fixed key, not a
            // position in a list.
            get
            {
                return _terms["InitialSecondCardNumber"];
            }
        }

        /// <summary>
        /// 初期カード番号
        /// </summary>
        public string InitialThirdCardNumber
        {
            // Third card number, also returned as text.
            get
            {
                return _terms["InitialThirdCardNumber"];
            }
        }

        /// <summary>
        /// おすすめカード番号
        /// </summary>
        public string InitialFourthCardNumber
        {
            // The doc comment calls this the recommended card, but its key continues the same
            // First-to-Fourth ordinal series as the initial cards.
            get
            {
                return _terms["InitialFourthCardNumber"];
            }
        }

        /// <summary>
        /// 初期カード名
        /// </summary>
        public string InitialFirstCardName
        {
            // Card names run parallel to the card numbers. Only the shared ordinal in the key
            // (First, Second, ...) links a name to its number.
            get
            {
                return _terms["InitialFirstCardName"];
            }
        }

        /// <summary>
        /// 初期カード名
        /// </summary>
        public string InitialSecondCardName
        {
            // Second card name. It stays in step with InitialSecondCardNumber only through the
            // shared "Second" ordinal.
            get
            {
                return _terms["InitialSecondCardName"];
            }
        }

        /// <summary>
        /// 初期カード名
        /// </summary>
        public string InitialThirdCardName
        {
            // Third card name, read from its own key like the others.
            get
            {
                return _terms["InitialThirdCardName"];
            }
        }

        /// <summary>
        /// おすすめカード名
        /// </summary>
        public string InitialFourthCardName
        {
            // Name for the fourth card. It pairs with InitialFourthCardNumber and
            // InitialFourthCardComment through the "Fourth" ordinal.
            get
            {
                return _terms["InitialFourthCardName"];
            }
        }

        /// <summary>
        /// 初期カード解説文1枚目
        /// </summary>
        public string InitialFirstCardComment
        {
            // Number, name and comment for a card are three separate keys, so editing one entry
            // leaves the other two unchanged.
            get
            {
                return _terms["InitialFirstCardComment"];
            }
        }

        /// <summary>
        /// 初期カード解説文2枚目
        /// </summary>
        public string InitialSecondCardComment
        {
            // Comment text for the second card.
            get
            {
                return _terms["InitialSecondCardComment"];
            }
        }

        /// <summary>
        /// 初期カード解説文3枚目
        /// </summary>
        public string InitialThirdCardComment
        {
            // Comment text for the third card.
            get
            {
                return _terms["InitialThirdCardComment"];
            }
        }

        /// <summary>
        /// おすすめカード解説文4枚目
        /// </summary>
        public string InitialFourthCardComment
        {
            // Comment for the fourth card, the last entry in this region's ordinal series.
            get
            {
                return _terms["InitialFourthCardComment"];
            }
        }
        #endregion

        #region オープニングシーン

        /// <summary>オープニングスキップボタン</summary>
        public string OpeningSkip
        {
            // Label for the skip button in the opening scene.
            get
            {
                return _terms["OpeningSkip"];
            }
        }

        /// <summary>オープニングの文章</summary>
        public string OpeningFirstSentence
        {
            // The opening text is split across five keys, First to Fifth. Each getter returns one
            // sentence and does not sequence them.
            get
            {
                return _terms["OpeningFirstSentence"];
            }
        }

        /// <summary>オープニングの文章</summary>
        public string OpeningSecondSentence
        {
            // Second opening sentence. Its key differs from the first only by the ordinal word.
            get
            {
                return _terms["OpeningSecondSentence"];
            }
        }

        /// <summary>オープニングの文章</summary>
        public string OpeningThirdSentence
        {
            // Third opening sentence.
            get
            {
                return _terms["OpeningThirdSentence"];
            }
        }

        /// <summary>オープニングの文章</summary>
        public string OpeningFourthSentence
        {
            // Fourth opening sentence.
            get
            {
                return _terms["OpeningFourthSentence"];
            }
        }

        /// <summary>オープニングの文章</summary>
        public string OpeningFifthSentence
        {
            // Fifth and last sentence of the opening series.
            get
            {
                return _terms["OpeningFifthSentence"];
            }
        }
        #endregion

        #region 引き継ぎ画面

        /// <summary>引継ぎ画面上のメッセージ</summary>
        public string TakeOverHeaderMessage
        {
            // Header text at the top of the take-over screen.
            get
            {
                return _terms["TakeOverHeaderMessage"];
            }
        }

        /// <summary>引き継ぎ画面上の案内メッセージ</summary>
        public string TakeOverCautionMessage
        {
            // Guidance text for the same screen, stored apart from the header so each can change
            // on its own.
            get
            {
                return _terms["TakeOverCautionMessage"];
            }
        }

        /// <summary>引き継ぎ画面の依存度が高いワールドの引き継ぎに関する時限性などの告知タイトル</summary>
        public string TakeOverNoticeTitle
        {
            // Notice title. Its body is TakeOverNoticeMessage, under a separate key.
            get
            {
                return _terms["TakeOverNoticeTitle"];
            }
        }

        /// <summary>引き継ぎ画面の依存度が高いワールドの引き継ぎに関する時限性などの告知メッセージ</summary>
        public string TakeOverNoticeMessage
        {
            // Body that goes with TakeOverNoticeTitle. The two keys can be edited independently.
            get
            {
                return _terms["TakeOverNoticeMessage"];
            }
        }

        /// <summary> プレイしていないワールド
        public string TakeOverNotPlayWorld
        {
            // Label for a world the player has not played.
            get
            {
                return _terms["TakeOverNotPlayWorld"];
            }
        }

        /// <summary>メインワールドから引き継ぎを受ける際の本当によろしいですか？ダイアログメッセージ</summary>
        public string TakeOverMainWorldConfirmMessage
        {
            // Confirmation dialog text for receiving a take-over from the main world. Whether the
            // dialog appears is not decided here.
            get
            {
                return _terms["TakeOverMainWorldConfirmMessage"];
            }
        }

        /// <summary>メインワールドラベル</summary>
        public string TakeOverMainWorld
        {
            // Short label for the main world.
            get
            {
                return _terms["TakeOverMainWorld"];
            }
        }

        /// <summary>引き継ぎ確認画面上のメッセージ</summary>
        public string TakeOverConfirmationHeaderMessage
        {
            // Header text for the take-over confirmation screen, kept apart from the
            // non-confirmation header TakeOverHeaderMessage.
            get
            {
                return _terms["TakeOverConfirmationHeaderMessage"];
            }
        }

        /// <summary>引き継ぎ後ラベル</summary>
        public string TakeOverAfterWorld
        {
            // Label for the after-take-over state.
            get
            {
                return _terms["TakeOverAfterWorld"];
            }
        }

        /// <summary>メインワールドの全カード</summary>
        public string TakeOverAllCardsOfMainWorld
        {
            // Label for all cards of the main world.
            get
            {
                return _terms["TakeOverAllCardsOfMainWorld"];
            }
        }

        /// <summary>サブワールドのカード</summary>
        public string TakeOverCardsOfSubWorldInfo
        {
            // Label for cards belonging to a sub world.
            get
            {
                return _terms["TakeOverCardsOfSubWorldInfo"];
            }
        }

        /// <summary>引き継ぎ対象のアイテムなし</summary>
        public string NoTakeOverItemsMessage
        {
            // Empty-state message for when there are no items to take over. The card case uses
            // NoTakeOverCardsMessage instead.
            get
            {
                return _terms["NoTakeOverItemsMessage"];
            }
        }

        /// <summary>引き継ぎ対象のカードなし</summary>
        public string NoTakeOverCardsMessage
        {
            // Empty-state message for when there are no cards to take over. This getter does not
            // choose between the two empty cases.
            get
            {
                return _terms["NoTakeOverCardsMessage"];
            }
        }

        /// <summary>引き継ぎ確認に戻る</summary>
        public string BackToTakeOverConfirmation
        {
            // Button text for returning to take-over confirmation.
            get
            {
                return _terms["BackToTakeOverConfirmation"];
            }
        }

        /// <summary>カード不足</summary>
        public string TakeOverLackCardMessage
        {
            // Message for the card-shortage case. The shortage is not computed here.
            get
            {
                return _terms["TakeOverLackCardMessage"];
            }
        }

        /// <summary>カード化対象外のため設定できないメッセージ (共通)</summary>
        public string TakeOverSetCardWarningMessage
        {
            // The doc comment marks this text as shared. The getter has no notion of its caller
            // and returns the same entry everywhere.
            get
            {
                return _terms["TakeOverSetCardWarningMessage"];
            }
        }

        /// <summary>ここにカードをドラッグしてください。</summary>
        public string TakeOverDragHereToCard
        {
            // Drop-target hint text for dragging a card onto a slot.
            get
            {
                return _terms["TakeOverDragHereToCard"];
            }
        }

        /// <summary>枚</summary>
        public string TakeOverCardsCount
        {
            // Returns only the counter-unit text with no number attached. Joining it to a count,
            // for example 3 with 枚 into 3枚, is not done here.
            get
            {
                return _terms["TakeOverCardsCount"];
            }
        }

        /// <summary>ようこそ[ユーザー名]～さん。</summary>
        public string TakeOverWelcomeMessage
        {
            // The doc comment shows a bracketed user-name slot. The stored template is returned
            // untouched, so any name substitution applies to the returned string.
            get
            {
                return _terms["TakeOverWelcomeMessage"];
            }
        }

        /// <summary>ようこそ[ユーザー名]～さん。版権は警備兵に成りすまして見事に警備に戻ったんだってよ！</summary>
        public string TakeOverWelcomeMessage2
        {
            // A second welcome variant under its own key. Both variants exist side by side, and
            // this getter does not choose between them.
            get
            {
                return _terms["TakeOverWelcomeMessage2"];
            }
        }

        /// <summary>[EFEFF4]引き継ぎ時は[BC0404FF]【一部のアイテムとカード化したキャラ以外は】離したワールドのユーザーデータが復元されます。[-]詳しくは[areuhttp://news.example/notice]インゲームニュース[-]をご確認ください。</summary>
        public string TakeOverWarningMessage
        {
            // The doc comment shows bracketed markup in the text. The getter passes such tags
            // through unchanged and leaves them to whatever renders the string.
            get
            {
                return _terms["TakeOverWarningMessage"];
            }
        }

        /// <summary>総合SRカード数</summary>
        public string TakeOverImportantCardsOfSR
        {
            // Label for the SR card count.
            get
            {
                return _terms["TakeOverImportantCardsOfSR"];
            }
        }

        /// <summary>驚異of戦力カード数</summary>
        public string TakeOverImportantCardsOfCombatPower
        {
            // Label for the count of cards counted by the threat-of-strength measure named in the
            // doc comment.
            get
            {
                return _terms["TakeOverImportantCardsOfCombatPower"];
            }
        }

        /// <summary>引き継ぎの際の無課金者周知文言
        public string TakeOverImportantCardsDialogMessage
        {
            // Notice text shown during take-over, per the doc comment, to players who have not
            // paid.
            get
            {
                return _terms["TakeOverImportantCardsDialogMessage"];
            }
        }
        /// <summary>重要カードカード化により削除対象警告</summary>
        public string TakeOverImportantCardsCautionMessage
        {
            // Warning that important cards are deletion targets when turned into cards.
            get
            {
                return _terms["TakeOverImportantCardsCautionMessage"];
            }
        }
        /// <summary>カード化により削除される対象への通知文言</summary>
        public string TakeOverDeleteCardsCautionMessage
        {
            // Notice to targets that will be deleted by turning into cards. It is separate from
            // the important-card warning so the two can differ.
            get
            {
                return _terms["TakeOverDeleteCardsCautionMessage"];
            }
        }
        /// <summary>驚異of戦力算出方法説明</summary>
        public string TakeOverRewardDetailGuideMessage
        {
            // Guide text explaining how the strength figure is calculated. The calculation itself
            // is not part of this getter.
            get
            {
                return _terms["TakeOverRewardDetailGuideMessage"];
            }
        }


        /// <summary>引き継ぎ後ユーザーさんようこそ[ユーザー名]～さん。報酬あげてもういいから尻尾で論破してよ！</summary>
        public string RewardWelcomeMessage
        {
            // The doc comment shows a bracketed user-name slot here as well. The returned template
            // still needs the name filled in.
            get
            {
                return _terms["RewardWelcomeMessage"];
            }
        }

        #endregion

        #region 分割統合コンテンツ

        /// <summary>ワールド選択画面ワールドだけ新規登録で遊ぶボタンラベル</summary>
        public string StartToNewRegistration
        {
            // Button label on the world selection screen for playing with a new registration.
            get
            {
                return _terms["StartToNewRegistration"];
            }
        }

        /// <summary>分割統合説明画面確認ダイアログメッセージ</summary>
        public string SplitUnionConfirmDialogMessage
        {
            // Confirmation dialog body for the split/merge explanation screen.
            get
            {
                return _terms["SplitUnionConfirmDialogMessage"];
            }
        }

        /// <summary>分割統合説明画面確認ダイアログチェックボックスメッセージ</summary>
        public string SplitUnionConfirmDialogCheckBoxMessage
        {
            // Checkbox text for that same dialog. It has its own key, so the body and the checkbox
            // wording change independently.
            get
            {
                return _terms["SplitUnionConfirmDialogCheckBoxMessage"];
            }
        }

        /// <summary>ワールド選択画面で表示されるワールド名フォーマット</summary>
        public string WorldSelectionNameFormat
        {
            // Although named as a format, the raw pattern is returned without being filled. Any
            // placeholders must be filled before display.
            get
            {
                return _terms["WorldSelectionNameFormat"];
            }
        }


        /// <summary>初期ワールド、残りXX分でゲームスタート</summary>
        public string WorldPlayStartIn
        {
            // The doc comment refers to minutes remaining. No minute value is inserted here, so
            // the caller must compose it.
            get
            {
                return _terms["WorldPlayStartIn"];
            }
        }

        /// <summary>ワールド選択画面上のページタイトル</summary>
        public string WorldSelectionPageTitle
        {
            // Page title for the world selection screen.
            get
            {
                return _terms["WorldSelectionPageTitle"];
            }
        }


        /// <summary>分割統合案内画面　ゲーム開始日未定メッセージ</summary>
        public string SplitUnionNoticeMessage
        {
            // Message for an undecided start date on the split/merge guide screen.
            get
            {
                return _terms["SplitUnionNoticeMessage"];
            }
        }

        /// <summary>分割統合登録動線 ゲーム開始日未定メッセージ</summary>
        public string SplitWorldRegistrationNoticeMessage
        {
            // Similar undecided-start-date message, but under a different key for the registration
            // flow, so the two screens can show different wording.
            get
            {
                return _terms["SplitWorldRegistrationNoticeMessage"];
            }
        }

        /// <summary>おすすめバルーン表示文字 おすすめ</summary>
        public string RecommendedBalloonText
        {
            // Text for the recommended balloon.
            get
            {
                return _terms["RecommendedBalloonText"];
            }
        }

        /// <summary>CP無料表示文字 無料</summary>
        public string TakeOverFreeCPText
        {
            // Text marking a CP cost as free in the take-over flow.
            get
            {
                return _terms["TakeOverFreeCPText"];
            }
        }


        /// <summary>分割統合案内画面 説明画面 文言１
        public string AdvancedWorldInfo0
        {
            // Info texts use zero-based suffixes (0, 1), unlike the First-to-Fifth words in the
            // opening keys. Each suffix is a fixed literal and is never computed.
            get
            {
                return _terms["AdvancedWorldInfo0"];
            }
        }

        /// <summary>分割統合説明画面文言２
        public string AdvancedWorldInfo1
        {
            // Second info text, suffix 1.
            get
            {
                return _terms["AdvancedWorldInfo1"];
            }
        }


        /// <summary>分割統合案内画面 説明画面 案内文１
        public string AdvancedWorldNoticeMessage0
        {
            // Notice texts follow the same zero-based numbering as the info texts.
            get
            {
                return _terms["AdvancedWorldNoticeMessage0"];
            }
        }

        /// <summary>分割統合説明画面案内文２
        public string AdvancedWorldNoticeMessage1
        {
            // Second notice text, suffix 1.
            get
            {
                return _terms["AdvancedWorldNoticeMessage1"];
            }
        }

        /// <summary>分割統合引継ぎ案内画面案内文
        public string AdvancedWorldTakeOverGuide0
        {
            // The take-over guide texts use suffixes 0 through 6, each as its own property. There
            // is no loop or index lookup across them.
            get
            {
                return _terms["AdvancedWorldTakeOverGuide0"];
            }
        }

        /// <summary>分割統合引継ぎ案内画面案内文
        public string AdvancedWorldTakeOverGuide1
        {
            // Guide text with suffix 1.
            get
            {
                return _terms["AdvancedWorldTakeOverGuide1"];
            }
        }

        /// <summary>分割統合引継ぎ案内画面案内文
        public string AdvancedWorldTakeOverGuide2
        {
            // Guide text with suffix 2.
            get
            {
                return _terms["AdvancedWorldTakeOverGuide2"];
            }
        }

        /// <summary>分割統合引継ぎ案内画面案内文
        public string AdvancedWorldTakeOverGuide3
        {
            // Guide text with suffix 3.
            get
            {
                return _terms["AdvancedWorldTakeOverGuide3"];
            }
        }

        /// <summary>分割統合引継ぎ案内画面案内文
        public string AdvancedWorldTakeOverGuide4
        {
            // Guide text with suffix 4.
            get
            {
                return _terms["AdvancedWorldTakeOverGuide4"];
            }
        }

        /// <summary>分割統合引継ぎ案内画面案内文
        public string AdvancedWorldTakeOverGuide5
        {
            // Guide text with suffix 5.
            get
            {
                return _terms["AdvancedWorldTakeOverGuide5"];
            }
        }

        /// <summary>分割統合引継ぎ案内画面案内文
        public string AdvancedWorldTakeOverGuide6
        {
            // Guide text with suffix 6, the last of the guide series.
            get
            {
                return _terms["AdvancedWorldTakeOverGuide6"];
            }
        }

        /// <summary>分割統合引継ぎ案内少年前半部分確認ダイアログ本文
        public string AdvancedWorldTakeOverConfirmDialogText10
        {
            // Confirmation-dialog keys use two-digit suffixes: 10, 11 and 12 form one group, and
            // 20, 21 and 22 another. Each key is a separate literal.
            get
            {
                return _terms["AdvancedWorldTakeOverConfirmDialogText10"];
            }
        }

        /// <summary>分割統合引継ぎ案内少年後半部分確認ダイアログ本文
        public string AdvancedWorldTakeOverConfirmDialogText11
        {
            // Suffix 11 of the first dialog group.
            get
            {
                return _terms["AdvancedWorldTakeOverConfirmDialogText11"];
            }
        }

        /// <summary>分割統合引継ぎ案内少年前半部分確認ダイアログ本文
        public string AdvancedWorldTakeOverConfirmDialogText12
        {
            // Suffix 12 of the first dialog group.
            get
            {
                return _terms["AdvancedWorldTakeOverConfirmDialogText12"];
            }
        }

        /// <summary>分割統合引継ぎ案内少統前半部分確認ダイアログ本文
        public string AdvancedWorldTakeOverConfirmDialogText20
        {
            // Suffix 20, which starts the second dialog group.
            get
            {
                return _terms["AdvancedWorldTakeOverConfirmDialogText20"];
            }
        }
        /// <summary>分割統合引継ぎ案内少統後半部分確認ダイアログ本文
        public string AdvancedWorldTakeOverConfirmDialogText21
        {
            // Suffix 21 of the second group.
            get
            {
                return _terms["AdvancedWorldTakeOverConfirmDialogText21"];
            }
        }
        /// <summary>分割統合引継ぎ案内少統前半部分確認ダイアログ本文
        public string AdvancedWorldTakeOverConfirmDialogText22
        {
            // Suffix 22, the last key of the split/merge region.
            get
            {
                return _terms["AdvancedWorldTakeOverConfirmDialogText22"];
            }
        }
        #endregion

        #region 各種本文など
        /// <summary>
        /// 
        /// 「メインとなるワールドのデータ設定してね」 
        /// </summary>
        public string PleaseSetMainData
        {
            // Prompt asking the player to set the main world's data.
            get
            {
                return _terms["PleaseSetMainData"];
            }
        }
        /// <summary>
        /// 
        /// 「登録完了しました」
        /// </summary>
        public string RegistrationComplete
        {
            // Message confirming that registration has finished.
            get
            {
                return _terms["RegistrationComplete"];
            }
        }

        /// <summary>
        /// Unlike its neighbours, this property has no doc comment, but it follows the same
        /// read-only lookup pattern.
        /// </summary>
        public string Quest
        {
            get
            {
                return _terms["Quest"];
            }
        }

        #endregion


        #region メニューダイアログ

        /// <summary>
        /// 
        /// 「報告」
        /// </summary>
        public string Report
        {
            // Labels in this region are for the menu dialog. This one is the report entry.
            get
            {
                return _terms["Report"];
            }
        }

        /// <summary>
        /// 
        /// 「メール」
        /// </summary>
        public string Mail
        {
            // Menu label for mail.
            get
            {
                return _terms["Mail"];
            }
        }

        /// <summary>
        /// 
        /// 「登録する」
        /// </summary>
        public string AddBlackList
        {
            // The doc text is a generic "register" label. The AddBlackList key is what selects it,
            // so it serves the blacklist action.
            get
            {
                return _terms["AddBlackList"];
            }
        }
        /// <summary>
        /// 
        /// 「解除する」
        /// </summary>
        public string DeleteBlackList
        {
            // Counterpart of AddBlackList for removing an entry, under its own key.
            get
            {
                return _terms["DeleteBlackList"];
            }
        }

        /// <summary>
        /// 「管理画面へ」
        /// </summary>
        public string ManageBlackList
        {
            // Label for moving to the management screen.
            get
            {
                return _terms["ManageBlackList"];
            }
        }

        /// <summary>
        /// 
        /// 「ブラックリストに登録しますか？」
        /// </summary>
        public string AddBlackListDialogConfirmationMessage
        {
            // Confirmation prompt shown before adding to the blacklist.
            get
            {
                return _terms["AddBlackListDialogConfirmationMessage"];
            }
        }

        /// <summary>
        /// 
        /// 「ブラックリストを解除しますか？」
        /// </summary>
        public string DeleteBlackListDialogConfirmationMessage
        {
            // Confirmation prompt shown before removing from the blacklist.
            get
            {
                return _terms["DeleteBlackListDialogConfirmationMessage"];
            }
        }

        /// <summary>
        /// 
        /// 「登録しました」
        /// </summary>
        public string AddedBlackListMessage
        {
            // Result message after adding. Adding, removing and failing each have their own key.
            get
            {
                return _terms["AddedBlackListMessage"];
            }
        }

        /// <summary>
        /// 
        /// 「解除しました」
        /// </summary>
        public string DeletedBlackListMessage
        {
            // Result message after removing.
            get
            {
                return _terms["DeletedBlackListMessage"];
            }
        }

        /// <summary>
        /// 
        /// 「登録できませんでした」
        /// </summary>
        public string OverBlackListMessage
        {
            // Message for when registering could not be done. The getter does not know why it
            // failed.
            get
            {
                return _terms["OverBlackListMessage"];
            }
        }

        /// <summary>
        /// 
        /// 「個別チャット」
        /// </summary>
        public string PrivateChat
        {
            // Menu label for private chat.
            get
            {
                return _terms["PrivateChat"];
            }
        }

        /// <summary>
        /// 
        /// 「ランキング」
        /// </summary>
        public string Ranking
        {
            // Menu label for ranking.
            get
            {
                return _terms["Ranking"];
            }
        }

        /// <summary>
        /// 
        /// 「プロフィール」
        /// </summary>
        public string Profile
        {
            // Menu label for the profile.
            get
            {
                return _terms["Profile"];
            }
        }

        /// <summary>呼称プロフィールボタンラベル</summary>
        public string DesignationProfile
        {
            // Label for a profile button that is separate from the plain Profile label.
            get
            {
                return _terms["DesignationProfile"];
            }
        }

        /// <summary>運営ヘルプへボタンラベル</summary>
        public string Help
        {
            // Label for the support help button.
            get
            {
                return _terms["Help"];
            }
        }

        /// <summary>
        /// 
        /// 「インゲームニュース」
        /// </summary>
        public string InGameNews
        {
            // Menu label for in-game news.
            get
            {
                return _terms["InGameNews"];
            }
        }


        #endregion

        #region CP購入画面

        /// <summary>ステップアップガイダンスボタンラベル</summary>
        public string DoActivation
        {
            // Label for the step-up guidance button in the CP purchase region.
            get
            {
                return _terms["DoActivation"];
            }
        }

        /// <summary>
        /// 「信用ポイント保護」ボタンメッセージ
        /// </summary>
        public string ActivationBtnMessage
        {
            // Button message for protecting credit points.
            get
            {
                return _terms["ActivationBtnMessage"];
            }
        }

        /// <summary>
        /// 「ステップアップガイダンスを利用することで、信用ポイントやカードを保護できます。」
        /// </summary>
        public string ActivationMessage
        {
            // Main guidance message. The shorter note beneath it is ActivationSubMessage.
            get
            {
                return _terms["ActivationMessage"];
            }
        }

        /// <summary>
        /// 「本人確認書類が必要となります。」
        /// </summary>
        public string ActivationSubMessage
        {
            // Secondary note that goes with ActivationMessage.
            get
            {
                return _terms["ActivationSubMessage"];
            }
        }

        /// <summary>
        /// 「既に有効化済みです」
        /// </summary>
        public string AlreadyActivated
        {
            // One of three activation outcome texts: already activated, failed or succeeded. The
            // getter does not know which outcome occurred.
            get
            {
                return _terms["AlreadyActivated"];
            }
        }

        /// <summary>
        /// 「有効化に失敗しました」
        /// </summary>
        public string ActivationFailed
        {
            // Outcome text for a failed activation.
            get
            {
                return _terms["ActivationFailed"];
            }
        }

        /// <summary>
        /// 「有効化に成功しました」
        /// </summary>
        public string ActivationSuccess
        {
            // Outcome text for a successful activation.
            get
            {
                return _terms["ActivationSuccess"];
            }
        }

        /// <summary>
        /// 「機種移行・引き継ぎができなくなります」
        /// </summary>
        public string CautionCpBuyNoActivation
        {
            // Caution shown about buying CP without activation.
            get
            {
                return _terms["CautionCpBuyNoActivation"];
            }
        }

        #endregion


        #region アカウント設定バルーン

        /// <summary>
        /// 「アカウント設定が行われずにアプリを削除しまうと、これまで進めた冒険や登録したプレイヤー名が消えてしまいます。異常な様子の時は再度アプリの再起動、強制ログインを試してみてください」
        /// </summary>
        public string SettingAccountMessage
        {
            // Main message of the account-setting balloon.
            get
            {
                return _terms["SettingAccountMessage"];
            }
        }

        /// <summary>
        /// 「ゲーム開始メール、続けて遊べるログインパスワード、引き継げる確認コードを送信いたします。」
        /// </summary>
        public string SettingAccountSubMessage
        {
            // Follow-up line of the same balloon, under a separate key.
            get
            {
                return _terms["SettingAccountSubMessage"];
            }
        }

        #endregion

        #region 画面タイトル
        
        /// <summary>
        /// 地図画面タイトル
        /// </summary>
        public string Title
        {
            // The bare key "Title" is used for the map screen title, per the doc comment. Other
            // titles carry a Title_ prefix and a suffix.
            get
            {
                return _terms["Title"];
            }
        }

        /// <summary>
        /// ワールド選択
        /// </summary>
        public string Title_WorldSelection
        {
            // Title_ and SubTitle_ keys with the same suffix form pairs. Each side is a separate
            // entry.
            get
            {
                return _terms["Title_WorldSelection"];
            }
        }

        /// <summary>
        /// 「やりたいゲームスタイルにあわせて、メインのワールドを選ぼう！離したワールドの進度が[002060ED]アイテム[-]・[002060ED]施試設や採掘場の位置・敵国の情報系[-]としてそのまま継承されます。」
        /// </summary>
        public string SubTitle_WorldSelection
        {
            // The doc comment shows bracketed markup inside this text. It is returned unprocessed.
            get
            {
                return _terms["SubTitle_WorldSelection"];
            }
        }

        /// <summary>
        /// 「機種変更・引き継ぎ」
        /// </summary>
        public string Title_WorldSwitching
        {
            // Title for the device-change and take-over screen.
            get
            {
                return _terms["Title_WorldSwitching"];
            }
        }


        /// <summary>
        /// 「引き継ぎを受けるワールドを選ぼう」
        /// </summary>
        public string SubTitle_WorldSwitching
        {
            // Subtitle that pairs with Title_WorldSwitching by sharing the suffix.
            get
            {
                return _terms["SubTitle_WorldSwitching"];
            }
        }

        /// <summary>
        /// 建築選択確認画面上のヘッダ
        /// </summary>
        public string Header_ConstructionInformation
        {
            // Header_ keys hold screen headers. This one is for the construction confirmation
            // screen.
            get
            {
                return _terms["Header_ConstructionInformation"];
            }
        }

        /// <summary>
        /// 建築選択画面上のヘッダ
        /// </summary>
        public string Header_ConstructionMenu
        {
            // Header for the construction selection screen.
            get
            {
                return _terms["Header_ConstructionMenu"];
            }
        }

        /// <summary>
        /// 拠点名設定画面上のヘッダ
        /// </summary>
        public string Header_VillageNameRegister
        {
            // Header for the screen that sets a base's name.
            get
            {
                return _terms["Header_VillageNameRegister"];
            }
        }

        /// <summary>
        /// 座標入力画面上のヘッダ
        /// </summary>
        public string Header_InputAxis
        {
            // Header for the coordinate input screen.
            get
            {
                return _terms["Header_InputAxis"];
            }
        }

        /// <summary>
        /// しおり登録画面上のヘッダ
        /// </summary>
        public string Header_BookmarkRegister
        {
            // Header for the bookmark registration screen.
            get
            {
                return _terms["Header_BookmarkRegister"];
            }
        }

        /// <summary>
        /// しおり一覧画面上のヘッダ
        /// </summary>
        public string Header_Bookmarks
        {
            // Header for the bookmark list.
            get
            {
                return _terms["Header_Bookmarks"];
            }
        }

        /// <summary>
        /// 移動先拠点変更画面上のヘッダ
        /// </summary>
        public string Header_MoveTerritoryBase
        {
            // Header for changing the destination base.
            get
            {
                return _terms["Header_MoveTerritoryBase"];
            }
        }

        /// <summary>
        /// 派兵情報選択画面上のヘッダ
        /// </summary>
        public string Header_DispatchInformation
        {
            // Header for the dispatch information selection screen.
            get
            {
                return _terms["Header_DispatchInformation"];
            }
        }

        /// <summary>
        /// 派兵指示画面上のヘッダ
        /// </summary>
        public string Header_Dispatch
        {
            // Header for the dispatch command screen.
            get
            {
                return _terms["Header_Dispatch"];
            }
        }

        /// <summary>
        /// デッキ編成・戦術画面のタイトル
        /// </summary>
        public string Title_Deck
        {
            // Title for the deck and tactics screen. Per-mode deck titles follow under their own
            // keys.
            get
            {
                return _terms["Title_Deck"];
            }
        }


        /// <summary>
        /// デッキ編成・戦術:決闘デッキ編成画面のタイトル
        /// </summary>
        public string Title_DuelDeck
        {
            // Deck title for the duel mode.
            get
            {
                return _terms["Title_DuelDeck"];
            }
        }


        /// <summary>
        /// デッキ編成・戦術:出陣デッキ編成画面のタイトル
        /// </summary>
        public string Title_WarDeck
        {
            // Deck title for the war mode.
            get
            {
                return _terms["Title_WarDeck"];
            }
        }

        /// <summary>
        /// デッキ編成:争乱デッキ編成画面のタイトル
        /// </summary>
        public string Title_StrifeDeck
        {
            // Deck title for the strife mode.
            get
            {
                return _terms["Title_StrifeDeck"];
            }
        }

        /// <summary>
        /// デッキ編成・戦術:秘窟デッキ編成画面のタイトル
        /// </summary>
        public string Title_DungeonDeck
        {
            // Deck title for the dungeon mode.
            get
            {
                return _terms["Title_DungeonDeck"];
            }
        }


        /// <summary>
        /// デッキ編成:塔デッキ編成画面のタイトル
        /// </summary>
        public string Title_TowerDeck
        {
            // Deck title for the tower mode.
            get
            {
                return _terms["Title_TowerDeck"];
            }
        }

        /// <summary>
        /// 「部隊選択」
        /// </summary>
        public string Header_SelectOrganizationTroopUnits
        {
            // Header used when selecting units.
            get
            {
                return _terms["Header_SelectOrganizationTroopUnits"];
            }
        }
        
        /// <summary>
        /// 「拠点選択」
        /// </summary>
        public string Header_SelectOrganizationTroopVillages
        {
            // Header used when selecting bases.
            get
            {
                return _terms["Header_SelectOrganizationTroopVillages"];
            }
        }

        /// <summary>
        /// This property has no doc comment, but it still uses the same getter-only lookup keyed by
        /// its own name.
        /// </summary>
        public string Title_Union
        {
            get
            {
                return _terms["Title_Union"];
            }
        }

        /// <summary>
        /// 「秘窟」
        /// </summary>
        public string Title_Dungeon
        {
            // Dungeon title. Its descriptive text is the paired SubTitle_Dungeon.
            get
            {
                return _terms["Title_Dungeon"];
            }
        }

        /// <summary>
        /// 「カードへ攻撃を仕掛け入手したカードはデッキセットだけでなくカード化して手元に残すことができます。」
        /// </summary>
        public string SubTitle_Dungeon
        {
            // Description paired with Title_Dungeon.
            get
            {
                return _terms["SubTitle_Dungeon"];
            }
        }


        /// <summary>
        /// 「決闘」
        /// </summary>
        public string Title_Duel
        {
            // Duel title.
            get
            {
                return _terms["Title_Duel"];
            }
        }

        /// <summary>
        /// 「各地に在住の挑戦者と試合を行い、挑戦者ランキングを競い合うシステムです。信用できる挑戦者には配下希望を与え、配下にすることができます。」
        /// </summary>
        public string SubTitle_Duel
        {
            // Description text for the duel screen.
            get
            {
                return _terms["SubTitle_Duel"];
            }
        }


        /// <summary>
        /// 「連撃」
        /// </summary>
        public string Title_ChainDuel
        {
            // Chain-duel title.
            get
            {
                return _terms["Title_ChainDuel"];
            }
        }

        /// <summary>
        /// 「現在試合中の決闘者と連続で決闘し、秘窟のカードを獲得していきましょう！」
        /// </summary>
        public string SubTitle_ChainDuel
        {
            // Description text for chain duels.
            get
            {
                return _terms["SubTitle_ChainDuel"];
            }
        }


        /// <summary>
        /// 「決闘者リーグ」
        /// </summary>
        public string Title_LeagueDuel
        {
            // League-duel title.
            get
            {
                return _terms["Title_LeagueDuel"];
            }
        }

        /// <summary>
        /// 「リーグは同じ日時に参加条件を満たした決闘者が参加できるリーグアタック方式の挑戦イベントです。決闘時間を決めて、同時刻に開始される決闘にチャレンジし、挑戦ポイントを稼ぎます。」
        /// </summary>
        public string SubTitle_LeagueDuel
        {
            // Longer league description, kept under its own SubTitle_ key.
            get
            {
                return _terms["SubTitle_LeagueDuel"];
            }
        }


        /// <summary>
        /// 「決闘者リーグ」
        /// </summary>
        public string Title_LeagueDuelChangeOrder
        {
            // Shares its doc text with Title_LeagueDuel, but the key is distinct, so the stored
            // values may differ.
            get
            {
                return _terms["Title_LeagueDuelChangeOrder"];
            }
        }


        /// <summary>
        /// 「出陣」
        /// </summary>
        public string Title_War
        {
            // Same doc text as SubTitle_War, but the two keys are separate entries.
            get
            {
                return _terms["Title_War"];
            }
        }

        /// <summary>
        /// 「出陣」
        /// </summary>
        public string SubTitle_War
        {
            // Subtitle paired with Title_War through the shared suffix.
            get
            {
                return _terms["SubTitle_War"];
            }
        }


        /// <summary>
        /// 「争乱」
        /// </summary>
        public string Title_Strife
        {
            // Title for strife, paired with SubTitle_Strife.
            get
            {
                return _terms["Title_Strife"];
            }
        }

        /// <summary>
        /// 「争乱」
        /// </summary>
        public string SubTitle_Strife
        {
            // Subtitle for strife. Identical doc text does not make the two keys share a value.
            get
            {
                return _terms["SubTitle_Strife"];
            }
        }


        /// <summary>
        /// 「商店」
        /// </summary>
        public string Title_Shop
        {
            // Title for the shop.
            get
            {
                return _terms["Title_Shop"];
            }
        }

        /// <summary>
        /// 「ガチャやPUで使用できるアイテムや材料を集める場所です。種類毎にアイテムは希少価値が変わり、獲得ポイントなども異なります。入手しにくいアイテムを入手することでより強力なガチャや様々な交換に挑戦できます。」
        /// </summary>
        public string SubTitle_Shop
        {
            // Description for the shop screen.
            get
            {
                return _terms["SubTitle_Shop"];
            }
        }


        /// <summary>
        /// 「褒魔の交換所」
        /// </summary>
        public string Title_MedalShop
        {
            // Title for the medal exchange.
            get
            {
                return _terms["Title_MedalShop"];
            }
        }

        /// <summary>
        /// 「褒魔の交換所」
        /// </summary>
        public string SubTitle_MedalShop
        {
            // Subtitle for the medal exchange, read from its own key.
            get
            {
                return _terms["SubTitle_MedalShop"];
            }
        }


        /// <summary>
        /// 「定期報酬一覧」
        /// </summary>
        public string Title_PresentBox
        {
            // Title for the periodic reward list.
            get
            {
                return _terms["Title_PresentBox"];
            }
        }

        /// <summary>
        /// 「定期報酬一覧」
        /// </summary>
        public string SubTitle_PresentBox
        {
            // Subtitle for the same list.
            get
            {
                return _terms["SubTitle_PresentBox"];
            }
        }

        /// <summary>
        /// 「信用ポイント購入」
        /// </summary>
        public string Title_ChargeCP
        {
            // Title for the CP purchase screen.
            get
            {
                return _terms["Title_ChargeCP"];
            }
        }

        /// <summary>
        /// 「Coin Assault内で使用する仮想通貨、信用ポイントです。回復アイテムの使用や移動短縮に使うことができます。」
        /// </summary>
        public string SubTitle_ChargeCP
        {
            // Description of CP for the purchase screen.
            get
            {
                return _terms["SubTitle_ChargeCP"];
            }
        }


        /// <summary>
        /// 「地域選択」
        /// </summary>
        public string Title_LocationSelection
        {
            // Title for region selection.
            get
            {
                return _terms["Title_LocationSelection"];
            }
        }


        /// <summary>
        /// 「地域選択」の確認画面
        /// </summary>
        public string Title_LocationConfirm
        {
            // Title for the region selection confirmation, kept separate from the selection title
            // itself.
            get
            {
                return _terms["Title_LocationConfirm"];
            }
        }

        /// <summary>
        /// 「一度決まった地域は移住しない限り変更できません」
        /// </summary>
        public string SubTitle_LocationSelection
        {
            // Note that pairs with Title_LocationSelection.
            get
            {
                return _terms["SubTitle_LocationSelection"];
            }
        }

        /// <summary>
        /// 「プレイヤー名入力」
        /// </summary>
        public string Title_PlayerNameEntry
        {
            // Title for player-name entry.
            get
            {
                return _terms["Title_PlayerNameEntry"];
            }
        }

        /// <summary>
        /// 「プレイヤー名を最大4文字以内で入力してください。プレイヤー名はBGMのアーティスト名として使用されます。」
        /// </summary>
        public string SubTitle_PlayerNameEntry
        {
            // The length limit quoted in the doc comment is not enforced here. This property only
            // supplies the text.
            get
            {
                return _terms["SubTitle_PlayerNameEntry"];
            }
        }


        /// <summary>
        /// 「引き継ぎコード」
        /// </summary>
        public string Title_InputTransferCode
        {
            // Title for entering a transfer code.
            get
            {
                return _terms["Title_InputTransferCode"];
            }
        }

        /// <summary>
        /// 「[bc0404]9分間[-]有効な16桁の[bc0404]引き継ぎコード[-]を入力してください。」
        /// </summary>
        public string SubTitle_InputTransferCode
        {
            // The validity period and code length quoted in the doc comment are not checked or
            // used by this getter.
            get
            {
                return _terms["SubTitle_InputTransferCode"];
            }
        }

        /// <summary>「移住」</summary>
        public string Title_SelectLegion
        {
            // Title for legion selection. It shares its doc text with the subtitle, but not its
            // key.
            get
            {
                return _terms["Title_SelectLegion"];
            }
        }

        /// <summary>「移住」</summary>
        public string SubTitle_SelectLegion
        {
            // Subtitle for legion selection.
            get
            {
                return _terms["SubTitle_SelectLegion"];
            }
        }

        /// <summary>
        /// 「オプション」
        /// </summary>
        public string Title_Option
        {
            // Title for options.
            get
            {
                return _terms["Title_Option"];
            }
        }

        /// <summary>
        /// 「会話リズムやBGM・SEの設定、デフォルトの移動コマンドの設定を行えます。」
        /// </summary>
        public string SubTitle_Option
        {
            // Description for the options screen.
            get
            {
                return _terms["SubTitle_Option"];
            }
        }


        /// <summary>
        /// 「強制ログイン」
        /// </summary>
        public string Title_ForceLogin
        {
            // Title for forced login.
            get
            {
                return _terms["Title_ForceLogin"];
            }
        }

        /// <summary>
        /// 「ゲームに接続できない時は、再接続を行い、接続が回復するのを待ってください。」
        /// </summary>
        public string SubTitle_ForceLogin
        {
            // Description for the forced login screen.
            get
            {
                return _terms["SubTitle_ForceLogin"];
            }
        }

        /// <summary>
        /// 「ユーザーログ削除」
        /// </summary>
        public string Title_ClearUserLog
        {
            // Title for clearing the user log.
            get
            {
                return _terms["Title_ClearUserLog"];
            }
        }

        /// <summary>
        /// 拠点選択画面上のヘッダ
        /// </summary>
        public string Header_SelectDispatchTerritoryBase
        {
            // Header for choosing a dispatch base.
            get
            {
                return _terms["Header_SelectDispatchTerritoryBase"];
            }
        }

        /// <summary>
        /// メインとなるワールドを選ぶ画面上のヘッダ
        /// </summary>
        public string Header_SelectDispatchUnit
        {
            // Header whose key names a dispatch unit while its doc comment describes main-world
            // selection. The key is what decides the text returned.
            get
            {
                return _terms["Header_SelectDispatchUnit"];
            }
        }

        /// <summary>
        /// 「アカウント設定」
        /// </summary>
        public string Title_AccountSetting
        {
            // Title for account settings.
            get
            {
                return _terms["Title_AccountSetting"];
            }
        }

        /// <summary>
        /// 「[FFFE88]アカウント設定で基本メールアドレスの登録と新規登録時に生成されるアカウント情報をお送りいたします。[-]」
        /// </summary>
        public string SubTitle_AccountSetting
        {
            // Description for account settings. Its bracketed markup passes through as stored.
            get
            {
                return _terms["SubTitle_AccountSetting"];
            }
        }

        /// <summary>
        /// 「引き継ぎ」 熟語引き継ぎを「引継ぎ」とひらがなで表現しているが後方互換のためキー名と値変えず
        /// </summary>
        public string Title_TakeOverWorld
        {
            // The key literal must stay exactly as it is, because the lookup matches by exact
            // string.
            get
            {
                return _terms["Title_TakeOverWorld"];
            }
        }

        /// <summary>
        /// 「機種変更で使用していた端末が使用できず、機種変更や引き継ぎができない時などはお問い合わせフォームにてご相談ください。既存のアカウントへの引き継ぎを行います。店鋪での機種変更作業などでCoinAssaultのアプリ再インストール手順を行って、不具合が起こった際も引き継ぎでタイトル画面から抜けてアカウント削除や復旧申請が可能です。」
        /// </summary>
        public string SubTitle_TakeOverWorld
        {
            // Long description for the take-over world screen.
            get
            {
                return _terms["SubTitle_TakeOverWorld"];
            }
        }

        /// <summary>
        /// 分割統合説明画面「引き継ぎ」
        /// </summary>
        public string Title_TakeOverAdvancedWorld
        {
            // Take-over title for the split/merge explanation screen, separate from
            // Title_TakeOverWorld.
            get
            {
                return _terms["Title_TakeOverAdvancedWorld"];
            }
        }

        /// <summary>
        /// 分割統合説明画面「
        /// </summary>
        public string SubTitle_TakeOverAdvancedWorld
        {
            // Subtitle paired with Title_TakeOverAdvancedWorld.
            get
            {
                return _terms["SubTitle_TakeOverAdvancedWorld"];
            }
        }



        /// <summary>
        /// 「引き継ぎ確認」
        /// </summary>
        public string Title_TakeOverConfirmation
        {
            // Title for take-over confirmation.
            get
            {
                return _terms["Title_TakeOverConfirmation"];
            }
        }

        /// <summary>
        /// 「引き継ぐカードを設定」
        /// </summary>
        public string Title_TakeOverCards
        {
            // Shares its doc text with Title_TakeOverCardsConfirmation, but the keys differ.
            get
            {
                return _terms["Title_TakeOverCards"];
            }
        }

        /// <summary>
        /// 「引き継ぐカードを設定」
        /// </summary>
        public string Title_TakeOverCardsConfirmation
        {
            // Title for the confirmation step of setting take-over cards.
            get
            {
                return _terms["Title_TakeOverCardsConfirmation"];
            }
        }

        /// <summary>
        /// 「アルバム」
        /// </summary>
        public string Title_PictureBox
        {
            // Title for the album.
            get
            {
                return _terms["Title_PictureBox"];
            }
        }


        /// <summary>
        /// プッシュ通知設定
        /// </summary>
        public string Title_PushNotificationSetting
        {
            // Title for push notification settings.
            get
            {
                return _terms["Title_PushNotificationSetting"];
            }
        }

        /// <summary>
        /// 「遊び方サポート」
        /// </summary>
        public string Title_RewardSettings
        {
            // Title whose key names reward settings while its doc comment names play support. The
            // key decides which entry is read.
            get
            {
                return _terms["Title_RewardSettings"];
            }
        }


        /// <summary>
        /// 「クエスト」
        /// </summary>
        public string Title_PanelQuest
        {
            // Title for panel quests, separate from the plain Quest label.
            get
            {
                return _terms["Title_PanelQuest"];
            }
        }


        /// <summary>
        /// 「拠点デッキ編成」
        /// </summary>
        public string Title_VillageDeck
        {
            // Title for the base deck.
            get
            {
                return _terms["Title_VillageDeck"];
            }
        }

        /// <summary>
        /// 礼拝塔画面タイトル
        /// </summary>
        public string Title_Tower
        {
            // Title for the tower screen.
            get
            {
                return _terms["Title_Tower"];
            }
        }

        /// <summary>
        /// 「しくみについて」
        /// </summary>
        public string OfferExplainText
        {
            // Text for the link explaining how offers work.
            get
            {
                return _terms["OfferExplainText"];
            }
        }

        /// <summary>
        /// 「交渉する」
        /// </summary>
        public string OpenOfferButtonText
        {
            // Label for the button that opens an offer.
            get
            {
                return _terms["OpenOfferButtonText"];
            }
        }

        /// <summary>
        /// 「カードによる報酬…」
        /// </summary>
        public string RewardText
        {
            // Lead-in text for card rewards.
            get
            {
                return _terms["RewardText"];
            }
        }

        /// <summary>
        /// 
        /// 「↓報酬」
        /// </summary>
        public string OfferRewardReceiveCP
        {
            // Header text placed above the received CP reward.
            get
            {
                return _terms["OfferRewardReceiveCP"];
            }
        }

        /// <summary>
        /// 
        /// 「報酬はありません」
        /// </summary>
        public string OfferRewardNone
        {
            // Empty-state text for offers. WarNoReward has its own key for the war screens.
            get
            {
                return _terms["OfferRewardNone"];
            }
        }

        /// <summary>
        /// 
        /// 「CP」
        /// </summary>
        public string OfferCP
        {
            // Short CP unit label for offers.
            get
            {
                return _terms["OfferCP"];
            }
        }

        /// <summary>
        /// 「出陣デッキ設定」
        /// </summary>
        public string WarDeckSettingsTitle
        {
            // Title for the war deck settings. WarDeckSettingsButton holds a separate,
            // button-specific entry.
            get
            {
                return _terms["WarDeckSettingsTitle"];
            }
        }

        /// <summary>
        /// 「所持カード数」
        /// </summary>
        public string WarDeckSettingsCardCount
        {
            // Label for the number of cards held.
            get
            {
                return _terms["WarDeckSettingsCardCount"];
            }
        }

        /// <summary>
        /// 「戦術」
        /// </summary>
        public string WarDeckSettingsBalloon
        {
            // Balloon text on the war deck settings screen.
            get
            {
                return _terms["WarDeckSettingsBalloon"];
            }
        }

        /// <summary>
        /// 出陣デッキ設定を抜ける際の警告
        /// </summary>
        public string WarDeckSettingsExitWarning
        {
            // Warning shown when leaving war deck settings. Whether to show it is decided outside
            // this getter.
            get
            {
                return _terms["WarDeckSettingsExitWarning"];
            }
        }

        /// <summary>
        /// 「出陣マップ」
        /// </summary>
        public string WarMap
        {
            // Label for the war map.
            get
            {
                return _terms["WarMap"];
            }
        }

        /// <summary>
        /// 出陣マップボタンラベル
        /// </summary>
        public string WarMapButtonLabel
        {
            // Button label for the war map, separate from the WarMap heading.
            get
            {
                return _terms["WarMapButtonLabel"];
            }
        }

        /// <summary>
        /// 「～の報酬」
        /// </summary>
        public string WarRewardList
        {
            // Heading for a reward list.
            get
            {
                return _terms["WarRewardList"];
            }
        }

        /// <summary>
        /// 「報酬」
        /// </summary>
        public string WarReward
        {
            // Short reward label.
            get
            {
                return _terms["WarReward"];
            }
        }

        /// <summary>
        /// 「{0}」
        /// </summary>
        public string WarRewardFormat
        {
            // Returned unformatted. With the template from the doc comment,
            // string.Format(WarRewardFormat, "100CP") would give "100CP".
            get
            {
                return _terms["WarRewardFormat"];
            }
        }

        /// <summary>
        /// 「報酬はありません」
        /// </summary>
        public string WarNoReward
        {
            // Empty-reward text for war screens.
            get
            {
                return _terms["WarNoReward"];
            }
        }
        
        /// <summary>
        /// 「報酬タイプ」
        /// </summary>
        public string WarRewardTypeHeader
        {
            // Column header for reward type.
            get
            {
                return _terms["WarRewardTypeHeader"];
            }
        }

        /// <summary>
        /// 「報酬名」
        /// </summary>
        public string WarRewardNameHeader
        {
            // Column header for reward name.
            get
            {
                return _terms["WarRewardNameHeader"];
            }
        }

        /// <summary>
        /// 「連合報酬」
        /// </summary>
        public string WarAllianceReward
        {
            // Label for alliance rewards.
            get
            {
                return _terms["WarAllianceReward"];
            }
        }

        /// <summary>
        /// 「個人報酬」
        /// </summary>
        public string WarPersonalReward
        {
            // Label for personal rewards.
            get
            {
                return _terms["WarPersonalReward"];
            }
        }

        /// <summary>
        /// 「個人報酬」
        /// </summary>
        public string WarResultRewardTemplate
        {
            // Its doc text matches WarPersonalReward, but its key is a template key of its own, so
            // its stored value may differ.
            get
            {
                return _terms["WarResultRewardTemplate"];
            }
        }

        /// <summary>
        /// 「出陣結果」
        /// </summary>
        public string WarResult
        {
            // Heading for war results.
            get
            {
                return _terms["WarResult"];
            }
        }

        /// <summary>
        /// 「出陣デッキ設定」
        /// </summary>
        public string WarDeckSettingsButton
        {
            // Button text for war deck settings. Its key is separate from WarDeckSettingsTitle.
            get
            {
                return _terms["WarDeckSettingsButton"];
            }
        }

        /// <summary>
        /// 「開戦まで時間がない場合、出陣させることができません」
        /// </summary>
        public string WarDeckSettingsNoticeMessage
        {
            // Notice that dispatch is not possible when war is close. The timing check is not made
            // here.
            get
            {
                return _terms["WarDeckSettingsNoticeMessage"];
            }
        }

        /// <summary>
        /// 「連合ランキング」
        /// </summary>
        public string WarAllianceRanking
        {
            // Label for the alliance ranking.
            get
            {
                return _terms["WarAllianceRanking"];
            }
        }

        /// <summary>
        /// 「個人ランキング」
        /// </summary>
        public string WarPersonalRanking
        {
            // Label for the personal ranking.
            get
            {
                return _terms["WarPersonalRanking"];
            }
        }

        /// <summary>「攻防ランキング」</summary>
        public string WarPointRanking
        {
            // Full-length label, paired with a short form under WarPointRankingShort.
            get
            {
                return _terms["WarPointRanking"];
            }
        }

        /// <summary>「攻防ランキング」</summary>
        public string WarPointRankingShort
        {
            // Short form of the point-ranking label.
            get
            {
                return _terms["WarPointRankingShort"];
            }
        }

        /// <summary>
        /// 「拠点防衛数」
        /// </summary>
        public string WarDefenceRanking
        {
            // Ranking label for the number of bases defended.
            get
            {
                return _terms["WarDefenceRanking"];
            }
        }

        /// <summary>
        /// 「攻略拠点数」
        /// </summary>
        public string WarAttackRanking
        {
            // Ranking label for the number of bases captured.
            get
            {
                return _terms["WarAttackRanking"];
            }
        }

        /// <summary>
        /// 「※ランキングは戦闘から8時間ごとに更新されます」
        /// </summary>
        public string WarRankingNotice
        {
            // Notice about the ranking update interval. No timer here reads this number.
            get
            {
                return _terms["WarRankingNotice"];
            }
        }

        /// <summary>
        /// 「勝者CP割合」
        /// </summary>
        public string WarDisplayPresent
        {
            // Label for the winner's CP share.
            get
            {
                return _terms["WarDisplayPresent"];
            }
        }

        /// <summary>
        /// 「出陣記録」
        /// </summary>
        public string WarHistory
        {
            // Label for the war history.
            get
            {
                return _terms["WarHistory"];
            }
        }

        /// <summary>
        /// 「連合対戦相手」
        /// </summary>
        public string WarAllianceOpponents
        {
            // Label for alliance opponents.
            get
            {
                return _terms["WarAllianceOpponents"];
            }
        }

        /// <summary>
        /// 「個人得点/平均得点」
        /// </summary>
        public string WarAlliancePersonalScore
        {
            // Label pairing personal and average score.
            get
            {
                return _terms["WarAlliancePersonalScore"];
            }
        }

        /// <summary>
        /// 「開戦日時」
        /// </summary>
        public string WarStartTime
        {
            // Label for the war start time.
            get
            {
                return _terms["WarStartTime"];
            }
        }

        /// <summary>
        /// デッキ編成・戦術:次回出陣説明文言
        /// </summary>
        public string WarNextMatchingMessage
        {
            // Text describing the next war.
            get
            {
                return _terms["WarNextMatchingMessage"];
            }
        }

        /// <summary>
        /// デッキ編成・戦術:「決戦準備時間」
        /// </summary>
        public string WarPreparationRemainingTime
        {
            // Label for the remaining preparation time.
            get
            {
                return _terms["WarPreparationRemainingTime"];
            }
        }

        /// <summary>
        /// デッキ編成・戦術:デッキ編成のタイムアウト
        /// </summary>
        public string WarNotNextMatchingMessage
        {
            // Text for when deck editing has timed out.
            get
            {
                return _terms["WarNotNextMatchingMessage"];
            }
        }

        /// <summary>
        /// デッキ編成・戦術:「戦略準備中のため、攻撃できません。しばらく経ってから再度アクセスしてください」
        /// </summary>
        public string WarNotMoveMapMessage
        {
            // Message for when the map cannot be used during preparation.
            get
            {
                return _terms["WarNotMoveMapMessage"];
            }
        }

        /// <summary>
        /// 「戦結果確定まで最大2時間ほどかかります」
        /// </summary>
        public string WarRewardReceivingMessage
        {
            // Message about waiting for results to be fixed.
            get
            {
                return _terms["WarRewardReceivingMessage"];
            }
        }

        /// <summary>
        /// 「個人得点」
        /// </summary>
        public string WarPersonalScore
        {
            // Label for the personal score.
            get
            {
                return _terms["WarPersonalScore"];
            }
        }

        /// <summary>
        /// 「順位」
        /// </summary>
        public string WarRanking
        {
            // Label for rank.
            get
            {
                return _terms["WarRanking"];
            }
        }

        /// <summary>
        /// 「総合評価」
        /// </summary>
        public string WarTotalEvaluation
        {
            // Label for the overall evaluation.
            get
            {
                return _terms["WarTotalEvaluation"];
            }
        }

        /// <summary>
        /// 「評価」
        /// </summary>
        public string WarEvaluation
        {
            // Label for the evaluation.
            get
            {
                return _terms["WarEvaluation"];
            }
        }

        /// <summary>
        /// 「出陣結果-順位」
        /// </summary>
        public string WarResultRank
        {
            // Rank label on the result screen, separate from WarRanking.
            get
            {
                return _terms["WarResultRank"];
            }
        }

        /// <summary>
        /// 「出陣レート」
        /// </summary>
        public string WarRate
        {
            // Label for the war rate.
            get
            {
                return _terms["WarRate"];
            }
        }

        /// <summary>
        /// 「\nレート{0}」
        /// </summary>
        public string WarRateValue
        {
            // If the stored text is the doc comment's template, string.Format with 1500 yields a
            // line break followed by "レート1500".
            get
            {
                return _terms["WarRateValue"];
            }
        }

        /// <summary>
        /// 「\nレート前回比較：上昇」
        /// </summary>
        public string WarRateValueAboveZero
        {
            // One of three rate-change texts: rose, unchanged or fell. The getter returns its
            // fixed text and does not compare rates.
            get
            {
                return _terms["WarRateValueAboveZero"];
            }
        }

        /// <summary>
        /// 「\nレート前回比較：変動無し」
        /// </summary>
        public string WarRateValueEqualZero
        {
            // Text for an unchanged rate. Picking it for a zero difference happens outside this
            // getter.
            get
            {
                return _terms["WarRateValueEqualZero"];
            }
        }

        /// <summary>
        /// 「\nレート前回比較：降下」
        /// </summary>
        public string WarRateValueBelowZero
        {
            // Text for a falling rate.
            get
            {
                return _terms["WarRateValueBelowZero"];
            }
        }

        /// <summary>
        /// 「戦得点」
        /// </summary>
        public string WarScore
        {
            // Label for the war score.
            get
            {
                return _terms["WarScore"];
            }
        }

        /// <summary>
        /// 「勝利数」
        /// </summary>
        public string WarWins
        {
            // Label for the number of wins.
            get
            {
                return _terms["WarWins"];
            }
        }

        /// <summary>
        /// 「出陣結果-戦得点」
        /// </summary>
        public string WarResultScore
        {
            // Score label on the result screen.
            get
            {
                return _terms["WarResultScore"];
            }
        }

        /// <summary>
        /// 「出陣結果-連合名」
        /// </summary>
        public string WarAllianceName
        {
            // Alliance-name label on the result screen.
            get
            {
                return _terms["WarAllianceName"];
            }
        }

        /// <summary>
        /// 「対戦情報」
        /// </summary>
        public string WarMatchInformation
        {
            // Label for match information.
            get
            {
                return _terms["WarMatchInformation"];
            }
        }

        /// <summary>
        /// 「現在{0}位」
        /// </summary>
        public string WarCurrentRank
        {
            // Template with one placeholder. With the doc comment's text,
            // string.Format(WarCurrentRank, 3) yields 「現在3位」.
            get
            {
                return _terms["WarCurrentRank"];
            }
        }

        /// <summary>
        /// 「最終順位」
        /// </summary>
        public string WarFinalRank
        {
            // Label for the final rank, separate from the current-rank template.
            get
            {
                return _terms["WarFinalRank"];
            }
        }

        /// <summary>
        /// 「連合獲得点」
        /// </summary>
        public string WarTotalScore
        {
            // Label for the alliance's total score.
            get
            {
                return _terms["WarTotalScore"];
            }
        }

        /// <summary>
        /// 「拠点」
        /// </summary>
        public string WarAllianceHome
        {
            // Shares its doc text with WarTilePointTitle, but the two keys are independent
            // entries.
            get
            {
                return _terms["WarAllianceHome"];
            }
        }

        /// <summary>
        /// 「拠点」
        /// </summary>
        public string WarTilePointTitle
        {
            // Tile-point title, stored apart from WarAllianceHome.
            get
            {
                return _terms["WarTilePointTitle"];
            }
        }

        /// <summary>
        /// 「拠点管理」
        /// </summary>
        public string WarDispatchManagement
        {
            // Label for base management.
            get
            {
                return _terms["WarDispatchManagement"];
            }
        }

        /// <summary>
        /// 「決戦説明文」
        /// </summary>
        public string WarDetailDescription
        {
            // Description text for decisive battles.
            get
            {
                return _terms["WarDetailDescription"];
            }
        }

        /// <summary>
        /// 「決戦予定」
        /// </summary>
        public string WarSchedule
        {
            // Label for the decisive battle schedule.
            get
            {
                return _terms["WarSchedule"];
            }
        }
        
        /// <summary>
        /// 「次回対戦の対戦相手選出まで」
        /// </summary>
        public string WarPreMatchingMessage
        {
            // Label for the countdown to opponent selection.
            get
            {
                return _terms["WarPreMatchingMessage"];
            }
        }

        /// <summary>
        /// 「{0}～{1}まで」
        /// </summary>
        public string WarScheduleTimesFormat
        {
            // Two placeholders. With the doc comment's template, string.Format with "10:00" and
            // "12:00" yields "10:00～12:00まで".
            get
            {
                return _terms["WarScheduleTimesFormat"];
            }
        }

        /// <summary>
        /// 「未定」
        /// </summary>
        public string WarUndefinedScheduleTime
        {
            // Text shown in place of a time that is not yet set.
            get
            {
                return _terms["WarUndefinedScheduleTime"];
            }
        }

        /// <summary>
        /// 「対戦相手選出まで」
        /// </summary>
        public string WarMatchingTimeLabel
        {
            // Countdown label for the matching phase.
            get
            {
                return _terms["WarMatchingTimeLabel"];
            }
        }

        /// <summary>
        /// 「決戦準備開始まで」
        /// </summary>
        public string WarPreparationTimeLabel
        {
            // Countdown label for the preparation phase.
            get
            {
                return _terms["WarPreparationTimeLabel"];
            }
        }

        /// <summary>
        /// 「実地戦開始まで」
        /// </summary>
        public string WarPlayTimeLabel
        {
            // Countdown label for the start of field battle.
            get
            {
                return _terms["WarPlayTimeLabel"];
            }
        }

        /// <summary>
        /// 「決戦は予定されていません」
        /// </summary>
        public string WarNoPlanMessage
        {
            // Text for when no decisive battle is scheduled.
            get
            {
                return _terms["WarNoPlanMessage"];
            }
        }

        /// <summary>
        /// 「座標を入力」
        /// </summary>
        public string WarInputCoordinates
        {
            // Prompt for entering coordinates.
            get
            {
                return _terms["WarInputCoordinates"];
            }
        }

        /// <summary>
        /// 「順位情報」
        /// </summary>
        public string WarRankingInfo
        {
            // Label for ranking information.
            get
            {
                return _terms["WarRankingInfo"];
            }
        }

        /// <summary>
        /// 「戦術一覧」
        /// </summary>
        public string WarTacticsList
        {
            // Title for the tactics list.
            get
            {
                return _terms["WarTacticsList"];
            }
        }

        /// <summary>
        /// 「戦術ポイント」
        /// </summary>
        public string WarTacticsPoint
        {
            // Label for tactics points.
            get
            {
                return _terms["WarTacticsPoint"];
            }
        }

        /// <summary>
        /// 「戦術発動回数」
        /// </summary>
        public string WarTacticsInvoking
        {
            // Label for the number of tactics activations.
            get
            {
                return _terms["WarTacticsInvoking"];
            }
        }

        /// <summary>
        /// 「次の建築には戦術ポイントが必要」
        /// </summary>
        public string WarRequireTacticsPointForNextConstruction
        {
            // Message that tactics points are needed for the next construction. Point totals are
            // not checked here.
            get
            {
                return _terms["WarRequireTacticsPointForNextConstruction"];
            }
        }

        /// <summary>
        /// 「拠点数」
        /// </summary>
        public string WarVillageCount
        {
            // Label for the number of bases.
            get
            {
                return _terms["WarVillageCount"];
            }
        }

        /// <summary>
        /// 「残発動数 {0} / {1}」
        /// </summary>
        public string WarTacticsRemainCount
        {
            // With the doc comment's template, string.Format(WarTacticsRemainCount, 2, 5) yields
            // "残発動数 2 / 5". The order of the arguments matters.
            get
            {
                return _terms["WarTacticsRemainCount"];
            }
        }

        /// <summary>
        /// 「戦術を発動」
        /// </summary>
        public string WarTacticsInvoke
        {
            // Button text for activating tactics.
            get
            {
                return _terms["WarTacticsInvoke"];
            }
        }

        /// <summary>
        /// 「戦術を発動します」
        /// </summary>
        public string WarTacticsInvokeConfirmation
        {
            // Confirmation text shown before activating tactics.
            get
            {
                return _terms["WarTacticsInvokeConfirmation"];
            }
        }

        /// <summary>
        /// 「戦術を見る」
        /// </summary>
        public string WarTacticsShow
        {
            // Button text for viewing tactics.
            get
            {
                return _terms["WarTacticsShow"];
            }
        }

        /// <summary>
        /// 「有効な戦術」
        /// </summary>
        public string WarTacticsEffectualListTitle
        {
            // Shares its doc text with WarTacticsEffectualListHeading, but the two keys are
            // separate.
            get
            {
                return _terms["WarTacticsEffectualListTitle"];
            }
        }

        /// <summary>
        /// 「有効な戦術」
        /// </summary>
        public string WarTacticsEffectualListHeading
        {
            // Heading counterpart of the list title.
            get
            {
                return _terms["WarTacticsEffectualListHeading"];
            }
        }

        /// <summary>
        /// 「有効な戦術なし」
        /// </summary>
        public string WarTacticsEffectualNotExist
        {
            // Empty-state text for the list of active tactics.
            get
            {
                return _terms["WarTacticsEffectualNotExist"];
            }
        }

        /// <summary>
        /// 「結果を分析」
        /// </summary>
        public string WarCheckResult
        {
            // Button text for checking the results.
            get
            {
                return _terms["WarCheckResult"];
            }
        }
        
        /// <summary>
        /// 「戦中」
        /// </summary>
        public string WarStart
        {
            // Phase label for during the war.
            get
            {
                return _terms["WarStart"];
            }
        }

        /// <summary>
        /// 「戦前」
        /// </summary>
        public string WarPreparationEnd
        {
            // Phase label for before the war.
            get
            {
                return _terms["WarPreparationEnd"];
            }
        }

        /// <summary>
        /// 「戦前のため、実地戦用のデッキ編成はできません」
        /// </summary>
        public string NotOpenWarDeckWhenWarPreparationEnd
        {
            // Message blocking war-deck editing before the war. The phase check is not made here.
            get
            {
                return _terms["NotOpenWarDeckWhenWarPreparationEnd"];
            }
        }

        /// <summary>
        /// 「戦終」
        /// </summary>
        public string WarFinish
        {
            // Phase label for after the war ends.
            get
            {
                return _terms["WarFinish"];
            }
        }

        /// <summary>
        /// 「この内容で確定は戦報告画面に移ります」
        /// </summary>
        public string WarResultConfirmation
        {
            // Confirmation text before moving to the result report.
            get
            {
                return _terms["WarResultConfirmation"];
            }
        }

        /// <summary>
        /// 「∵現在のランキング帯では、CPの報酬はありません」
        /// </summary>
        public string WarResultNoReward
        {
            // Text for a ranking band that earns no CP reward.
            get
            {
                return _terms["WarResultNoReward"];
            }
        }

        /// <summary>
        /// 「戦期間中はチャット閲覧不可となります」
        /// </summary>
        public string WarNoChatMessage
        {
            // Notice that chat cannot be viewed during the war.
            get
            {
                return _terms["WarNoChatMessage"];
            }
        }

        /// <summary>
        /// 「拠点格上げやワープ拠点設置が解放されました。拠点格上げ後は拠点数上限のリセットはされなくなります」
        /// </summary>
        public string WarInTutorialMessage
        {
            // Tutorial message about features unlocked in war.
            get
            {
                return _terms["WarInTutorialMessage"];
            }
        }

        /// <summary>
        /// 「戦後」
        /// </summary>
        public string WarResultPanelTitle
        {
            // Title for the results panel.
            get
            {
                return _terms["WarResultPanelTitle"];
            }
        }

        /// <summary>
        /// 「決戦自己ベスト更新」
        /// </summary>
        public string NewRecordMessage
        {
            // Message for a new personal best.
            get
            {
                return _terms["NewRecordMessage"];
            }
        }

        /// <summary>
        /// 「（報酬ボックスへ）」
        /// </summary>
        public string ToPresent
        {
            // Text pointing to the reward box.
            get
            {
                return _terms["ToPresent"];
            }
        }

        /// <summary>
        /// 「決戦自己ベスト」
        /// </summary>
        public string WarBestRecord
        {
            // Label for the personal best record.
            get
            {
                return _terms["WarBestRecord"];
            }
        }

        /// <summary>
        /// 「勝」
        /// </summary>
        public string WarLogResultWin
        {
            // One-character win marker for war logs, paired with WarLogResultLose.
            get
            {
                return _terms["WarLogResultWin"];
            }
        }

        /// <summary>
        /// 「負」
        /// </summary>
        public string WarLogResultLose
        {
            // One-character loss marker for war logs.
            get
            {
                return _terms["WarLogResultLose"];
            }
        }


        /// <summary>
        /// 「防衛拠点 {0}」
        /// </summary>
        public string WarUserNum
        {
            // With the doc comment's template, string.Format(WarUserNum, 12) yields "防衛拠点 12".
            get
            {
                return _terms["WarUserNum"];
            }
        }

        /// <summary>
        /// 「＊バランスアップデート：戦陣12時間ごとに最大拠点数に応じてボーナス拠点数を設定します」
        /// </summary>
        public string WarUserNumUpdateNotice
        {
            // Balance-update notice. The rule it describes is not applied here.
            get
            {
                return _terms["WarUserNumUpdateNotice"];
            }
        }

        /// <summary>
        /// 「防衛拠点数」
        /// </summary>
        public string WarUserNumTitle
        {
            // Title label for the defended-base count. WarUserNum holds the template that includes
            // the count.
            get
            {
                return _terms["WarUserNumTitle"];
            }
        }

        /// <summary>
        /// 
        /// 「本拠への攻撃終了」
        /// </summary>
        public string WarCastleFallEndCountdown
        {
            // Label for the countdown to the end of attacks on the home base. No countdown runs
            // here.
            get
            {
                return _terms["WarCastleFallEndCountdown"];
            }
        }
        /// <summary>
        /// 争乱　戦場ボタンラベル
        /// </summary>
        public string StrifeMapButtonLabel
        {
            // Button label for the strife battlefield.
            get
            {
                return _terms["StrifeMapButtonLabel"];
            }
        }

        /// <summary>
        /// 「争乱決戦報酬」
        /// </summary>
        public string StrifeTeamReward
        {
            // Label for the strife team reward. Like every getter in this file, it re-reads _terms
            // on each access.
            get
            {
                return _terms["StrifeTeamReward"];
            }
        }
        #endregion
    }

}
