/*
 * Shows the player's cards as paged grids of thumbnails, rebuilds those pages from a view model
 * after sorting, filtering or card-set changes, and routes taps and drags on thumbnails to
 * callbacks the caller supplies. BeginCardListView must run first: it stores the card model, input
 * handler and callbacks, builds the CardListViewModel and subscribes to its page changes; Update
 * does nothing until then. Each refresh empties every panel, hides every pooled thumbnail, lets
 * the view model reorder, trims its Ordered list through the filters, then UpdateData fills the
 * current page's panel and the count texts. Two thumbnail pools, one for even pages and one for
 * odd pages, are reused and grow on demand.
 */
using Solleren.Extensions;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using EZGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Model hooks come from GameEventDrivenBehavior: the SubscribeModel and UnsubscribeModel overrides
/// attach and detach OnUpdatedCards on the card set, and AddDisposable holds the page-change
/// unsubscription registered in BeginCardListView.
/// </summary>
public class CardListView : GameEventDrivenBehavior
{
    /// <summary>
    /// UpdateData picks a panel from CardPanelComponent by page index, and OnPageIndexUpdated
    /// passes the same index to BringIn, so panels are appended here in page order.
    /// </summary>
    [SerializeField]
    private UIPanelManager cardPanelManager;
    [SerializeField]
    private GameObject cardThumbnailPrefab;
    [SerializeField]
    private GameObject cardPanelPrefab;
    /// <summary>
    /// UpdateButtonState enables Next and Last together from CanPageRight, and Prev and First
    /// together from CanPageLeft.
    /// </summary>
    [SerializeField]
    private UIButton panelNextButton;
    [SerializeField]
    private UIButton panelPrevButton;
    [SerializeField]
    private UIButton panelLastButton;
    [SerializeField]
    private UIButton panelFirstButton;
    [SerializeField]
    private SpriteText CardCountText;
    [SerializeField]
    private SpriteText PageCountText;
    /// <summary>
    /// Shown during skill-id sorting when the filtered list is empty or holds just the base card;
    /// Initialize gives it a default text if it has none and then hides it.
    /// </summary>
    [SerializeField]
    private GameObject navigationBalloon;
    /// <summary>
    /// The label's parent object is what gets shown or hidden, so the whole balloon toggles; it is
    /// shown when filtering leaves zero cards.
    /// </summary>
    [SerializeField]
    private SpriteText noHitBalloonText;
    /// <summary>
    /// Source of cards, master data, the troop queue and assist links; the view model is built over
    /// it and filters look card data up through it.
    /// </summary>
    private CardModelBase cardModel;
    /// <summary>
    /// Classifies raw pointer events into drag or tap inside OnCardInput.
    /// </summary>
    private CardInput cardInput;
    /// <summary>
    /// Set to true in Initialize and changed through CardlistEnable; while false, OnCardInput
    /// ignores every thumbnail event.
    /// </summary>
    private bool _cardlistEnable;
    /// <summary>
    /// Kept from BeginCardListView so internal refreshes can filter without being handed a dialog;
    /// FilterBy compares its button lists with the saved selections.
    /// </summary>
    private FilterDialogWindow savedFilterDialog;

    /// <summary>
    /// FilterBy reads filterSettingInDeck only; both settings are created and reset in Awake.
    /// </summary>
    public FilterSetting filterSettingInDeck;
    public FilterSetting filterSettingInDialog;

    /// <summary>
    /// Called with the dragged thumbnail's object when a drag starts on a thumbnail that is not
    /// locked.
    /// </summary>
    private CardDragStartDelegate deckCardDragStartFunc;
    /// <summary>
    /// May be null, in which case a tap does nothing.
    /// </summary>
    private Action<int> OnTapCard;
    /// <summary>
    /// Set near the end of BeginCardListView; Update returns early until then.
    /// </summary>
    private bool _initialized;
    /// <summary>
    /// These flags mirror the DeckType passed to BeginCardListView, each comparing against a
    /// different value, so at most one is true. They decide which stats the view model reflects,
    /// how the count text reads, which SetData flags thumbnails get, and whether assist cards
    /// follow their main card's deck-set state.
    /// </summary>
    private bool _isUnion;
    private bool _isDuel;
    private bool _isChainDuel;
    private bool _isTakeOver;
    private bool _isWarCardSelector;
    private bool _isWarDeck;
    private bool _isDungeonDeck;
    private bool _isAssist;
    private bool _isVillage;
    /// <summary>
    /// Tells RefreshCardList which transition led to the call; Initialize sets it to EnterScene.
    /// </summary>
    private SortState _sortState;
    private bool isFlick;

    /// <summary>
    /// UpdateData uses pool A for even page indexes and pool B for odd ones, so two adjacent pages
    /// never share thumbnail objects.
    /// </summary>
    List<CardThumbnailView> cardThumbnailListA = new List<CardThumbnailView>();
    List<CardThumbnailView> cardThumbnailListB = new List<CardThumbnailView>();

    public SortConfig SortConf { get; set; }

    private List<CardPanel> _cardPanelComponent;
    private List<CardPanel> CardPanelComponent
    {
        // Panels are created lazily, one for each page; when the page count grows, panels for
        // the new pages are added on the next access.
        get
        {
            if (_cardPanelComponent == null)
            {
                _cardPanelComponent = new List<CardPanel>();
            }
            // Example: with 3 panels and PageNum 5, panels for pages 3 and 4 are created; if
            // PageNum later drops, the extra panels stay in the list.
            for (var i = _cardPanelComponent.Count; i < ViewModel.PageNum; i++)
            {
                // CreateCardPanels appends the new panel to the list itself; Create receives the
                // page index of the panel being built.
                CreateCardPanels().Create(i);
            }
            return _cardPanelComponent;
        }
    }

    /// <summary>
    /// Instantiates one panel from the prefab, appends it to the panel list, parents it under the
    /// panel manager at the local origin with a z of -0.1, registers it as a manager child, and
    /// returns it. Callers must ensure the list exists, which the CardPanelComponent getter does
    /// before calling.
    /// </summary>
    private CardPanel CreateCardPanels()
    {
        var instance = Instantiate(cardPanelPrefab) as GameObject;
        var cardPanel = instance.GetComponent<CardPanel>();
        _cardPanelComponent.Add(cardPanel);
        instance.transform.parent = cardPanelManager.transform;
        instance.transform.localPosition = new Vector3(0, 0, -0.1f);
        cardPanelManager.AddChild(instance);

        // New panels start inactive together with all their children.
        Utility.SetActiveRecursively(instance, false);
        return cardPanel;
    }

    /// <summary>
    /// Runs every frame but does nothing until BeginCardListView has finished setup.
    /// </summary>
    void Update()
    {
        if (!_initialized)
        {
            return;
        }

        UpdateFlick();
    }

    /// <summary>
    /// Calls the base first, then drops references to serialized scene objects, the card model and
    /// the input handler.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        cardPanelManager = null;
        cardThumbnailPrefab = null;
        cardPanelPrefab = null;
        panelNextButton = null;
        panelPrevButton = null;
        panelLastButton = null;
        panelFirstButton = null;
        CardCountText = null;
        PageCountText = null;
        navigationBalloon = null;
        cardModel = null;
        cardInput = null;
    }

    /// <summary>
    /// Re-enables thumbnail input, activates this object and all its children, resets the sort
    /// state to EnterScene, and hides both balloons after giving them their texts. It runs from
    /// BeginCardListView before ViewModel is assigned, so it must not touch ViewModel.
    /// </summary>
    private void Initialize()
    {
        _cardlistEnable = true;
        Utility.SetActiveRecursively(gameObject, true);
        StateOfSort = SortState.EnterScene;
        if (navigationBalloon != null)
        {
            var sprites = navigationBalloon.GetComponentInChildren<SpriteText>();
            // The navigation text is only filled when empty, so text already on the prefab is
            // kept, while the no-hit text below is overwritten every time.
            if (sprites && string.IsNullOrEmpty(sprites.Text))
            {
                sprites.Text = TermDefinition.Instance.SortTargetNotFound;
            }
            Utility.SetActiveRecursively(navigationBalloon, false);
        }
        if (noHitBalloonText != null)
        {
            noHitBalloonText.Text = TermDefinition.Instance.FilterNoHitBalloonText;
            // Toggling the label's parent hides the whole balloon rather than just its text.
            Utility.SetActiveRecursively(noHitBalloonText.transform.parent.gameObject, false);
        }
    }
    /// <summary>
    /// Both filter settings exist before any BeginCardListView call, so FilterBy always has a
    /// setting to read, starting with empty lists and no skill or assist type, which means no
    /// filtering.
    /// </summary>
    private void Awake()
    {
        filterSettingInDeck = new FilterSetting();
        filterSettingInDeck.Initialize();
        filterSettingInDialog = new FilterSetting();
        filterSettingInDialog.Initialize();
    }
    /// <summary>
    /// Sets the view up for one deck screen and must run before any refresh, paging or input, since
    /// those use ViewModel, cardInput and the saved dialog. Order matters: Initialize first, then
    /// callbacks and page buttons, then the view model with its display flags, then the game
    /// binding and page subscription, and last a first page draw.
    /// </summary>
    public void BeginCardListView(CardModelBase cardModel, DeckView.DeckType type, CardDragStartDelegate func, CardInput input, Action<int> onTapCard, FilterDialogWindow filterDialog)
    {
        _isDuel = type == DeckView.DeckType.DUEL;
        _isChainDuel = type == DeckView.DeckType.CHAIN_DUEL;
        _isUnion = type == DeckView.DeckType.UNION;
        _isTakeOver = type == DeckView.DeckType.CARD_SELECTOR;
        _isWarCardSelector = type == DeckView.DeckType.WAR_CARD_SELECTOR;
        _isWarDeck = type == DeckView.DeckType.WARDECK;
        _isDungeonDeck = type == DeckView.DeckType.DUNGEON;
        _isAssist = type == DeckView.DeckType.ASSIST_DECK;
        _isVillage = type == DeckView.DeckType.VILLAGE_DECK;

        Initialize();

        savedFilterDialog = filterDialog;
        this.cardModel = cardModel;
        this.cardInput = input;
        this.deckCardDragStartFunc = func;
        this.OnTapCard = onTapCard;
        InitializeButton();
        // Whatever panel the manager currently shows is dismissed before the first page is brought
        // in by OnPageIndexUpdated.
        cardPanelManager.Dismiss();
        _initialized = true;

        // Pages hold Constants.PageItemLimit cards each; Source starts as every card of the given
        // model.
        ViewModel = new CardListViewModel(
            Constants.PageItemLimit, cardModel, type)
        {
            Source = cardModel.Cards
        };

        // Troop bonus is left out for the card selector and dungeon; troop counts are shown except
        // in duels, chain duels, the card selector and dungeon; HP and morale status are reflected
        // except in duels, chain duels and war card selection.
        ViewModel.SetIsIncludeTroopBonus(!_isTakeOver && !_isDungeonDeck);
        ViewModel.SetIsShowTroopCount(!_isDuel && !_isChainDuel && !_isTakeOver && !_isDungeonDeck);
        ViewModel.SetFlagsThatReflectsHPStatus(!_isDuel && !_isChainDuel && !_isWarCardSelector);
        ViewModel.SetFlagsThatReflectsMoraleStatus(!_isDuel && !_isChainDuel && !_isWarCardSelector);

        // Binds this behaviour to the current game model; the overrides below attach
        // OnUpdatedCards to that model's card set.
        SetGame(GameModel.Current);
        ViewModel.PageIndexChanged += OnPageIndexUpdated;
        // The page handler is removed through AddDisposable, together with the base class's other
        // registrations.
        AddDisposable(() =>
        {
            ViewModel.PageIndexChanged -= OnPageIndexUpdated;
        });

        // scene遷移してすぐに
        OnPageIndexUpdated();
    }

    /// <summary>
    /// Any change to the card set redraws the list through OnUpdatedCards.
    /// </summary>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        model.Card.Cards.Updated += OnUpdatedCards;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.Card.Cards.Updated -= OnUpdatedCards;
    }

    /// <summary>
    /// The update type and changed cards are ignored; the whole list is rebuilt from the model's
    /// current cards.
    /// </summary>
    private void OnUpdatedCards(EntitySet<CardCharacter>.EntitySetUpdateType type, IEnumerable<CardCharacter> cards)
    {
        UpdateCardListViewPanel();
    }

    /// <summary>
    /// Points Source at the model's current cards and rebuilds with the view model's base card,
    /// keeping the current page where it still exists instead of going back to page one.
    /// </summary>
    public void UpdateCardListViewPanel()
    {
        ViewModel.Source = cardModel.Cards;
        RefreshCardListAfterOnSourceUpdated(ViewModel.BaseCardId);
    }
    /// <summary>
    /// Assigned in BeginCardListView; null before it, so refresh, paging and input methods must not
    /// run earlier.
    /// </summary>
    public CardListViewModel ViewModel { get; private set; }

    /// <summary>
    /// Draws the current page into its panel and updates the card and page count texts. If the
    /// current page has become empty, AdjustEnablePage first moves the view model to a usable page.
    /// The page index then selects both the panel and, by parity, the thumbnail pool.
    /// </summary>
    private void UpdateData()
    {
        if (ViewModel.IsEmptyPage())
        {
            ViewModel.AdjustEnablePage();
        }

        var pageItems = ViewModel.CurrentPageItems;
        // Example: page index 3 is odd, so pool B is used; indexes 0 and 2 use pool A.
        var thumbnailList = ViewModel.PageIndex % 2 != 0 ? cardThumbnailListB : cardThumbnailListA;
        // Reading CardPanelComponent first creates any panels still needed up to PageNum, so the
        // index is always backed by a panel.
        var panel = CardPanelComponent[ViewModel.PageIndex];

        UpdatePageData(pageItems, thumbnailList, panel);

        // Stays empty for the card selector and the war card selector, which blanks the count
        // text.
        var text = string.Empty;
        if (!_isTakeOver && !_isWarCardSelector)
        {
            // count is the size of the view model's Original list, deckMax the number of cards the
            // model holds, and masterMax the model's MaxCardNum limit.
            var count = ViewModel.Original.Count;
            var masterMax = cardModel.MaxCardNum;
            var deckMax = cardModel.Cards.Count();

            switch (ViewModel.deckType)
            {
                // The village view passes the Original count as the only argument to its own
                // format.
                case DeckView.DeckType.VILLAGE_DECK:
                    // 村はデッキという概念がない
                    var villageFormat = TermDefinition.Instance.NumberOfVillageCards;
                    text = string.Format(villageFormat, count);
                    break;
                // These types show the Original count as both numerator and denominator, so 12
                // cards read as "term  12/12".
                case DeckView.DeckType.DUEL:
                case DeckView.DeckType.CHAIN_DUEL:
                case DeckView.DeckType.DUNGEON:
                case DeckView.DeckType.TOWER_DECK:
                    var selectedCountTerm = _isWarDeck
                        ? TermDefinition.Instance.CardsSelected
                        : TermDefinition.Instance.NumberOfCards;
                    text = string.Format("{0:s}  {1:d}/{2:d}", selectedCountTerm, count, count);
                    break;
                // Other types show cards held against MaxCardNum, so 45 of 100 reads "term
                // 45/100"; the war deck uses the selected-cards term instead of the card-number
                // term.
                default:
                    var term = _isWarDeck
                        ? TermDefinition.Instance.CardsSelected
                        : TermDefinition.Instance.NumberOfCards;
                    text = string.Format("{0:s}  {1:d}/{2:d}", term, deckMax, masterMax);
                    break;
            }

        }

        CardCountText.Text = text;
        // The page number is shown 1-based: index 0 of 4 pages reads "1/4".
        PageCountText.Text = TermDefinition.Instance.NumberOfPage + "  " + (ViewModel.PageIndex + 1) + "/" + ViewModel.PageNum;


    }

    /// <summary>
    /// Empties the panel, grows the pool when the page has more items than pooled thumbnails, then
    /// pairs thumbnails with page items in order and adds each paired thumbnail to the panel. Zip
    /// stops at the shorter sequence, so surplus pooled thumbnails are not added.
    /// </summary>
    private void UpdatePageData(PageItems pageItems, List<CardThumbnailView> thumbnailList, CardPanel panel)
    {
        panel.RemoveAll();

        var models = pageItems.AsEnumerable();
        var count = models.Count();

        if (thumbnailList.Count < count)
        {
            int num = count - thumbnailList.Count;
            // GenerateThumbnail is lazy; AddRange enumerates it once, creating exactly num
            // thumbnails. Example: a page of 20 items with 12 pooled thumbnails creates 8 more.
            var diff = GenerateThumbnail(num);
            thumbnailList.AddRange(diff);
        }

        // ToList materializes the pairs before the loop adds objects to the panel.
        var zc = thumbnailList.Zip(models, (thumb, item) => new { thumb, item }).ToList();

        foreach (var i in zc)
        {
            panel.AddItem(i.thumb.gameObject);
            // The first flag is on for union and assist decks, the second is always true, and the
            // last two are off for duels and the card selector.
            i.thumb.SetData(i.item, _isUnion || _isAssist, true, !(_isDuel || _isTakeOver), !(_isDuel || _isTakeOver));
            // Assist cards may take this state from their main card; GetDeckSetState decides.
            i.thumb.isDeckSet = GetDeckSetState(i.item);

            // ウォーデッキ編成においてアシストカードは表示させない
            if (GameModel.Current.GetCurrentSceneName() == "WarDeck" && i.item.Card.IsAssistCard)
            {
                // In the WarDeck scene, assist-card thumbnails stay in the panel but are
                // deactivated.
                Utility.SetActiveRecursively(i.thumb.gameObject, false);
            }
        }
    }

    /// <summary>
    /// Assist cards show their main card's deck-set state, except in union and assist decks and in
    /// the RewardCards scene, where each card shows its own flag. Callers reach
    /// GetMainCardDeckSetState only for assist cards.
    /// </summary>
    private bool GetDeckSetState(CardViewModel vm)
    {
        if (this.SyncsDeckSetStateFromMainToAssist() &&
            vm.Card.IsAssistCard &&
            GameModel.Current.GetCurrentSceneName() != "RewardCards")
        {
            return GetMainCardDeckSetState(vm);
        }
        return GetSelfDeckSetState(vm);
    }

    private bool GetSelfDeckSetState(CardViewModel vm)
    {
        return vm.IsDeckSet;
    }

    /// <summary>
    /// Looks up the main card by AssistTargetCardId in the current view model; if it is not found
    /// there, a new view model over the game's whole card model is built just for this lookup.
    /// Returns false when neither finds it. AssistTargetCardId must have a value, since .Value
    /// throws on an empty nullable.
    /// </summary>
    private bool GetMainCardDeckSetState(CardViewModel vm)
    {
        var vmMain = this.ViewModel.GetCardViewModel(vm.Card.AssistTargetCardId.Value);
        if (vmMain == null)
        {
            var viewModel = new CardListViewModel(
                Constants.PageItemLimit, GameModel.Current.Card, ViewModel.deckType);
            vmMain = viewModel.GetCardViewModel(vm.Card.AssistTargetCardId.Value);
            if (vmMain == null)
            {
                return false;
            }
        }
        return vmMain.IsDeckSet;
    }

    /// <summary>
    /// True except in union and assist decks; it decides both how assist thumbnails read their
    /// deck-set state and whether LockCard also updates a card's assist card.
    /// </summary>
    private bool SyncsDeckSetStateFromMainToAssist()
    {
        return !this._isUnion && !this._isAssist;
    }

    /// <summary>
    /// Yields num newly created thumbnails lazily, so every enumeration creates new objects;
    /// UpdatePageData enumerates it once.
    /// </summary>
    private IEnumerable<CardThumbnailView> GenerateThumbnail(int num)
    {
        for (var i = 0; i < num; ++i)
        {
            yield return CreateCardThumbnail();
        }
    }

    /// <summary>
    /// Returns the screen point of the first card on the current page that can be trained and is
    /// not training, or null if there is none. Items beyond Constants.PageItemLimit are skipped.
    /// </summary>
    public Vector3? GetTutorialTrainableCardPosition()
    {
        var pageItems = ViewModel.CurrentPageItems;

        for (var i = 0; i < pageItems.Count; ++i)
        {
            var card = pageItems[i];
            var index = i;
            var cardId = card.Card.CardId;

            if (index < Constants.PageItemLimit)
            {
                var hasCard = cardModel.TroopQueue.CanTrain(cardId);
                var isTraining = cardModel.TroopQueue.CheckTraining(cardId);

                if (hasCard && !isTraining)
                {
                    // The card's slot on the page feeds the fixed grid formula in
                    // GetSelectableCardPosition.
                    var pos = GetSelectableCardPosition(index);
                    return pos;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Starts at a fixed point and moves 65 units right per slot; when index+1 is a multiple of
    /// five it returns to the start x and moves 95 units down. Example: index 2 gives x -166+130 =
    /// -36, y 136; index 4 gives x -166, y 41. A null index returns the start point unchanged.
    /// </summary>
    static Vector3 GetSelectableCardPosition(int? index)
    {
        // detail view, confirm dialget に依存している値
        var originalPoint = new Vector3(-166f, 136f, -11f);
        var point = originalPoint;

        if (index != null)
        {
            point.x += 65 * index.Value;
            if ((index + 1) % 5 == 0)
            {
                point.x = originalPoint.x;
                point.y -= 95f;
            }
        }

        return point;
    }

    #region get set function depended on listview

    /// <summary>
    /// Instantiates a thumbnail and routes its child button's input to OnCardInput; it is not
    /// parented or added to any panel here, which UpdatePageData does later.
    /// </summary>
    public CardThumbnailView CreateCardThumbnail()
    {
        var instance = Instantiate(cardThumbnailPrefab) as GameObject;
        var thumb = instance.GetComponent<CardThumbnailView>();
        var button = instance.GetComponentInChildren<UIButton>();
        button.SetInputDelegate(OnCardInput);

        return thumb;
    }

    /// <summary>
    /// Hides every thumbnail in both pools, so refreshes leave visible only the thumbnails the
    /// redraw activates again.
    /// </summary>
    private void DisableCardThumbnailList()
    {
        foreach (var thumb in cardThumbnailListA)
        {
            Utility.SetActiveRecursively(thumb.gameObject, false);
        }

        foreach (var thumb in cardThumbnailListB)
        {
            Utility.SetActiveRecursively(thumb.gameObject, false);
        }
    }

    /// <summary>
    /// Initialize sets EnterScene; RefreshCardList branches on this value.
    /// </summary>
    public SortState StateOfSort { get { return _sortState; } set { _sortState = value; } }

    // won't reset panel count
    public void RefreshCardList(int? baseCardId, int newSortType, int beforeSortType)
    {
        // RefreshCardList reapplies ordering after a sort change or a base-card change. With a
        // base card, the branch depends on StateOfSort and, in union decks, on whether sort type
        // 13 is the new or previous sort; some branches also refilter and go back to page one.
        // Without a base card, only UnSetBaseCard changes anything before the final redraw,
        // refiltering while keeping the page.
        RemoveAllCardList();
        DisableCardThumbnailList();

        // Sort type 13 is the sort that FilterBySkillId acts on in the Union scene.
        bool isSkillIdSorting = newSortType == 13;
        bool isBeforeSkillIdSorting = beforeSortType == 13;

        if (baseCardId != null)
        {
            var baseCardCharacter = cardModel.Cards.GetById(baseCardId.Value);
            switch (StateOfSort)
            {
                // In union with sort 13 the base card is set with false and the list refiltered
                // from page one; every other case passes true without refiltering.
                case SortState.SetBaseCard:

                    if (_isUnion)
                    {
                        if (isSkillIdSorting)
                        {
                            ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, false);
                            FilteringAndRefreshCardListWithPageReset();
                        }
                        else
                        {
                            ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, true);
                        }
                    }
                    else
                    {
                        ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, true);
                    }
                    break;

                // Union: switching into sort 13 from another sort, or out of 13 to another,
                // refilters from page one, and leaving 13 passes false; staying in or out of 13
                // only resets the base card with true.
                case SortState.ChangeSortWithBaseCard:
                    if (_isUnion)
                    {
                        if (isSkillIdSorting)
                        {
                            if (isBeforeSkillIdSorting)
                            {
                                ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, true);
                            }
                            else
                            {
                                ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, true);
                                FilteringAndRefreshCardListWithPageReset();
                            }
                        }
                        else
                        {
                            if (isBeforeSkillIdSorting)
                            {
                                ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, false);
                                FilteringAndRefreshCardListWithPageReset();
                            }
                            else
                            {
                                ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, true);
                            }
                        }
                    }
                    else
                    {
                        ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, true);
                    }
                    break;

                // Entering the scene never refilters here; only union with sort 13 passes false.
                case SortState.EnterScene:
                    if (_isUnion)
                    {
                        if (isSkillIdSorting)
                        {
                            ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, false);
                        }
                        else
                        {
                            ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, true);
                        }
                    }
                    else
                    {
                        ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, true);
                    }
                    break;
                // Union: switching into sort 13 refilters from page one; staying in 13 leaves the
                // order untouched; other sorts just reset the base card.
                case SortState.ChangeSortWithoutBaseCard:

                    if (_isUnion)
                    {
                        if (isSkillIdSorting)
                        {
                            if (isBeforeSkillIdSorting)
                            {
                                // 何もしない
                            }
                            else
                            {
                                ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, true);
                                FilteringAndRefreshCardListWithPageReset();
                            }
                        }
                        else
                        {
                            ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, true);
                        }
                    }
                    else
                    {
                        ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, true);
                    }
                    break;
            }
        }
        else
        {
            // Clears the base card and refilters while keeping the current page; other states
            // without a base card change nothing before the redraw.
            if (StateOfSort == SortState.UnSetBaseCard)
            {
                if (_isUnion)
                {
                    if (isSkillIdSorting)
                    {
                        ViewModel.SetBaseCardOnOrderChanged(null, false);
                    }
                    else
                    {
                        ViewModel.SetBaseCardOnOrderChanged(null, true);
                    }
                }
                else
                {
                    ViewModel.SetBaseCardOnOrderChanged(null, true);
                }

                FilteringAndRefreshCardListWithoutPageReset();
            }
        }
        // Draws the current page; the refilter calls above also run UpdateData themselves.
        UpdateData();
    }

    /// <summary>
    /// Runs after the card set changes: looks the base card up again in the model, resets it with
    /// true regardless of sort state, refilters while keeping the current page, and redraws.
    /// </summary>
    public void RefreshCardListAfterOnSourceUpdated(int? baseCardId)
    {
        RemoveAllCardList();
        DisableCardThumbnailList();

        if (baseCardId != null)
        {
            var baseCardCharacter = cardModel.Cards.GetById(baseCardId.Value);
            ViewModel.SetBaseCardOnOrderChanged(baseCardCharacter, true);
        }
        else
        {
            ViewModel.SetBaseCardOnOrderChanged(null, true);
        }

        FilteringAndRefreshCardListWithoutPageReset();
        UpdateData();
    }

    /// <summary>
    /// Both helpers refilter with the view model's current base card and the dialog saved at setup.
    /// </summary>
    private void FilteringAndRefreshCardListWithPageReset()
    {
        FilteringAndRefreshCardList(ViewModel.BaseCardId, savedFilterDialog, true);
    }

    private void FilteringAndRefreshCardListWithoutPageReset()
    {
        FilteringAndRefreshCardList(ViewModel.BaseCardId, savedFilterDialog, false);
    }

    /// <summary>
    /// Public overload that always returns to page one; the result is the number of cards left
    /// after filtering.
    /// </summary>
    public int FilteringAndRefreshCardList(int? baseCardId, FilterDialogWindow filterDialog)
    {
        return FilteringAndRefreshCardList(baseCardId, filterDialog, true);
    }

    /// <summary>
    /// Restores Ordered with ReOriginalizeOrder, then trims it in place through five filters and
    /// skill-id filtering. The balloons are then set, the page drawn, the page count recomputed
    /// from the result and the buttons updated; finally the page returns to the first one or is
    /// adjusted by AdjustEnablePage. Returns the number of remaining cards, which is 0 when
    /// everything is filtered out.
    /// </summary>
    public int FilteringAndRefreshCardList(int? baseCardId, FilterDialogWindow filterDialog, bool needPageReset)
    {
        RemoveAllCardList();
        DisableCardThumbnailList();
        ViewModel.ReOriginalizeOrder();

        var ordered = ViewModel.Ordered;

        // it filter cards from Ordered by five conditions
        FilterBy(CardFilterType.Element, filterDialog, ordered);
        // Each filter only removes cards based on that card alone, so the order of these five
        // calls does not change which cards remain.
        FilterBy(CardFilterType.Rarity, filterDialog, ordered);
        FilterBy(CardFilterType.Cost, filterDialog, ordered);
        FilterBy(CardFilterType.Type, filterDialog, ordered);
        FilterBy(CardFilterType.CardType, filterDialog, ordered);

        // skillIdSorting is up near base
        bool isSetActiveRecursively = false;
        // True means skill-id sorting already decided the balloon state, and the no-hit balloon is
        // left as it was.
        isSetActiveRecursively = FilterBySkillId(baseCardId, ordered);
        // ヌルチェックがある
        if (!isSetActiveRecursively)
        {
            // Otherwise the no-hit balloon shows exactly when no card remains.
            SetActiveRecursivelyWhenFiltering(ordered.Count);
        }

        UpdateData();
        // The page count follows the filtered count and the page size.
        ViewModel.ResetPageNum(ordered.Count, Constants.PageItemLimit);
        UpdateButtonState();

        // A new filter starts at page one; internal refreshes keep the current page, or let
        // AdjustEnablePage move it.
        if (needPageReset)
        {
            ViewModel.PageReset();
        }
        else
        {
            ViewModel.AdjustEnablePage();
        }

        return ordered.Count;
    }

    /// <summary>
    /// Sets the navigation balloon during skill-id sorting and returns true when it did. With a
    /// balloon and a base card: zero cards, or only the base card left, shows it; two or more
    /// cards, or one card other than the base, hides it. Returns false without a balloon or base
    /// card, or when the single entry is null.
    /// </summary>
    private bool SetActiveRecursivelyWhenSkillIdSorting(List<CardViewModel> ordered, int? baseCardId)
    {
        if (navigationBalloon != null && baseCardId != null)
        {
            if (ordered.Count == 0)
            {
                Utility.SetActiveRecursively(navigationBalloon, true);
                return true;
            }
            if (ordered.Count == 1)
            {
                if (ordered.First() != null)
                {
                    if (ordered.First().Card.CardId == baseCardId.Value)
                    {
                        Utility.SetActiveRecursively(navigationBalloon, true);
                        return true;
                    }
                    Utility.SetActiveRecursively(navigationBalloon, false);
                    return true;
                }
            }
            else
            {
                Utility.SetActiveRecursively(navigationBalloon, false);
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Shows the no-hit balloon only for zero cards, and does nothing when no balloon is assigned.
    /// </summary>
    private void SetActiveRecursivelyWhenFiltering(int orderedCount)
    {
        if (noHitBalloonText != null)
        {
            Utility.SetActiveRecursively(noHitBalloonText.transform.parent.gameObject, orderedCount == 0);
        }
    }

    /// <summary>
    /// For button categories, an empty saved list means no filter; otherwise every dialog button
    /// missing from the saved list removes cards with its matching master value, so the saved
    /// buttons are the values kept. The Type category instead keeps only cards whose skill or
    /// assist ability lists the saved type id. Master data is looked up through the card model by
    /// card id for each check.
    /// </summary>
    private void FilterBy(CardFilterType filterType, FilterDialogWindow filterDialog, List<CardViewModel> ordered)
    {
        var savedButtonListSelectByFilterType = filterSettingInDeck.GetSavedButtonListSelectByFilterType(filterType);
        var savedButtonList = filterSettingInDeck.GetSavedButtonListSelectByFilterType(filterType);
        var savedSkillIdList = filterSettingInDeck.GetSavedButtonListSelectByFilterType(filterType);

        switch (filterType)
        {
            case CardFilterType.Element:
                // Element buttons map by index: 0 Fire, 1 Water, 2 Wind, 3 Earth, 4 Light, 5 Dark.
                // Example: saved buttons 0 and 2 keep only Fire and Wind cards.
                if (savedButtonListSelectByFilterType.Count != 0)
                {
                    // filterDialog must be non-null and hold at least six element buttons;
                    // internal refreshes pass the dialog saved in BeginCardListView.
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.ElementUIButtonList[0]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Element == Element.Fire;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.ElementUIButtonList[1]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Element == Element.Water;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.ElementUIButtonList[2]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Element == Element.Wind;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.ElementUIButtonList[3]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Element == Element.Earth;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.ElementUIButtonList[4]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Element == Element.Light;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.ElementUIButtonList[5]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Element == Element.Dark;
                        }
                        );
                    }
                }
                break;
            case CardFilterType.Rarity:
                // Rarity buttons 0 to 6 map, in order, to Legend, GeruRare, UltraRare, SuperRare,
                // Rare, Uncommon and Common.
                if (savedButtonListSelectByFilterType.Count != 0)
                {
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.RarityUIButtonList[0]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Rarity == Rarity.Legend;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.RarityUIButtonList[1]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Rarity == Rarity.GeruRare;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.RarityUIButtonList[2]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Rarity == Rarity.UltraRare;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.RarityUIButtonList[3]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Rarity == Rarity.SuperRare;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.RarityUIButtonList[4]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Rarity == Rarity.Rare;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.RarityUIButtonList[5]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Rarity == Rarity.Uncommon;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.RarityUIButtonList[6]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Rarity == Rarity.Common;
                        }
                        );
                    }
                }
                break;
            case CardFilterType.Cost:
                // Cost button 0 covers cost 8 and above, buttons 1 to 7 cover costs 7 down to 1.
                // Example: saving only button 0 keeps cards of cost 8, 9 and higher; costs of 0 or
                // below match no button and are never removed here.
                if (savedButtonListSelectByFilterType.Count != 0)
                {
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.CostUIButtonList[0]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Cost >= 8;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.CostUIButtonList[1]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Cost == 7;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.CostUIButtonList[2]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Cost == 6;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.CostUIButtonList[3]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Cost == 5;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.CostUIButtonList[4]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Cost == 4;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.CostUIButtonList[5]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Cost == 3;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.CostUIButtonList[6]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Cost == 2;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.CostUIButtonList[7]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.Cost == 1;
                        }
                        );
                    }
                }
                break;
            case CardFilterType.Type:
                // skillType
                var filteredCardsByType = new List<CardViewModel>();
                // The normal skill type is checked first; the FilterSetting setters keep at most
                // one of the two types non-null. A card is kept when any non-null skill with
                // master data lists the saved type; the break adds each card at most once.
                if (filterSettingInDeck.SavedNormalSkillType != null)
                {
                    foreach (var model in ordered)
                    {
                        var skillList = cardModel.Cards.GetCardAndMaster(model.Card.CardId).Card.Skill;
                        foreach (var skill in skillList)
                        {
                            if (skill != null)
                            {
                                var masterData = skill.GetSkillMaster();
                                if (masterData != null)
                                {
                                    var types = masterData.SkillFilterTypeId;
                                    if (CheckType(types, filterSettingInDeck.SavedNormalSkillType.Value))
                                    {
                                        filteredCardsByType.Add(model);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Ordered is refilled in place rather than replaced, keeping the kept cards in
                    // their previous order.
                    ordered.Clear();
                    foreach (var cardViewModel in filteredCardsByType)
                    {
                        ordered.Add(cardViewModel);
                    }
                }
                else if (filterSettingInDeck.SavedAssistAbilityType != null)
                {
                    // assistType
                    foreach (var model in ordered)
                    {
                        // Cards without an assist ability master are dropped by the assist filter.
                        var assistAbility = model.Card.GetAssistAbilityMaster();
                        if (assistAbility != null)
                        {
                            var types = assistAbility.AssistAbilityFilterTypeId;
                            if (CheckType(types, filterSettingInDeck.SavedAssistAbilityType.Value))
                            {
                                filteredCardsByType.Add(model);
                            }
                        }
                    }
                    ordered.Clear();
                    foreach (var cardViewModel in filteredCardsByType)
                    {
                        ordered.Add(cardViewModel);
                    }
                }
                break;
            case CardFilterType.CardType:
                // CardType button 0 covers type 0, button 1 covers types 1 to 9 and 11, and button
                // 2 covers type 10; other values are never removed here.
                if (savedButtonListSelectByFilterType.Count != 0)
                {
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.CardTypeUIButtonList[0]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.CardType == 0;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.CardTypeUIButtonList[1]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.CardType == 1
                                || cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.CardType == 2
                                || cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.CardType == 3
                                || cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.CardType == 4
                                || cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.CardType == 5
                                || cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.CardType == 6
                                || cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.CardType == 7
                                || cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.CardType == 8
                                || cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.CardType == 9
                                || cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.CardType == 11;
                        }
                        );
                    }
                    if (!savedButtonListSelectByFilterType.Contains(filterDialog.CardTypeUIButtonList[2]))
                    {
                        ordered.RemoveAll(model =>
                        {
                            return cardModel.Cards.GetCardAndMaster(model.Card.CardId).Master.CardType == 10;
                        }
                        );
                    }
                    break;
                }
                break;
        }
    }

    /// <summary>
    /// base card idからクエストのユニオンを伸ばせるかを調べ、
    /// 合致しているカードだけのオーダーにします
    /// </summary>
    private bool FilterBySkillId(int? baseCardId, List<CardViewModel> ordered)
    {
        // Runs only in the Union scene with sort type 13 and a base card: drops every card sharing
        // no skill id with the base card, appends the base card at the end if the view model has
        // it but it was filtered out, and sets the navigation balloon. Any other case hides the
        // navigation balloon and returns false.
        if (Application.loadedLevelName == "Union" && ViewModel.OrderSetting.Type == 13 && baseCardId != null)
        {
            ordered.RemoveAll(model =>
            {
                return !IsContainedBaseSkillId(baseCardId.Value, model.Card);
            }
            );

            if (!ordered.Contains(ViewModel.GetCardViewModel(baseCardId.Value)) && ViewModel.GetCardViewModel(baseCardId.Value) != null)
            {
                ordered.Add(ViewModel.GetCardViewModel(baseCardId.Value));
            }

            return SetActiveRecursivelyWhenSkillIdSorting(ordered, baseCardId);
        }
        else
        {
            Utility.SetActiveRecursively(navigationBalloon, false);
            return false;
        }
    }

    /// <summary>
    /// True when any id in types equals savedType; a null list gives false.
    /// </summary>
    private bool CheckType(List<int> types, int savedType)
    {
        if (types != null)
        {
            foreach (var type in types)
            {
                if (type != null)
                {
                    if (type == savedType)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }



    /// <summary>
    /// カードリストの表示を更新
    /// </summary>
    public void RefreshListView()
    {
        // Redraws only the current page from the view model's present state, without refiltering
        // or emptying other panels.
        UpdateData();
    }
    /// <summary>
    /// True when checkCard has any skill whose SkillId equals one of the base card's, which is
    /// looked up by id in the model; every pair is compared. Example: base skills {3, 8} and card
    /// skills {5, 8} match on 8.
    /// </summary>
    public bool IsContainedBaseSkillId(int baseCardId, CardCharacter checkCard)
    {
        var baseCardSkill = cardModel.Cards.GetById(baseCardId);

        foreach (var baseCardSkillId in baseCardSkill.Skill)
        {
            foreach (var id in checkCard.Skill)
            {
                if (id.SkillId == baseCardSkillId.SkillId)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Sets a card's deck-set flag on its pooled thumbnails and in the view model, and in decks
    /// that sync assist state also sets it on the card's assist card, except in the RewardCards
    /// scene.
    /// </summary>
    public void LockCard(int cardId, bool isDeckSet)
    {
        UpdateDeckSetFlag(cardId, isDeckSet);

        if (!this.SyncsDeckSetStateFromMainToAssist())
        {
            return;
        }

        var assist = cardModel.GetAssistCard(cardId);
        if (assist != null && GameModel.Current.GetCurrentSceneName() != "RewardCards")
        {
            UpdateDeckSetFlag(assist.CardId, isDeckSet);
        }
    }

    /// <summary>
    /// If either pool holds a thumbnail with this card id, each one found is updated along with the
    /// view model, and the lambda skips the pool that has none. Otherwise only the view model flag
    /// changes. Pools keep thumbnails from earlier pages, so a match does not mean the card is on
    /// screen.
    /// </summary>
    private void UpdateDeckSetFlag(int cardId, bool isDeckSet)
    {
        Action<CardThumbnailView> update = component =>
        {
            if (component == null)
            {
                return;
            }
            component.isDeckSet = isDeckSet;
            ViewModel.SetIsDeckSet(cardId, isDeckSet);
        };

        var leftCard = cardThumbnailListA.FirstOrDefault(x => x.CardId == cardId);
        var rightCard = cardThumbnailListB.FirstOrDefault(x => x.CardId == cardId);

        if (leftCard != null || rightCard != null)
        {
            update(leftCard);
            update(rightCard);
        }
        else
        {
            // 関係ない視点で実行されて
            ViewModel.SetIsDeckSet(cardId, isDeckSet);
        }
    }

    /// <summary>
    /// Expects a thumbnail component with a CardId value on the object; .Value throws when it has
    /// none.
    /// </summary>
    private int GetCardId(GameObject card)
    {
        var comp = card.GetComponent<CardThumbnailView>();
        return comp.CardId.Value;
    }

    /// <summary>
    /// Scans the model's cards for the id and returns null when none matches.
    /// </summary>
    private CardCharacter GetCardCharacter(GameObject card)
    {
        var cardId = GetCardId(card);
        return cardModel.Cards.FirstOrDefault(c => c.CardId == cardId);
    }

    #endregion

    /// <summary>
    /// Ignores input during a flick or while the list is disabled, then lets cardInput classify the
    /// event. A drag starts the deck drag callback unless the thumbnail is locked; a tap reports
    /// the card id to OnTapCard. The pointer target is the thumbnail's button, and its parent
    /// object is taken as the thumbnail.
    /// </summary>
    private void OnCardInput(ref POINTER_INFO ptr)
    {
        if (isFlick) return;
        if (!_cardlistEnable) return;

        var dispathInput = cardInput.OnCardInput(ref ptr);
        switch (dispathInput)
        {
            case CardInput.CARD_INPUT.DRAG:
                // ドラッグ中のカード
                var card = ptr.targetObj.gameObject.transform.parent.gameObject;
                var thumbnail = card.GetComponent<CardThumbnailView>();
                if (!thumbnail.isLocked)
                {
                    this.deckCardDragStartFunc(card);
                }
                break;
            case CardInput.CARD_INPUT.TAP:
                var cardId = GetCardId(ptr.targetObj.gameObject.transform.parent.gameObject);
                if (OnTapCard != null)
                {
                    OnTapCard(cardId);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Empties every page panel; reading CardPanelComponent first creates panels for any newly
    /// added pages.
    /// </summary>
    private void RemoveAllCardList()
    {
        foreach (var cardPanel in CardPanelComponent)
        {
            cardPanel.RemoveAll();
        }
    }


    /// <summary>
    /// Turns thumbnail input on or off; the page buttons are not affected.
    /// </summary>
    public void CardlistEnable(bool isEnable)
    {
        _cardlistEnable = isEnable;
    }

    #region page

    /// <summary>
    /// ボタン初期化
    /// </summary>
    private void InitializeButton()
    {
        // Each page handler acts only on a tap and only when no panel is mid-transition.
        panelNextButton.SetInputDelegate(OnPressNext);
        panelPrevButton.SetInputDelegate(OnPressPrev);
        panelLastButton.SetInputDelegate(OnPressLast);
        panelFirstButton.SetInputDelegate(OnPressFirst);
    }

    /// <summary>
    /// Called after filtering and after each page change, so buttons track the current page count
    /// and index.
    /// </summary>
    public void UpdateButtonState()
    {
        panelNextButton.controlIsEnabled = ViewModel.CanPageRight;
        panelPrevButton.controlIsEnabled = ViewModel.CanPageLeft;
        panelLastButton.controlIsEnabled = ViewModel.CanPageRight;
        panelFirstButton.controlIsEnabled = ViewModel.CanPageLeft;
    }

    /// <summary>
    /// Page moves go through the view model; OnPageIndexUpdated, subscribed to PageIndexChanged,
    /// does the redraw.
    /// </summary>
    private void OnPressNext(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (!IsTransitioning())
            {
                ViewModel.PageRight();
            }
        }
    }

    private void OnPressPrev(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (!IsTransitioning())
            {
                ViewModel.PageLeft();
            }
        }
    }

    private void OnPressLast(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (!IsTransitioning())
            {
                ViewModel.PageEnd();
            }
        }
    }

    private void OnPressFirst(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (!IsTransitioning())
            {
                ViewModel.PageTop();
            }
        }
    }

    private void UpdateFlick()
    {
    }

    private bool IsFlick(out bool isLeft)
    {
        isLeft = false;
        return false;
    }
    
    /// <summary>
    /// True while any page panel is transitioning, which blocks all four page buttons.
    /// </summary>
    private bool IsTransitioning()
    {
        return CardPanelComponent.Any(x => x.GetPanel().IsTransitioning == true);
    }

    /// <summary>
    /// Draws the new page before bringing its panel in, then refreshes the button states;
    /// BeginCardListView also calls it once after setup.
    /// </summary>
    private void OnPageIndexUpdated()
    {
        UpdateData();
        cardPanelManager.BringIn(ViewModel.PageIndex);
        UpdateButtonState();
    }

    #endregion

    /// <summary>
    /// 比較タブにまとめているので、視認性を良くするためのものです。
    /// </summary>
    public class FilterSetting
    {

        /// <summary>
        /// Holds the selected buttons for each category plus one skill or assist type; FilterBy
        /// treats an empty list as no filter for that category.
        /// </summary>
        public List<UIButton> SavedElementList = new List<UIButton>();
        public List<UIButton> SavedRarityList = new List<UIButton>();
        public List<UIButton> SavedCostList = new List<UIButton>();
        public List<UIButton> SavedCardTypeList = new List<UIButton>();
        /// <summary>
        /// At most one of these two types is non-null, since each setter clears the other when
        /// given a value.
        /// </summary>
        private int? savedNormalSkillType;
        private int? savedAssistAbilityType;

        public FilterSetting()
        {
        }

        public int? SavedNormalSkillType
        {
            get
            {
                return savedNormalSkillType;
            }
            set
            {
                savedNormalSkillType = value;
                // Assigning null leaves the assist type as it was.
                if (savedNormalSkillType != null)
                {
                    savedAssistAbilityType = null;
                }
            }
        }

        public int? SavedAssistAbilityType
        {
            get
            {
                return savedAssistAbilityType;
            }
            set
            {
                savedAssistAbilityType = value;
                if (savedAssistAbilityType != null)
                {
                    savedNormalSkillType = null;
                }
            }
        }

        /// <summary>
        /// Clears every list and both types, which means no filtering at all.
        /// </summary>
        public void Initialize()
        {
            SavedElementList.Clear();
            SavedRarityList.Clear();
            SavedCostList.Clear();
            SavedCardTypeList.Clear();
            SavedNormalSkillType = null;
            SavedAssistAbilityType = null;
        }

        public void Fill(CardFilterType type)
        {
            switch (type)
            {
                case CardFilterType.Element:
                    break;
                case CardFilterType.Rarity:
                    break;
                case CardFilterType.Cost:
                    break;
                case CardFilterType.Type:
                    break;
                case CardFilterType.CardType:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 同レベルのフィルター設定とコピーします
        /// </summary>
        public FilterSetting CopyListsTo(FilterSetting newFilterSetting)
        {
            // Fills the given setting and returns it; each list is a new list of the same button
            // references, so later edits to either list don't affect the other. Copying the skill
            // type before the assist type keeps the at-most-one rule, since assigning null clears
            // nothing.
            newFilterSetting.SavedElementList = new List<UIButton>(this.SavedElementList);
            newFilterSetting.SavedRarityList = new List<UIButton>(this.SavedRarityList);
            newFilterSetting.SavedCostList = new List<UIButton>(this.SavedCostList);
            newFilterSetting.SavedCardTypeList = new List<UIButton>(this.SavedCardTypeList);
            newFilterSetting.SavedNormalSkillType = this.SavedNormalSkillType;
            newFilterSetting.SavedAssistAbilityType = this.SavedAssistAbilityType;
            return newFilterSetting;
        }

        /// <summary>
        /// Returns the live list, not a copy, for the four button categories, and null for Type and
        /// SkillId.
        /// </summary>
        public List<UIButton> GetSavedButtonListSelectByFilterType(CardFilterType filterType)
        {
            switch (filterType)
            {
                case CardFilterType.Element:
                    return SavedElementList;
                case CardFilterType.Rarity:
                    return SavedRarityList;
                case CardFilterType.Cost:
                    return SavedCostList;
                case CardFilterType.CardType:
                    return SavedCardTypeList;

                default:
                    return null;
            }
        }

        /// <summary>
        /// True if any category has a selected button or either type is set.
        /// </summary>
        public bool IsSettingFilter()
        {
            if (SavedElementList.Count != 0)
            {
                return true;
            }
            if (SavedRarityList.Count != 0)
            {
                return true;
            }
            if (SavedCostList.Count != 0)
            {
                return true;
            }
            if (SavedCardTypeList.Count != 0)
            {
                return true;
            }
            if (SavedNormalSkillType != null || SavedAssistAbilityType != null)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Receives the object of the thumbnail being dragged.
    /// </summary>
    public delegate void CardDragStartDelegate(GameObject gameObject);

    /// <summary>
    /// Categories for FilterBy; Type filters by skill or assist type id, not by a button list.
    /// </summary>
    public enum CardFilterType
    {
        Element = 0,
        Rarity = 1,
        Cost = 2,
        Type = 3,
        CardType = 4,
        SkillId = 5,
    }

    /// <summary>
    /// Tells RefreshCardList which transition triggered it.
    /// </summary>
    public enum SortState
    {
        EnterScene = 0,
        SetBaseCard = 1,
        ChangeSortWithBaseCard = 2,
        UnSetBaseCard = 3,
        ChangeSortWithoutBaseCard = 4,
    }
}
