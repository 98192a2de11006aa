/*
 * Runs the assist deck editing scene. Start begins an asynchronous card load and chains the
 * Initialize coroutine, which builds the owned-card list, restores the saved sort and prepares the
 * assist deck view before it sets the initialized flag. From then on Update polls the drag view
 * each frame and finishes a drag when it reaches DRAG_END. The assist deck view calls back through
 * the IAssistDeckViewEvent methods to check a candidate main or assist card and to set or remove
 * an assist through the assist model. Sort and filter dialogs share sortConfig and the card list
 * view's filter settings. A close delegate stored by CreateFilterDialog runs on every later filter
 * close.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EZGUI;
using Solleren;
using Solleren.IteratorTasks;
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.Models.Disp;
using Solleren.TSS.Models.Sprite;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using System.Linq;

/// <summary>
/// アシストデッキ編成シーン
/// </summary>
public class AssistDeckController : MonoBehaviour, IAssistDeckViewEvent
{
    #region フィールド

    /// <summary>
    /// シーンタイトル
    /// </summary>
    [SerializeField]
    private SpriteText sceneTitle;
    
    /// <summary>
    /// 所持カード欄のView
    /// </summary>
    [SerializeField]
    private CardListView cardListView;
    
    /// <summary>
    /// カードドラッグによるビュー
    /// </summary>
    [SerializeField]
    private CardDragView cardDragView;
    
    /// <summary>
    /// カード詳細ビュー
    /// </summary>
    [SerializeField]
    private CardDetailPopupView cardDetailView;
    
    /// <summary>
    /// アシストデッキエリアの表示を司るView
    /// </summary>
    [SerializeField]
    private AssistDeckView assistDeckView;
    
    /// <summary>
    /// ソートパネル
    /// </summary>
    [SerializeField]
    private UIBistateInteractivePanel sortDialogPanel;
    
    /// <summary>
    /// フィルターパネル
    /// </summary>
    [SerializeField]
    private UIBistateInteractivePanel filterDialogPanel;
    
    /// <summary>
    /// タイプ選択ダイアログパネル
    /// </summary>
    [SerializeField]
    private UIBistateInteractivePanel selectTypeDialogPanel;
    
    /// <summary>
    /// フィルターボタンの状況テキスト
    /// </summary>
    [SerializeField]
    private SpriteText filterButtonStatus;

    /// <summary>
    /// モデル
    /// </summary>
    private AssistModel assistModel;
    
    /// <summary>
    /// モデル
    /// </summary>
    private CardModelBase cardModel;

    /// <summary>
    /// カード詳細構能変更用
    /// </summary>
    private CardDetailViewStatus cardDetailViewStatus;
    
    /// <summary>
    /// タップ判定クラス
    /// </summary>
    private CardInput cardInput;
    
    /// <summary>
    /// 初期化が完了しているか
    /// </summary>
    private bool initialized = false;

    /// <summary>
    /// ソート設定
    /// </summary>
    private SortConfig sortConfig;
    
    /// <summary>
    /// フィルター非表示用デリゲート
    /// </summary>
    private System.Action _closeFilterDialogFunc = null;
    #endregion

    #region メソッド

    /// <summary>
    /// 開始
    /// </summary>
    private void Start()
    {
        // Runs synchronously, before the models are read and before the load task starts.
        GameModel.Current.SceneChanger.AdjustScreen();

        // Both models are cached in fields that almost every later method reads, so they must be
        // set before Initialize or any view callback runs.
        assistModel = GameModel.Current.Assist;
        cardModel = GameModel.Current.Card;
        // Initialize runs only as a continuation after LoadIfInvalid completes, so the cards exist
        // when the views are built. Start itself returns at once, and initialized stays false
        // until the continuation reaches its end.
        GameModel.Current.StartTask(new Task(cardModel.Cards.LoadIfInvalid()).ContinueWith(Initialize));
        // Runs before Initialize has wired the list view; SetFilterButtonStatusText falls back to
        // the not-set text when cardListView does not convert to true.
        SetFilterButtonStatusText();
    }
    
    /// <summary>
    /// カードモデルのデータをロードし、UIを初期化する。
    /// </summary>
    /// <returns>非同期処理</returns>
    private IEnumerator Initialize()
    {
        // Fields set here are used later: cardDetailViewStatus by the short ShowCardDetail
        // overload, and sortConfig by every sort and filter method.
        sceneTitle.Text = Utility.GetTitleTextFromSceneName("AssistDeck");
        cardDetailViewStatus = new CardDetailViewStatus(CardDetailType.AssistDeck);
        // This one CardInput instance is passed to the list view, used to classify clicks on deck
        // thumbnails, and handed to the drag view when a drag ends.
        cardInput = CardInput.Instance(6);
        sortConfig = CreateAssistDeckSortConfig();

        // Each yield return null splits setup into separate resumes of the iterator. Until the
        // last step, Update returns early because initialized is still false.
        yield return null;
        
        FilterDialogWindow filterDialog = this.filterDialogPanel.GetComponent<FilterDialogWindow>();
        // The list view reports drags through CardListDragStart and taps through the one-argument
        // ShowCardDetail. It shares the same FilterDialogWindow component that the filter methods
        // configure later.
        this.cardListView.BeginCardListView(cardModel, DeckView.DeckType.ASSIST_DECK, this.CardListDragStart, cardInput, this.ShowCardDetail, filterDialog);

        // ソート設定
        yield return null;
        // Looks up the stored order's position in OrderList and passes it as a string, the same
        // form the sort dialog's button callback uses. For example, a match with the fourth entry
        // gives sortIndex 3, so ExecSort receives "3".
        var sortSetting = Utility.CardCharacterSort.GetSortOrder(sortConfig);
        var sortIndex = sortConfig.OrderList.ToList().IndexOf(sortSetting);
        this.ExecSort (sortIndex.ToString (), sortConfig);
        
        yield return null;
        // The view gets this controller as its event handler before the main card area is drawn,
        // so callbacks such as OnRefreshCardThumbnail can reach this class during the refresh.
        this.assistDeckView.Initialize(this, this.cardModel);
        this.assistDeckView.RefreshMainCardArea(this.assistModel.GetMainCardId(this.cardModel));

        yield return null;
        // From this point Update starts handling drags.
        this.initialized = true;

        // Reported only after every setup step has finished.
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    /// <summary>
    /// 更新
    /// </summary>
    private void Update()
    {
        // Drags are ignored until Initialize has finished, because the views and cardInput may not
        // exist yet.
        if (!initialized)
        {
            return;
        }
        
        // ドラッグ状態を取得する
        if (this.cardDragView.GetCardDragState() == CardDragView.CardDragState.NONE)
        {
            // ドラッグ対象がない場合は、以降の処理を行わない
            return;
        }
        
        // ドラッグが終了したか？
        bool isCardDragEnd = this.cardDragView.GetCardDragState() == CardDragView.CardDragState.DRAG_END;
        // Only DRAG_END is acted on here. Any other state besides NONE passes through each frame
        // without work.
        if (isCardDragEnd)
        {
            // ドラッグが終了した場合、入力を受け付けないようにする
            UnityEngine.Vector3 cardPos = UnityEngine.Vector3.zero;
            // Both values are overwritten by CardDragEnd through its out parameters before
            // RefreshDeck uses them.
            int insertCardId = -1;
            this.CardDragEnd(this.cardInput, this.cardDragView, out cardPos, out insertCardId);
            
            // UIを最新の状態にするために、リフレッシュ
            this.assistDeckView.RefreshDeck(insertCardId, cardPos);
        }
    }

    #region IAssistDeckViewEvent を実装したメソッド
    
    /// <summary>
    /// メインカードとして想定されるカードが、メインカードとして設定できるか、検証メソッド
    /// </summary>
    /// <param name="cardId">カードID</param>
    /// <param name="warningMessageForOneButton">警告メッセージ Okボタンのみの場合</param>
    /// <param name="warningMessageForTwoButtons">警告メッセージ OK・キャンセルボタン付の場合</param>
    /// <param name="errorMessage">エラーメッセージ OKボタンのみ</param>
    public void OnValidateMainCard(int cardId, out string warningMessageForOneButton, out string warningMessageForTwoButtons, out string errorMessage)
    {
        // Every check below adds its own line instead of stopping at the first failure, so one
        // card can produce several errors.
        List<string> errors = new List<string>();
        List<string> warnigsForOneButton = new List<string>();
        List<string> warnigsForTwoButtons = new List<string>();
        
        // All three outputs start empty, so a card that passes every check returns three empty
        // strings.
        errorMessage = string.Empty;
        warningMessageForOneButton = string.Empty;
        warningMessageForTwoButtons = string.Empty;
        
        // 素材カードかどうか
        if (this.assistModel.IsMaterialCard(this.cardModel, cardId))
        {
            errors.Add(TermDefinition.Instance.AssistDeckErrorMessageMaterialCard);
        }

        // 村カードかどうか
        if (this.assistModel.IsVillageCard(this.cardModel, cardId))
        {
            errors.Add(TermDefinition.Instance.AssistDeckErrorMessageInSetVillageCard);
        }

        // 村カードのスキル統合設定中かどうか
        if (this.assistModel.IsVillageCardSkillUnionMaterial(this.cardModel, cardId))
        {
            errors.Add(TermDefinition.Instance.AssistDeckErrorMessageInSetVillageCardSkillUnionMaterial);
        }

        // 他のアシスト対象への設定カードかどうか
        if (this.assistModel.IsAssistingOtherCard(this.cardModel, cardId))
        {
            // Reads AssistTargetCardId.Value directly. This branch therefore depends on the card
            // having an assist target whenever IsAssistingOtherCard returns true.
            CardCharacter card = this.cardModel.Cards.GetById(cardId);
            CardMasterPair pair = this.cardModel.Cards.GetCardAndMaster(card.AssistTargetCardId.Value);
            // The message names the card currently being assisted, using its rarity text and
            // character name, not the card being validated.
            errors.Add(string.Format(TermDefinition.Instance.AssistDeckErrorMessageCardAssistingOtherCardToMainCard, Solleren.TSS.Constant.Constants.GetRarityText (TermDefinition.Instance, pair.Master.Rarity), pair.Master.CharacterName));
        }

        // エラーが含まれていれば
        if (errors.Count > 0)
        {
            // Errors are joined one per line. Two failures A and B give "A\nB".
            errorMessage = string.Join("\n", errors.ToArray());
        }
        
        // 警告系は現在使われないが、一応
        if (warnigsForTwoButtons.Count > 0)
        {
            warningMessageForTwoButtons = string.Join("\n", warnigsForTwoButtons.ToArray());    
        }

        if (warnigsForOneButton.Count > 0)
        {
            warningMessageForOneButton = string.Join("\n", warnigsForOneButton.ToArray());    
        }
    }

    /// <summary>
    /// アシストカードとして想定されるカードが、アシストカードとして設定できるか、検証メソッド
    /// </summary>
    /// <param name="cardId">カードID</param>
    /// <param name="mainCardThumb">メインカードのCardThumbnailView</param>
    /// <param name="warningMessage">警告メッセージ</param>
    /// <param name="errorMessage">エラーメッセージ OKボタンのみ</param>
    public void OnValidateAssistCard(int cardId, CardThumbnailView mainCardThumb, out string warningMessage, out string errorMessage)
    {
        // Unlike the main-card check, the errors collected for the list get a header line added in
        // front of them before they reach errorMessage.
        List<string> errors = new List<string>();
        List<string> errorsForList = new List<string>();
        List<string> warnings = new List<string>();
        
        errorMessage = string.Empty;        
        warningMessage = string.Empty;
        
        // Looked up once at the start, because the rarity message below needs the master data of
        // this card.
        CardMasterPair pair = this.cardModel.Cards.GetCardAndMaster(cardId);

        // メインカードが設定されているかどうか
        if (mainCardThumb == null)
        {
            // A missing main card is recorded as an error, but the remaining checks still run.
            errorsForList.Add(TermDefinition.Instance.PleaseSetMainCard);
        }

        // 素材カードかどうか
        if (this.assistModel.IsMaterialCard(this.cardModel, cardId))
        {
            errorsForList.Add(TermDefinition.Instance.AssistDeckErrorMessageMaterialCard);
        }

        // 村カードかどうか
        if (this.assistModel.IsVillageCard(this.cardModel, cardId))
        {
            errorsForList.Add(TermDefinition.Instance.AssistDeckErrorMessageInSetVillageCard);
        }

        // 村カードのスキル統合設定中かどうか
        if (this.assistModel.IsVillageCardSkillUnionMaterial(this.cardModel, cardId))
        {
            errorsForList.Add(TermDefinition.Instance.AssistDeckErrorMessageInSetVillageCardSkillUnionMaterial);
        }

        // 設定できないレアリティかどうか
        if (this.assistModel.IsUnsettableRarity(this.cardModel, cardId))
        {
            // The message is formatted with the candidate card's own rarity text.
            errorsForList.Add(string.Format(TermDefinition.Instance.AssistDeckErrorMessageHightestRarity, Solleren.TSS.Constant.Constants.GetRarityText (TermDefinition.Instance, pair.Master.Rarity)));
        }

        // アシストカードが設定済みかどうか
        if (this.assistModel.IsMainCard(this.cardModel, cardId))
        {
            // A card that is already a main card with its own assist cannot be made an assist.
            errorsForList.Add(TermDefinition.Instance.AssistDeckErrorMessageCardWithAssist);
        }

        // 攻防設定カードかどうか
        if (this.assistModel.IsDuelEntryCard(this.cardModel, cardId))
        {
            errorsForList.Add(TermDefinition.Instance.AssistDeckErrorMessageCardRegisteredDuel);
        }

        // 連撃設定カードかどうか
        if (this.assistModel.IsChainDuelEntryCard(this.cardModel, cardId))
        {
            errorsForList.Add(TermDefinition.Instance.AssistDeckErrorMessageCardRegisteredChainDuel);
        }

        // 戦争設定カードかどうか
        if (this.assistModel.IsWarEntryCard(cardId))
        {   
            errorsForList.Add(TermDefinition.Instance.AssistDeckErrorMessageCardRegisteredWar);
        }

        // 出兵設定カードかどうか
        if (this.assistModel.IsStrifeEntryCard(cardId))
        {
            errorsForList.Add(TermDefinition.Instance.AssistDeckErrorMessageCardRegisteredStrife);
        }

        // ユニット設定カードかどうか
        if (this.assistModel.IsCardInUnit(this.cardModel, cardId))
        {
            errorsForList.Add(TermDefinition.Instance.AssistDeckErrorMessageCardInUnit);
        }

        // 他のアシスト対象への設定カードかどうか
        if (this.assistModel.IsAssistingOtherCard(this.cardModel, cardId) && !this.IsAssistPair(mainCardThumb, cardId))
        {
            CardCharacter card = this.cardModel.Cards.GetById(cardId);
            CardMasterPair pair2 = this.cardModel.Cards.GetCardAndMaster(card.AssistTargetCardId.Value);
            // Appended to the warning that started out empty, so at most this one formatted
            // warning is built here.
            warningMessage += string.Format(TermDefinition.Instance.AssistDeckWarningMessageCardAssistingOtherCardToAssistCard, Solleren.TSS.Constant.Constants.GetRarityText (TermDefinition.Instance, pair2.Master.Rarity), pair2.Master.CharacterName);
        }
        
        // The header line goes at index 0 only when at least one error was found. A missing main
        // card plus a material card gives "header\nPleaseSetMainCard\nMaterialCard".
        if (errorsForList.Any())
        {
            errorsForList.Insert(0, TermDefinition.Instance.AssistDeckErrorMessageForAssist);
            errors.AddRange(errorsForList);
        }

        // エラーが含まれていれば
        if (errors.Any())
        {
            errorMessage = string.Join("\n", errors.ToArray());
        }
        
        if (warnings.Count > 0)
        {
            warningMessage = string.Join("\n", warnings.ToArray());    
        }
    }

    /// <summary>
    /// アシストカードがメインカードのアシストカードかどうか、検証メソッド
    /// </summary>
    /// <param name="main">メインカード</param>
    /// <param name="cardId">アシストカードのカードID</param>
    /// <returns>アシストペアなられtrue</returns>
    private bool IsAssistPair(CardThumbnailView main, int cardId)
    {
        // A missing thumbnail or a thumbnail without a card ID counts as no pair, so a card
        // assisting another card is then always warned about.
        if (main == null || main.CardId == null)
        {
            return false;
        }

        // Asks the card model for the main card's current assist and compares only its card ID
        // with the candidate's.
        CardCharacter assist = this.cardModel.GetAssistCard(main.CardId.Value);
        if (assist == null)
        {
            return false;
        }

        return assist.CardId == cardId;
    }

    /// <summary>
    /// 決定ボタン押下で呼ばれるメソッド
    /// </summary>
    /// <param name="mainCardId">メインカードのカードID</param>
    /// <param name="assistCardId">アシストカードのカードID アシスト解除ならnull</param>
    public void OnConfirmButtonEvent(int mainCardId, int? assistCardId)
    {   
        // A non-null assistCardId means set or replace the assist; null means remove the current
        // one.
        if (assistCardId != null)
        {
            // Runs asynchronously. On success the view is told to finish and a success dialog is
            // shown; on error only the view's error handler runs and no dialog is shown.
            this.assistModel.SetAssist(this.cardModel, mainCardId, assistCardId.Value).OnComplete(t =>
                {
                    if (t.Error == null)
                    {
                        this.assistDeckView.OnConfirmButtonEventComplete();
                        GameModel.Current.Dialog.ShowOkDialog(TermDefinition.Instance.SetAssistSuccessMessage);
                    }
                    else
                    {
                        this.assistDeckView.OnConfirmButtonEventError();
                        return;
                    }
                }
            );
        }
        else
        {
            // The unit's movement state is checked before any removal request. A blocked removal
            // shows its own dialog and leaves the view untouched.
            AssistModel.RemoveAssistErrorType error = this.CheckRemoveAssist(mainCardId);
            if (error != AssistModel.RemoveAssistErrorType.None)
            {
                // 解除に失敗した場合のダイアログ表示
                this.ShowRemoveAssistErrorDialog(error);
                return;
            }

            // The card to remove is looked up from the model instead of being passed in. Null
            // means the main card has no assist, so there is nothing to send to the server.
            CardCharacter removeCard = this.cardModel.GetAssistCard(mainCardId);
            if (removeCard != null)
            {
                this.assistModel.RemoveAssist(this.cardModel, mainCardId, removeCard.CardId).OnComplete(t =>
                    {
                        if (t.Error == null)
                        {
                            this.assistDeckView.OnConfirmButtonEventComplete();
                            GameModel.Current.Dialog.ShowOkDialog(TermDefinition.Instance.RemoveAssistSuccessMessage);
                        }
                        else
                        {
                            this.assistDeckView.OnConfirmButtonEventError();
                            return;
                        }
                    }
                );
            }
            else
            {
                //解除したいアシスがない=アシスをつけていないので解除する必要なし
                this.assistDeckView.OnConfirmButtonEventComplete();
                // Even with nothing to remove, the view is still completed and a notice dialog is
                // shown.
                GameModel.Current.Dialog.ShowOkDialog(TermDefinition.Instance.SetAssistCardNoticeMessage);
            }
        }
    }

    /// <summary>
    /// 解除状態チェック
    /// </summary>
    /// <param name="mainCardID">カードID</param>
    /// <returns>エラータイプ</returns>
    private AssistModel.RemoveAssistErrorType CheckRemoveAssist(int mainCardID)
    {
        // A main card that is not in any unit can always be released. For example, a unit whose
        // MoveType is WarAttack returns Dispatching, while a move type not listed below falls
        // through to None.
        Unit unit = GameModel.Current.Card.Units.GetByCardId(mainCardID);
        CardMasterPair card = this.cardModel.Cards.GetCardAndMaster(mainCardID);
        bool result = (unit != null);

        if (result)
        {
            // The unit's stored MoveType is cast to the enum, and the cases are grouped by the
            // error they produce.
            UnitSet.MoveType moveType = (UnitSet.MoveType)unit.MoveType;
            switch (moveType)
            {
                case UnitSet.MoveType.ReInforcement:
                case UnitSet.MoveType.Attack:
                case UnitSet.MoveType.WarReInforcement:
                case UnitSet.MoveType.WarAttack:
                    return AssistModel.RemoveAssistErrorType.Dispatching;

                case UnitSet.MoveType.StayOther:
                case UnitSet.MoveType.WarStayOther:
                    return AssistModel.RemoveAssistErrorType.WaitReinforce;

                case UnitSet.MoveType.UnitReturn:
                case UnitSet.MoveType.WarUnitReturn:
                    return AssistModel.RemoveAssistErrorType.Returning;
            }
        }

        return AssistModel.RemoveAssistErrorType.None;
    }

    /// <summary>
    /// 解除ダイアログ表示
    /// </summary>
    /// <param name="errorType">エラータイプ</param>
    private void ShowRemoveAssistErrorDialog(AssistModel.RemoveAssistErrorType errorType)
    {
        GameModel.Current.Dialog.ShowOkDialog(this.GetRemoveAssistErrorMessage(errorType));
    }

    /// <summary>
    /// 解除時のダイアログ メッセージ取得
    /// </summary>
    /// <param name="errorType">エラータイプ</param>
    /// <returns>処理結果</returns>
    private string GetRemoveAssistErrorMessage(AssistModel.RemoveAssistErrorType errorType)
    {
        // Maps each blocking state to its dialog text. None, and any other value, gives an empty
        // string, although OnConfirmButtonEvent never shows a dialog for None.
        Terms terms = TermDefinition.Instance;
        switch (errorType)
        {
            case AssistModel.RemoveAssistErrorType.Dispatching:
                return terms.RemoveAssistErrorMessageDispatching;

            case AssistModel.RemoveAssistErrorType.WaitReinforce:
                return terms.RemoveAssistErrorMessageWaitReinforce;

            case AssistModel.RemoveAssistErrorType.Returning:
                return terms.RemoveAssistErrorMessageReturning;

            default:
                return string.Empty;
        }
    }

    #endregion
    
    #region ----所持カードエリアに対する関数とデリゲートメソッド----

    /// <summary>
    /// 所持カードエリアから、カードをドラッグ開始したときの処理を委譲するメソッド
    /// 主に、複数動かせないようにする
    /// </summary>
    /// <param name="card">ドラッグカードのゲームオブジェクト</param>
    private void CardListDragStart(UnityEngine.GameObject card)
    {
        // Checking isDrag first stops a second drag from starting while one is already in
        // progress.
        if (this.cardDragView.isDrag == false)
        {
            // Cards dragged from the owned list are cloned (true), so the list keeps its entry.
            this.CardDragStart(card, true);
        }
    }

    /// <summary>
    /// ロックされたカード欄からドラッグコール先
    /// </summary>
    /// <param name="card">カードデータ</param>
    private void CardDeckDragStart(UnityEngine.GameObject card)
    {
        if (this.cardDragView.isDrag == false)
        {
            // Deck-area cards are dragged themselves (false), not copied.
            this.CardDragStart(card, false);
        }
    }

    /// <summary>
    /// カードのドラッグ開始
    /// </summary>
    /// <param name="card">カードのゲームオブジェクト</param>
    /// <param name="cloneAndDrag">カードを複製してドラッグするかどうか</param>
    private void CardDragStart(UnityEngine.GameObject card, bool cloneAndDrag)
    {
        this.cardDragView.CardDragStart(card, cloneAndDrag, true, true, true);

        // カードリストを操作できないように。
        this.cardListView.CardlistEnable(false);
    }

    /// <summary>
    /// カードのドラッグ終了
    /// </summary>
    /// <param name="cardInput">タップ判定用クラス</param>
    /// <param name="cardDragView">カードドラッグ用のビュー</param>
    /// <param name="cardPos">点線を表示しなくするために、カードのポジションを返すためのアウト</param>
    /// <param name="draggedCardId">ドラッグしていたカードのID</param>
    private void CardDragEnd(CardInput cardInput, CardDragView cardDragView, out UnityEngine.Vector3 cardPos, out int draggedCardId)
    {
        // The ID and position are read before the drag is ended and are returned to Update, which
        // passes them to RefreshDeck.
        draggedCardId = cardDragView.GetCardId();
        cardPos = cardDragView.GetCardPosition();

        // ドラッグを終了させて、入力判定を受け付けないようにする
        cardDragView.CardDragEndForAssistDeck(cardInput);

        // カードリストを操作できるように。
        this.cardListView.CardlistEnable(true);
    }
    #endregion

    #region カードが出入りする際のImplementation系
    /// <summary>
    /// カードが配置されたら
    /// </summary>
    /// <param name="cardId">カードID</param>
    public void OnSetCardArea(int cardId)
    {
        // Marks the list entry of a card placed in the deck area; OnUnsetCardArea clears that mark
        // with the same call and false.
        this.cardListView.LockCard(cardId, true);
    }

    /// <summary>
    /// カードが外されたら
    /// </summary>
    /// <param name="cardId">カードID</param>
    public void OnUnsetCardArea(int cardId)
    {
        this.cardListView.LockCard(cardId, false);
    }

    #endregion

    #region カード詳細
    /// <summary>
    /// カードの詳細を開く。
    /// </summary>
    /// <param name="cardId">カードId</param>
    private void ShowCardDetail(int cardId)
    {
        // Used as the list view's tap callback and for deck thumbnail taps. It passes no unit,
        // marks the card as not a material, gives no callbacks and uses the scene's detail status.
        this.ShowCardDetail(cardId, null, false, null, null, this.cardDetailViewStatus);
    }
    
    /// <summary>
    /// カードの詳細を開く。
    /// </summary>
    /// <param name="cardId">カードId</param>
    /// <param name="editingUnit">編集中の部隊</param>
    /// <param name="isMaterial">素材かどうか</param>
    /// <param name="onSellCallBack">売却コールバック</param>
    /// <param name="onCloseCallBack">詳細を閉じた時のコールバック</param>
    /// <param name="viewStatus">カード詳細で、表示するタブの状態</param>
    private void ShowCardDetail(int cardId, Unit editingUnit, bool isMaterial, System.Action onSellCallBack, System.Action onCloseCallBack, CardDetailViewStatus viewStatus)
    {   
        CardMasterPair card = this.cardModel.Cards.GetCardAndMaster(cardId);
        // The close lambda first closes the popup and re-enables input, then runs the caller's
        // callback if one was given.
        this.cardDetailView.PopupFromCardList(card, this.cardModel, null, editingUnit, () =>
            {
                this.CloseCardDetailView();
                if (onCloseCallBack != null)
                {
                    onCloseCallBack();
                }
            }, onSellCallBack, viewStatus, null);

        // The list and the InputProxy object stay disabled while the popup is open;
        // CloseCardDetailView turns both back on.
        this.cardListView.CardlistEnable(false);
        Utility.SetActiveRecursively(InputProxy.GetInstance().gameObject, false);
    }

    /// <summary>
    /// カード詳細を閉じる
    /// </summary>
    private void CloseCardDetailView()
    {        
        this.cardDetailView.ClosePopup();
        this.cardListView.CardlistEnable(true);
        Utility.SetActiveRecursively (InputProxy.GetInstance().gameObject, true);
    }
    
    /// <summary>
    /// カードのゲームオブジェクトから、カードIDを取得する
    /// </summary>
    /// <param name="card">カードのゲームオブジェクト</param>
    /// <returns>カードID</returns>
    private int GetCardId(UnityEngine.GameObject card)
    {
        // Reads CardId.Value directly, so the object must carry a CardThumbnailView whose CardId
        // is set.
        CardThumbnailView thumb = card.GetComponent<CardThumbnailView>();
        return thumb.CardId.Value;
    }
    #endregion

    #region メインとアシストのカードエリアイベント
    /// <summary>
    /// カードサムネイル表示系
    /// </summary>
    /// <param name="cardId">カードID</param>
    /// <param name="thumb">カードのサムネイル情報</param>
    public void OnRefreshCardThumbnail(int cardId, CardThumbnailView thumb)
    {
        CardMasterPair card = this.cardModel.Cards.GetCardAndMaster(cardId);
        
        // アシストデッキでのViewModel 専用
        var viewModel = new CardViewModel(this.cardModel, DeckView.DeckType.ASSIST_DECK)
        {
            Card = card.Card,
            IsDeckSet = false,
            IsIncludeBonusStatus = true,
            IsShowTroopCount = false,
            ReflectsHPStatus = true,
            ReflectsMoraleStatus = true,
        };
        
        thumb.SetData(viewModel, true, true, true, false);
        // Copies the false IsDeckSet onto the thumbnail, so deck-area thumbnails are never shown
        // as deck-set.
        thumb.isDeckSet = viewModel.IsDeckSet;

        // カードクリック時のイベント
        UIButton button = thumb.gameObject.GetComponentInChildren<UIButton>();
        // Routes every click on this thumbnail through OnClickCardThumbnail, which uses the shared
        // cardInput.
        button.SetInputDelegate(this.OnClickCardThumbnail);
    }
        
    /// <summary>
    /// サムネイルをクリックされた時の処理
    /// </summary>
    /// <param name="ptr">画面情報</param>
    private void OnClickCardThumbnail(ref POINTER_INFO ptr)
    {
        // cardInput decides whether the pointer event is a drag or a tap. Other input results fall
        // out of the switch with no action.
        CardInput.CARD_INPUT inputType = this.cardInput.OnCardInput(ref ptr);
        switch (inputType)
        {
            case CardInput.CARD_INPUT.DRAG:
                // ドラッグ
                UnityEngine.GameObject draggeableCard = ptr.targetObj.gameObject.transform.parent.gameObject;
                // Locked thumbnails cannot be dragged out of the deck area, but they can still be
                // tapped for details.
                if (!draggeableCard.GetComponent<CardThumbnailView>().isLocked)
                {
                    this.CardDeckDragStart(draggeableCard);                    
                }
                break;

            case CardInput.CARD_INPUT.TAP:
                // カード詳細
                // クリックされたカードの情報を取得
                UnityEngine.GameObject card = ptr.targetObj.gameObject.transform.parent.gameObject;
                CardThumbnailView cardThumb = card.GetComponent<CardThumbnailView>();

                // カード詳細の表示
                this.ShowCardDetail(cardThumb.CardId.Value);
                break;
        }
    }
    #endregion
    
    #region ソート
    
    /// <summary>
    /// ソートシート開く
    /// </summary>
    public void OnPressSortButtonEvent()
    {
        SortDialogWindow sortDialog = this.sortDialogPanel.GetComponent<SortDialogWindow>();
        // The dialog is given the whole OrderList and the current order. Its button callback
        // passes the chosen position as a string to ExecSort with this scene's sortConfig.
        sortDialog.SetDialogData(TermDefinition.Instance.SortOrderDialogText, this.sortConfig.OrderList, Utility.CardCharacterSort.GetSortOrder(this.sortConfig), new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.SortOrderAscButtonText, (string orderStr) => { this.ExecSort(orderStr, this.sortConfig); }, null), this.CloseSortDialog);
        this.sortDialogPanel.Reveal();
    }

    /// <summary>
    /// ソートシートを閉じる
    /// </summary>
    private void CloseSortDialog()
    {
        this.sortDialogPanel.Hide();
    }

    /// <summary>
    /// ソートで整列させる
    /// </summary>
    /// <param name="orderStr">選択されたボタンの順番</param>
    /// <param name="sortConfig">ソート設定</param>
    private void ExecSort(string orderStr, SortConfig sortConfig)
    {
        // インデックスの抽出
        int idx = 0;
        // int.TryParse sets idx to 0 when parsing fails, so a string such as "" selects the first
        // OrderList entry.
        int.TryParse(orderStr, out idx);

        string profKey = sortConfig.ProfKey;
        // ElementAt uses OrderList positions, so the string index must match the array order built
        // in CreateAssistDeckSortConfig.
        OrderSetting setSortOrder = sortConfig.OrderList.ElementAt(idx);

        // GetSortOrder is called here before SaveSortOrder, so it returns the order that was
        // stored before this call.
        this.cardListView.RefreshCardList(null, idx, Utility.CardCharacterSort.GetSortOrder(sortConfig).Type);
        this.cardListView.ViewModel.OrderSetting = setSortOrder;
        // The chosen order is saved under the config's ProfKey, so the next Initialize restores
        // it.
        Utility.CardCharacterSort.SaveSortOrder(profKey, setSortOrder);
        this.cardListView.ViewModel.PageReset();

        this.assistDeckView.SetSortButtonOrderText(Utility.CardCharacterSort.GetSortText(setSortOrder));

        // Also runs during Initialize, which therefore hides the sort panel as part of setup.
        this.CloseSortDialog();
    }
    
    /// <summary>
    /// アシストデッキ編成シーンのソート設定を作成する
    /// </summary>
    /// <returns>アシストデッキ編成シーンのソート設定</returns>
    private SortConfig CreateAssistDeckSortConfig()
    {
        // ExecSort saves the chosen order under this ProfKey. The array position of each
        // OrderSetting is the index used in the sort dialog strings. The 16 entries take indices 0
        // to 15, and only index 3 sorts in descending order.
        var config = new SortConfig()
        {
            ProfKey = "SortAssistDeck",
            OrderList = new OrderSetting[] 
            {   
                new OrderSetting { Type = 21 },
                new OrderSetting { Type = 1 },
                new OrderSetting { Type = OrderSetting.SKILL_ID },
                new OrderSetting { Type = 4, Descending = true },
                new OrderSetting { Type = 0 },
                new OrderSetting { Type = 2 },
                new OrderSetting { Type = 3 },
                new OrderSetting { Type = 5 },
                new OrderSetting { Type = 6 },
                new OrderSetting { Type = 14 },
                new OrderSetting { Type = 7 },
                new OrderSetting { Type = 8 },
                new OrderSetting { Type = 9 },
                new OrderSetting { Type = 10 },
                new OrderSetting { Type = 18 },
                new OrderSetting { Type = 19 },
            }
        };

        return config;
    }
    #endregion
    #region フィルター

    /// <summary>
    /// 現在のソート設定を取得する
    /// </summary>
    /// <returns>ソート設定</returns>
    public Solleren.TSS.Constant.OrderSetting GetSortOrder()
    {
        // Used by ExecFilteringFromDialog to detect the skill-ID sort.
        return Utility.CardCharacterSort.GetSortOrder(this.sortConfig);
    }
    
    /// <summary>
    /// フィルターシートを開く
    /// </summary>
    public void OnPressFilterButtonEvent()
    {
        // Leaves _closeFilterDialogFunc untouched, so a delegate stored by an earlier
        // CreateFilterDialog call still runs when this dialog closes.
        this.CreateFilterPanel();
        this.filterDialogPanel.Reveal();
    }

    /// <summary>
    /// フィルターシートを開いて、閉じられたらdelegateを実行する。
    /// </summary>
    /// <param name="closeFunc">閉じた時に実行されるdelegate</param>
    public void CreateFilterDialog(System.Action closeFunc)
    {
        // Once stored, the delegate runs on every later CloseFilterDialog call, because nothing
        // here clears it.
        this._closeFilterDialogFunc = closeFunc;
        this.CreateFilterPanel();
        this.filterDialogPanel.Reveal();
    }
    
    /// <summary>
    /// フィルターパネルを作成する
    /// </summary>
    private void CreateFilterPanel()
    {   
        // The dialog is rebuilt each time it opens. The accept button filters and then updates the
        // status text. The clear button opens a confirm dialog whose clear button resets the
        // list's filter, restores the original order, filters again, closes the confirm dialog and
        // updates the text; its Close button only closes the confirm dialog.
        FilterDialogWindow filterDialog = this.filterDialogPanel.GetComponent<FilterDialogWindow>();
        filterDialog.selectTypeDialogPanel = this.selectTypeDialogPanel;
        filterDialog.SetDialogData(TermDefinition.Instance.FilterOrderDialogText, cardListView.filterSettingInDeck, cardListView.filterSettingInDialog, new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.FilterOrderAcceptButtonText, (string f) => { this.ExecFilteringFromDialog(); SetFilterButtonStatusText();}, null), new CommonDialogWindow.ButtonStruct (TermDefinition.Instance.FilterOrderClearButtonText, (string f) => { GameModel.Current.ShowDialog(TermDefinition.Instance.FilterOrderClearConfirmDialogText, null, new CommonDialogWindow.ButtonStruct (TermDefinition.Instance.FilterOrderClearButtonText, (string s) => { this.ClearFilterSetting(); cardListView.ViewModel.ReOriginalizeOrder(); ExecFilteringFromDialog(); GameModel.Current.CloseDialog();SetFilterButtonStatusText();}), new CommonDialogWindow.ButtonStruct (TermDefinition.Instance.Close, (string s) => { GameModel.Current.CloseDialog(); })); }, null), this.CloseFilterDialog);
    }

    /// <summary>
    /// フィルターシートを閉じる
    /// </summary>
    public void CloseFilterDialog()
    {
        // The status text is updated before the panel hides and before any stored delegate runs.
        SetFilterButtonStatusText();
        this.filterDialogPanel.Hide();
        if (this._closeFilterDialogFunc != null)
        {
            this._closeFilterDialogFunc();
        }
    }

    /// <summary>
    /// ダイアログのフィルタリングの設定のまま、フィルタリングを実行し、ダイアログを閉じる
    /// </summary>
    public void ExecFilteringFromDialog()
    {
        FilterDialogWindow filterDialog = this.filterDialogPanel.GetComponent<FilterDialogWindow>();

        // A base card gets a special reordering only when the loaded level is named "Union" and
        // the current sort is by skill ID. Otherwise the base card, or null when there is none,
        // goes to SetBaseCardOnOrderChanged with false.
        bool isUnionScene = Application.loadedLevelName == "Union";
        bool isSkillIdSort = this.GetSortOrder().Type == OrderSetting.SKILL_ID;
        
        // ビューモデルに、ベースカードのIDが登録されているなら
        if (this.cardListView.ViewModel.BaseCardId.HasValue)
        {
            // スキル統合のソートカラムの時は、並び替えを行う
            if (isUnionScene && isSkillIdSort == true)
            {
                this.cardListView.ViewModel.SetBaseCardOnOrderChangedWhenUnionSceneAndSkillIdSortAndIsBaseCard(this.cardListView.ViewModel.BaseCard);
            }
            else
            {
                this.cardListView.ViewModel.SetBaseCardOnOrderChanged(this.cardListView.ViewModel.BaseCard, false);
            }
        }
        else
        {
            this.cardListView.ViewModel.SetBaseCardOnOrderChanged(null, false);
        }
        // Filters using the dialog's settings and the current base card ID, then closes through
        // CloseFilterDialog, which also runs any stored close delegate.
        this.cardListView.FilteringAndRefreshCardList(this.cardListView.ViewModel.BaseCardId, filterDialog, true);
        this.CloseFilterDialog();
    }

    /// <summary>
    /// ダイアログの絞込み設定で、カードリストの絞込み値を初期化する。
    /// </summary>
    private void ClearFilterSetting()
    {
        // Resets only the list's filter setting; the dialog's own setting object is left as it is.
        this.cardListView.filterSettingInDeck.Initialize();
    }
    
    /// <summary>
    /// 絞込み設定を行っているかどうかで、ボタンの状態を変える
    /// </summary>
    public void SetFilterButtonStatusText() { 
        // A Unity object that is unassigned or destroyed converts to false, and then the not-set
        // text is shown without reading any filter.
        if(cardListView){
            if (cardListView.filterSettingInDeck.IsSettingFilter())
            {   
                // Every branch puts the same color tag prefix in front of the text.
                filterButtonStatus.Text = "[#24162A]" + TermDefinition.Instance.FilterButtonTextAtSetting;
            }
            else
            {
                filterButtonStatus.Text = "[#24162A]" + TermDefinition.Instance.FilterButtonTextAtNotSetting;
            }
        }else{
            filterButtonStatus.Text = "[#24162A]" + TermDefinition.Instance.FilterButtonTextAtNotSetting;
        }
    }
    #endregion
    #endregion
}
