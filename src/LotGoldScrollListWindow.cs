/*
 * Scrolling window over the permanent gold lots. Each PermanentLotInfo gets one list item and one
 * locator dot, and the snapped item picks which lot's single and ream data drive the title, draw
 * buttons, discount balloons, ticket views and arrows. Initialize must run before Open. Open
 * activates the window, builds items and locators only while none exist, and renders the current
 * index. Snapping, arrow taps and the model's LotInfoUpdated event all lead into UpdateView, while
 * Active decides whether sub-views are opened or only filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;
using Solleren.TSS.Infrastructure;

public class LotGoldScrollListWindow : GameEventDrivenBehavior
{
    const string AssetBundleName = "goldlotto";

    /// <summary>
    /// ロットのタイトル
    /// </summary>
    [SerializeField]
    SpriteText title;

    /// <summary>
    /// ロットアイテムのプレハブ
    /// </summary>
    [SerializeField]
    GameObject listItemPrefab;

    /// <summary>
    /// ロット用のスクロールリスト
    /// </summary>
    [SerializeField]
    UIScrollList scrollList;

    /// <summary>
    /// 現在のインデックスの表示をスライドさせるボタン（->）
    /// </summary>
    [SerializeField]
    UIButton nextButton;

    /// <summary>
    /// 現在のインデックスの表示をスライドさせるボタン（<-）
    /// </summary>
    [SerializeField]
    UIButton prevButton;

    /// <summary>
    /// スライダーを表示する際のロケータの数
    /// </summary>
    [SerializeField]
    int sliderLength = 10;

    /// <summary>
    /// スライダーを表示する際のロケータのビジュアル左マージン
    /// </summary>
    [SerializeField]
    float locatorMarginLeft = 30f;

    /// <summary>
    /// ロットスライダーのインスタンス化するプレハブ
    /// </summary>
    [SerializeField]
    GameObject locatorPrefab;

    /// <summary>
    /// これロット1回ボタン
    /// </summary>
    [SerializeField]
    DrawGoldLotButton drawLotButton;
    [SerializeField]
    DrawReamGoldLotButton drawReamLotButton;

    [SerializeField]
    DiscountGoldLotBalloon discountGoldLot;
    [SerializeField]
    DiscountReamGoldLotBalloon discountReamGoldLot;

    [SerializeField]
    CommonUIButton lineupButton;

    /// <summary>
    /// X step between neighbouring locators; see CreateLocators for the spacing math.
    /// </summary>
    [SerializeField]
    float lotGoldLocatorPosX = 7f;

    /// <summary>
    /// With baseMargin and baseMarginForCentering, sets the first locator's X. The centering base
    /// is used when the current lot has a chance lot selected.
    /// </summary>
    [SerializeField]
    float marginRatio = 4.4f;

    [SerializeField]
    float baseMargin = 127f;

    [SerializeField]
    float baseMarginForCentering = 12f;

    /// <summary>
    /// Grey levels for locator dots: the current level for the dot at the snapped index, the normal
    /// level for all others.
    /// </summary>
    [SerializeField]
    float locatorColorNormal = 0.5f;

    [SerializeField]
    float locatorColorCurrent = 0.8f;

    [SerializeField]
    GoldLotTicketView goldLotTicketView;
    [SerializeField]
    GoldLotTicketView reamGoldLotTicketView;

    [SerializeField]
    LineupView lineupView;

    [SerializeField]
    ChanceLotGaugeView chanceLotGaugeView;

    /// <summary>
    /// ロットビューのロットの現在のインデックスが変化したアクション
    /// </summary>
    Action<int> changeChanceGaugeAction;

    LotView lotView;

    /// <summary>
    /// Cached lot list indexed by scroll position; replaced on Open and on each LotInfoUpdated.
    /// </summary>
    List<PermanentLotInfo> permanentLotInfoList = new List<PermanentLotInfo>();

    List<GameObject> locators = new List<GameObject>();
    /// <summary>
    /// Base local position for locators. Only X is replaced per locator, so Y 100 and Z -24 are
    /// shared.
    /// </summary>
    static readonly Vector3 lotGoldLocatorPos = new Vector3(0, 100, -24f);

	/// <summary>
	/// Time value passed to ScrollToItem for arrow taps and snap-back.
	/// </summary>
	[SerializeField]
	float scrollSpeed = 0.5f;

    /// <summary>
    /// True between Open and Close. While false, sub-views still get new data but are not opened.
    /// </summary>
    public bool Active { get; private set; }

    /// <summary>
    /// Index of the snapped list item, or 0 before anything has snapped.
    /// </summary>
    public int CurrentIndex
    {
        get
        {
            return scrollList.SnappedItem == null ? 0 : scrollList.SnappedItem.Index;
        }
    }

    /// <summary>
    /// Lot type of the snapped item, or the first permanent lot's single lot type when nothing has
    /// snapped.
    /// </summary>
    public int CurrentLotType
    {
        get
        {
            return scrollList.SnappedItem == null ? GameModel.Current.Lot.LotInfo.PermanentLotInfo[0].SingleLot.LotType :
                scrollList.SnappedItem.gameObject.GetComponent<LotGoldScrollListItem>().LotType;
        }
    }

    public void Start()
    {
        // Passes GameModel.Current to the GameEventDrivenBehavior base.
        SetGame(GameModel.Current);
        nextButton.SetInputDelegate(OnNextButtonPress);
        prevButton.SetInputDelegate(OnPrevButtonPress);

        // Snapping re-renders the lot; pointer releases and drags scroll back onto the snapped
        // item.
        scrollList.AddItemSnappedDelegate(UpdateSnappedAction);
        scrollList.AddInputDelegate(OnReleaseActions);

        scrollList.clipWhenMoving = false;

    }

    /// <summary>
    /// Both overrides ignore the passed model and use GameModel.Current.Lot directly.
    /// </summary>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        GameModel.Current.Lot.LotInfoUpdated += UpdateView;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        GameModel.Current.Lot.LotInfoUpdated -= UpdateView;
    }

    /// <summary>
    /// Ties the window to the controller's LotView: closing the lot packages closes this window,
    /// and the matching unsubscribe is registered through AddDisposable. The window ends hidden.
    /// </summary>
    public void Initialize(LotController lotController)
    {
        lotController.LotView.OnCloselotPackages += Close;
        AddDisposable(lotController.LotView, x => x.OnCloselotPackages -= Close);
        lotView = lotController.LotView;
        drawLotButton.Initialize(lotController);
        drawReamLotButton.Initialize(lotController);
        lineupButton.Text = TermDefinition.Instance.LotLineup;
        lineupButton.SetInputDelegate(OnGoldLotLineupButton);

        Close();
    }

    /// <summary>
    /// 初期データを設定する
    /// </summary>
    void SetInitializeData(List<PermanentLotInfo> permanentLotInfoList)
    {
        // sliderLength is overwritten with the lot count so there is one locator per item. Items
        // and locators are built only while none exist, so later calls keep the first layout.
        this.permanentLotInfoList = permanentLotInfoList;
        sliderLength = permanentLotInfoList.Count;
        CreateScrollListItems(permanentLotInfoList);
        CreateLocators(sliderLength);
        UpdateCurrentIndicator();
    }

    /// <summary>
    /// 現在選択されている要素が更新された際にアクションを起こす
    /// </summary>
    void UpdateSnappedAction(IUIObject obj)
    {
        UpdateView(permanentLotInfoList[CurrentIndex]);
        UpdateCurrentIndicator();
    }
    
    void OnReleaseActions(ref POINTER_INFO ptr)
    {
		// On tap, release, release-off or drag, the list scrolls to the snapped index so it comes
		// to rest on a whole item.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF
		   || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
        {
			scrollList.ScrollToItem(CurrentIndex, scrollSpeed);
		}
    }

    /// <summary>
    /// スライダー内の表示を現在の値に合わせる
    /// </summary>
    void UpdateCurrentIndicator()
    {
        // Locator i pairs with list item i. With default values the snapped one gets grey 0.8 and
        // the rest 0.5.
        for (int i = 0; i < locators.Count; i++)
        {
            var item = locators[i].gameObject.GetComponent<UISlicedSprite>();
            if (i == scrollList.SnappedItem.Index)
            {
                item.SetColor(new Color(locatorColorCurrent, locatorColorCurrent, locatorColorCurrent));
            }
            else
            {
                item.SetColor(new Color(locatorColorNormal, locatorColorNormal, locatorColorNormal));
            }
        }

    }

    /// <summary>
    /// ロットのビューを更新する
    /// </summary>
    void UpdateView(LotInfo lotInfo)
    {
        // Model updates replace the cached list before rendering, so the overload's title lookup
        // reads the new data.
        permanentLotInfoList = lotInfo.PermanentLotInfo;
        UpdateView(lotInfo.PermanentLotInfo[CurrentIndex]);
    }

    void UpdateView(PermanentLotInfo permanentLotInfo)
    {
        var singleLot = permanentLotInfo.SingleLot;
        var reamLot = permanentLotInfo.ReamLot;

        // The title comes from the cached list at CurrentIndex, not from the argument.
        title.Text = permanentLotInfoList[CurrentIndex].Title;

        if (singleLot != null)
        {
            UpdateSingleLot(singleLot);
        }

        if (reamLot != null)
        {
            UpdateReamLot(reamLot);
        }

        // The chance gauge callback from Open fires only while this window's object is active, and
        // it receives the single lot's type.
        if (changeChanceGaugeAction != null && Utility.IsActive(gameObject))
        {
            changeChanceGaugeAction(singleLot.LotType);
        }

        UpdateButtonsEnable(CurrentIndex);
    }
    
    /// <summary>
    /// Hides the right arrow at the last item and the left arrow at the first. With three items,
    /// index 0 shows only next and index 2 only prev; a single item hides both.
    /// </summary>
    void UpdateButtonsEnable(int currentIndex)
    {
        var isEnableToSlideRight = true;
        var isEnableToSlideLeft = true;

        if (currentIndex == scrollList.Count - 1)
        {
            isEnableToSlideRight = false;
        }
        if (currentIndex == 0)
        {
            isEnableToSlideLeft = false;
        }

        Utility.SetActive(nextButton.gameObject, isEnableToSlideRight);
        Utility.SetActive(prevButton.gameObject, isEnableToSlideLeft);
    }

    /// <summary>
    /// Handles the single lot's draw button, discount balloon and ticket view. Each is opened only
    /// while Active, but its parameters are set either way.
    /// </summary>
    void UpdateSingleLot(SingleLot singleLot)
    {
        if (Active)
        {
            drawLotButton.Open(singleLot);
        }

        drawLotButton.SetParams(singleLot);

        // The discount balloon shows when the draw limit is above zero and no ticket is held.
        // Limit 1 with 0 or null tickets shows it, limit 1 with 2 tickets hides it, and a null or
        // zero limit hides it.
        if (singleLot.DrawableLimitCount != null
            && 0 < singleLot.DrawableLimitCount)
        {
            if (singleLot.Ticket != null && 1 <= singleLot.Ticket)
            {
                discountGoldLot.Close();
            }
            else
            {
                if (Active)
                {
                    discountGoldLot.Open();
                }
                discountGoldLot.SetParams(singleLot);
            }
        }
        else
        {
            discountGoldLot.Close();
        }

        // The ticket view shows a count only for a positive ticket number; zero or null closes it.
        if (singleLot.Ticket != null)
        {
            if (0 < singleLot.Ticket)
            {
                if (Active)
                {
                    goldLotTicketView.Open();
                }
                goldLotTicketView.SetParams(TermDefinition.Instance.GoldLotTicket, (int)singleLot.Ticket);
            }
            else
            {
                goldLotTicketView.Close();
            }
        }
        else
        {
            goldLotTicketView.Close();
        }
    }

    /// <summary>
    /// Same rules as UpdateSingleLot, applied to the ream lot's button, balloon and ticket view
    /// with the ream ticket label.
    /// </summary>
    void UpdateReamLot(ReamLot reamLot)
    {
        if (Active)
        {
            drawReamLotButton.Open(reamLot);
        }

        drawReamLotButton.SetParams(reamLot);

        if (reamLot.DrawableLimitCount != null
            && 0 < reamLot.DrawableLimitCount)
        {
            if (reamLot.Ticket != null && 1 <= reamLot.Ticket)
            {
                discountReamGoldLot.Close();
            }
            else
            {
                if (Active)
                {
                    discountReamGoldLot.Open();
                }
                discountReamGoldLot.SetParams(reamLot);
            }
        }
        else
        {
            discountReamGoldLot.Close();
        }

        if (reamLot.Ticket != null)
        {
            if (0 < reamLot.Ticket)
            {
                if (Active)
                {
                    reamGoldLotTicketView.Open();
                }
                reamGoldLotTicketView.SetParams(TermDefinition.Instance.ReamGoldLotTicket, (int)reamLot.Ticket);
            }
            else
            {
                reamGoldLotTicketView.Close();
            }
        }
        else
        {
            reamGoldLotTicketView.Close();
        }
    }

    /// <summary>
    /// スクロールリストの要素を常設数作成する
    /// </summary>
    void CreateScrollListItems(List<PermanentLotInfo> permanentLotInfoList)
    {
        // Builds only when a list is given and the scroll list is empty. Each lot gets a prefab
        // instance that carries its single lot's type, starts its image load and is added through
        // its UIListItemContainer. The list then jumps to item 0 with zero scroll time.
        if (permanentLotInfoList != null
            && scrollList.Count == 0)
        {
            title.Text = permanentLotInfoList[CurrentIndex].Title;

            permanentLotInfoList.ForEach(info =>
            {
                var item = Utility.InstantiateGetComponent<LotGoldScrollListItem>(null, listItemPrefab);

                item.SetData(info.SingleLot.LotType);
                item.CreateAssetBundle(info.ImageUrl);

                var listItemContainer = item.GetComponent<UIListItemContainer>();
                scrollList.AddItem(listItemContainer);
            });

            scrollList.ScrollToItem(0, 0);
        }
    }
    
    void CreateLocators(int num)
    {
        if (locators == null || locators.Count == 0)
        {
            // First X is base minus ratio times count, and each further locator sits
            // lotGoldLocatorPosX to the right. With default values and 3 lots, 127 - 4.4*3 = 113.8
            // gives 113.8, 120.8 and 127.8. With a chance lot shown, 12 - 13.2 = -1.2 gives -1.2,
            // 5.8 and 12.8.
            var startMargin = IsShowChanceLot() ? 
                              baseMarginForCentering - marginRatio * num
                              : baseMargin - marginRatio * num;

            for (int i = 0; i < num; i++)
            {
                var locator = Utility.Instantiate(gameObject, locatorPrefab);
                var locatorPos = lotGoldLocatorPos.SetX(startMargin + lotGoldLocatorPosX * i);
                locator.transform.localPosition = locatorPos;
                locator.transform.parent = transform;
                locators.Add(locator);
            }
        }
    }

    /// <summary>
    /// True when chance lot info exists and has the current lot type selected.
    /// </summary>
    bool IsShowChanceLot()
    {
        var chanceLot = GameModel.Current.Lot.LotInfo.ChanceLotInfo;
        return chanceLot != null && chanceLot.HasSelectedLotType(CurrentLotType);
    }

    public void Open(List<PermanentLotInfo> permanentLotInfoList, Action<int> changeChanceGaugeAction)
    {
        // Coroutines are stopped before the window is reactivated and rebuilt.
        StopAllCoroutines();

        this.changeChanceGaugeAction = changeChanceGaugeAction;

        Active = true;

        Utility.SetActiveRecursively(gameObject, Active);

        // Hides every list item except the current one. While the list is still empty, as before
        // the first build, this does nothing.
        ActiveOnlyCurrentIndexItem();
        
        SetInitializeData(permanentLotInfoList);
        UpdateView(permanentLotInfoList[CurrentIndex]);
    }

    void ActiveOnlyCurrentIndexItem()
    {
        for (int i = 0; i < scrollList.Count; i++)
        {
            var item = scrollList.GetItem(i).gameObject.GetComponent<LotGoldScrollListItem>();
            var isCurrentIndex = i == CurrentIndex;

            item.Hide(!isCurrentIndex);
        }
    }

    /// <summary>
    /// Marks the window inactive and deactivates its hierarchy. On later updates, sub-views are
    /// only filled, not opened.
    /// </summary>
    public void Close()
    {
        Active = false;
        Utility.SetActiveRecursively(gameObject, Active);
    }

    public void OpenGoldLotLineup()
    {
        lotView.HideLotPackages(true);

        var terms = TermDefinition.Instance;
        var backButtonLabel = string.Format(terms.LotLineupTitle, terms.Title_ChanceLot);
        // Integer division rounds the lot type down to a multiple of ten: 37 gives 30.
        var lowerLimitLevel = CurrentLotType / 10 * 10;

        lineupView.Open();
        // The return callback shows the lot packages again. The chance lot lineup action is passed
        // only when chance lot info exists, otherwise null.
        lineupView.SetParams(terms.LotGold, lowerLimitLevel, true, () => lotView.HideLotPackages(false), string.Format(terms.GoTo, backButtonLabel), GameModel.Current.Lot.LotInfo.ChanceLotInfo == null ? null : ((Action)(chanceLotGaugeView.OpenChanceLotLineup)));
    }

	void OnNextButtonPress(ref POINTER_INFO ptr)
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Moves one item right of the snapped index. The arrow is hidden at the last item,
			// which keeps the target inside the list.
			scrollList.ScrollToItem( (int)scrollList.SnappedItem.Index + 1, scrollSpeed);
			UpdateView (permanentLotInfoList[CurrentIndex]);
		}
	}
	
	void OnPrevButtonPress(ref POINTER_INFO ptr)
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Mirror of the next arrow, moving one item left; the arrow is hidden at index 0.
			scrollList.ScrollToItem((int)scrollList.SnappedItem.Index - 1, scrollSpeed);
			UpdateView (permanentLotInfoList[CurrentIndex]);
		}
	}

    void OnGoldLotLineupButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            OpenGoldLotLineup();
        }
    }
}
