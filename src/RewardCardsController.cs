/*
 * Runs the scene where the player picks cards to take over into an event world. Start adjusts the
 * screen, initialises EventTakeOver and loads cards if needed, then StartScene fetches the saved
 * take-over IDs and, in the completion callback, picks an initial selection and opens the deck
 * view. slotCount is the smaller of TakeOverSlotMax and the number of owned cards. Finishing shows
 * a confirm dialog whose confirm button saves the deck's card IDs by API and then changes to
 * RewardSettings. Going back asks for confirmation only when cards are already set.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;

public class RewardCardsController : MonoBehaviour
{
    [SerializeField]
    private CardSelectorDeckView deckView;

    private readonly bool useDummy = false;

    /// <summary>
    /// Read from GameModel.Current when the component is created; CalculateSlotCount recomputes it
    /// before the deck view opens.
    /// </summary>
    private int slotCount = GameModel.Current.EventTakeOver.TakeOverSlotMax;

    private void LoadTakeOverCardsViaAPI(System.Action CompleteFunc)
    {
        if (!useDummy)
        {
            // CompleteFunc is handed to the API call and runs when that task completes.
            Task task = GameModel.Current.EventTakeOver.CallGetEventWorldTakeOverCards(CompleteFunc);
            GameModel.Current.StartTask(task);
        }
        else
        {
            GameModel.Current.EventTakeOver.SetDummyInitialCardIdList();
            CompleteFunc();
        }
    }

    private void SaveTakeOverCardsViaAPI(System.Action CompleteFunc)
    {
        // The deck's current IDs are written to the model first so the register request carries
        // this selection.
        GameModel.Current.EventTakeOver.CardIdList = deckView.GetDeckSetCardIds();

        Task task = GameModel.Current.EventTakeOver.CallRegisterEventWorldTakeOverCards(CompleteFunc);
        GameModel.Current.StartTask(task);
    }

    private void LoadEventTakeOverConfig()
    {
        // Three cases: owned cards fit the slots, e.g. 8 cards and 10 slots, so all are set; no
        // saved list, so a maximal set is picked; otherwise the saved list from loading is kept.
        if (GameModel.Current.Card.Cards.Count() <= slotCount)
        {
            Debug.Log("## 全カード自動セット");
            GameModel.Current.EventTakeOver.SetAllCardsIntoTakeOverSlots();
        }
        else if (GameModel.Current.EventTakeOver.CardIdList == null || 
        GameModel.Current.EventTakeOver.CardIdList.Count() == 0)
        {
            Debug.Log("## カード極大自動セット");
            GameModel.Current.EventTakeOver.SetMaximalCardsIntoTakeOverSlots();
        }
        else
        {
            Debug.Log("## 二回目以降カード選択");
        }
    }

    void Start()
    {
        Debug.Log("RewardCardsController.Start()");
        GameModel.Current.SceneChanger.AdjustScreen();

        GameModel.Current.EventTakeOver.Init();

        // Chained so StartScene runs only after cards are loaded, because the config choice and
        // slot count both count them.
        Task cardTask = new Task(GameModel.Current.Card.Cards.LoadIfInvalid()).
            ContinueWith(StartScene);
        GameModel.Current.StartTask(cardTask);
    }

    IEnumerator StartScene()
    {
        // Config and deck view are deferred into this callback so they use the IDs the API
        // returned.
        System.Action OnCompleteGettingCards = () =>
        {
            LoadEventTakeOverConfig();
            StartDeckView();
        };
        LoadTakeOverCardsViaAPI(OnCompleteGettingCards);

        // One yield makes this an iterator usable by ContinueWith; the real work continues in the
        // callback.
        yield return null;
    }

    private void CalculateSlotCount()
    {
        int cardNumber = GameModel.Current.Card.Cards.Count();
        slotCount = GameModel.Current.EventTakeOver.TakeOverSlotMax;
        Debug.Log($"## slotCount: {slotCount}, TakeOverSlotMax: {cardNumber}");

        // Caps slots at owned cards, e.g. a maximum of 10 with 6 cards gives 6.
        if (slotCount > cardNumber)
        {
            slotCount = cardNumber;
        }
    }

    private void StartDeckView()
    {
        CalculateSlotCount();
        deckView.TitleText = TermDefinition.Instance.Title_TakeOverCards;
        deckView.CardCountText = TermDefinition.Instance.TakeOverCardsCount;
        deckView.BalloonText = $"[#24162A]{TermDefinition.Instance.TakeOverDragHereToCard}";

        // The saved or auto-set CardIdList becomes the initial deck, and OnBack and OnFinish are
        // the deck view's exit callbacks.
        deckView.Begin(
            DeckView.DeckType.CARD_SELECTOR,
            GameModel.Current.Card,
            CreateSortConfig(),
            slotCount,
            GameModel.Current.EventTakeOver.CardIdList,
            new CardDetailViewStatus(CardDetailType.TakeOver),
            OnBack,
            OnFinish);

        ShowWelcomeDialog(slotCount);

        // Signalled only after the deck view and welcome dialog are set up.
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    private string GenerateDialogMessage(string header, string warning)
    {
        return string.Format(TermDefinition.Instance.EventTakeOverDialogTemplateMessage,
                             header,
                             warning);
    }

    private void ShowWarningLackCardDialog()
    {
        // The capped slotCount fills the message's placeholder.
        ShowYesNoDialog(string.Format(TermDefinition.Instance.EventTakeOverLackOfCardsMessage, slotCount));
    }

    private void ShowTakeOverConfirmationDialog()
    {
        // An empty warning leaves only the confirm header in the template.
        ShowYesNoDialog(string.Empty);
    }

    private void ShowYesNoDialog(string warning)
    {
        string confirmMessage = GenerateDialogMessage(
            TermDefinition.Instance.EventTakeOverConfirmMessage,
            warning);

        // Confirm closes the dialog and saves, then changes scenes; NeedChange only closes it so
        // the player keeps editing.
        GameModel.Current.ShowDialog(confirmMessage,
                             new CommonDialogWindow.ButtonStruct(
                                 TermDefinition.Instance.Confirm,
                                 (string _) => {
                                     GameModel.Current.CloseDialog();
                                     NextScene();
                                 }
                                 ),
                             new CommonDialogWindow.ButtonStruct(
                                 TermDefinition.Instance.NeedChange,
                                 (string _) => {
                                     GameModel.Current.CloseDialog();
                                 }
                                 )
                            );
    }

    // ダイアログ
    private void ShowAllTakeOverDialog()
    {
        // Uses the uncapped TakeOverSlotMax, unlike the normal welcome message, which uses the
        // capped slotCount.
        string confirmMessage = string.Format(
            TermDefinition.Instance.TakeOverWelcomeMessage2,
            "イベントワールド",
            GameModel.Current.EventTakeOver.TakeOverSlotMax);
            
        GameModel.Current.ShowOkDialog(confirmMessage);
    }

    private void ShowNormalWelcomeDialog()
    {
        string welcomeMessage = string.Format(TermDefinition.Instance.RewardWelcomeMessage, slotCount);
        GameModel.Current.ShowOkDialog(welcomeMessage);
    }

    private void ShowWelcomeDialog(int slotCount)
    {
        // Picks the message by whether the model says every card will be taken over.
        if (GameModel.Current.EventTakeOver.WillTakeOverAllCards)
        {
            // すべて引継ぎ
            ShowAllTakeOverDialog();
        }
        else
        {
            // ユーザー選択
            ShowNormalWelcomeDialog();
        }
    }

    private void OnBack()
    {
        // カードが設定されている場合は確認ダイアログを出す
        if (deckView.GetDeckSetCardNum() > 0)
        {
            string confirmMessage = GenerateDialogMessage(
                TermDefinition.Instance.EventTakeOverBackSceneWarningMessage,
                string.Empty);

            GameModel.Current.ShowConfirmDialog(
                confirmMessage,
                _BackScene);
        }
        else
        {
            _BackScene();
        }
    }

    private void _BackScene()
    {
        GameModel.Current.SceneChanger.Back();
    }

    private bool CheckIfRewardSlotIsFulfilled()
    {
        // Compared with the capped slotCount; a shortfall only adds a warning, since that dialog
        // has the same confirm button and still proceeds.
        return (deckView.GetDeckSetCardNum() == slotCount);
    }

    private void OnFinish()
    {
        if (CheckIfRewardSlotIsFulfilled())
        {
            ShowTakeOverConfirmationDialog();
        }
        else
        {
            ShowWarningLackCardDialog();
        }
    }

    private void NextScene()
    {
        // The scene changes only when the save task invokes this callback.
        System.Action OnSuccessAPICall =
            () => { GameModel.Current.SceneChanger.Change("RewardSettings"); };

        SaveTakeOverCardsViaAPI(OnSuccessAPICall);
    }


    /// <summary>
    /// Keyed "TakeOver" with model number first and level as the only descending key.
    /// </summary>
    private SortConfig CreateSortConfig()
    {
        var config = new SortConfig();

        config.ProfKey = "TakeOver";
        config.OrderList = new[]{
            new OrderSetting() { Type = (int)CardSortType.model_number },
            new OrderSetting() { Type = (int)CardSortType.flavor },
            new OrderSetting() { Type = (int)CardSortType.level, Descending = true },
            new OrderSetting() { Type = (int)CardSortType.equip },
            new OrderSetting() { Type = (int)CardSortType.attribute },
            new OrderSetting() { Type = (int)CardSortType.job },
            new OrderSetting() { Type = (int)CardSortType.type },
            new OrderSetting() { Type = (int)CardSortType.cp },
            new OrderSetting() { Type = (int)CardSortType.hp },
            new OrderSetting() { Type = (int)CardSortType.pow },
            new OrderSetting() { Type = (int)CardSortType.battle_style },
            new OrderSetting() { Type = (int)CardSortType.specific_monster_attribute },
        };

        return config;
    }
}
