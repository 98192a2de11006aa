/*
 * Runs the medal shop screen: it shows the user's medal count, builds five page buttons, requests
 * the prize list and, once loaded, shows one sorted page of up to fifteen prizes. DisplaySortData
 * is the single redraw path, called on load, on page taps, on sort changes and after each
 * exchange; it reads currentOrder and the page index passed in. The chosen sort type is kept in
 * PlayerPrefs so a later visit restores it. A prize item's confirm callback leads from
 * ConfirmDialog to AcceptExchange, whose server reply brings a summary dialog and a redraw of the
 * current page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using EZGUI;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

public class MedalShopController : MonoBehaviour
{
    [SerializeField] private CommonUIButton exitButton;
    [SerializeField] private CommonUIButton historyButton;
    [SerializeField] private SpriteText userMedalValue;
    
    [SerializeField] private float pageButtonOffsetX = 45.0f;
    [SerializeField] private GameObject pageButtonRoot;
    [SerializeField] private GameObject pageButtonPrefab;
    [SerializeField] private int pageButtonSize = 32;
    
    [SerializeField] private SpriteText noMedalPrizeLabel;
    /// <summary>
    /// Zero-based page last chosen with a page button. ExecSort resets it to 0 and AcceptExchange
    /// redraws it, while DisplaySortData's own clamping of the index does not write back here.
    /// </summary>
    private int currentPage;
    
    [SerializeField] private UIButton sortButton;
    [SerializeField] private UIBistateInteractivePanel sortDialogPanel;
    [SerializeField] private SpriteText sortButtonOrder;
    /// <summary>
    /// Type is cast straight to MedalPrizeModel.MedalPrizeSortOrder and is also the value saved in
    /// PlayerPrefs, whereas the sort dialog picks an entry by its position in orderSettingList.
    /// </summary>
    private OrderSetting currentOrder;
    private List<OrderSetting> orderSettingList;
    private const string MedalSortOrderStr = "MedalShopOrderType";
    
    [SerializeField] private SpriteText balloonText;
    
    [SerializeField] private GameObject prizeListItemPrefab;
    [SerializeField] private CommonUIScrollList prizelList;
    
    [SerializeField] private GameObject cardDetailInfoPrefab;
    private CardDetailInfoForNGUI cardDetailInfo;
    private Vector3 cardInfoPos = new Vector3(0, 0, -20);
    
    /// <summary>
    /// Only pageMaxCount page buttons exist, so pages beyond the fifth have no button; listCount is
    /// the number of prizes requested per page.
    /// </summary>
    private const int pageMaxCount = 5;
    private const int listCount = 15;
    private Dictionary<int, GameObject> pageButtonDictionary = new Dictionary<int, GameObject>();
    
    /// <summary>
    /// Pool of prize list item objects keyed by slot position on a page. It only grows, is reused
    /// for every page shown and is destroyed in OnDestroy.
    /// </summary>
    private Dictionary<int, GameObject> pagePrizeItem = new Dictionary<int, GameObject>();

    void Start()
    {
        GameModel.Current.SceneChanger.AdjustScreen();

        orderSettingList = new List<OrderSetting>
        {
            // 安い順
            new OrderSetting()
            {
                Type = 0,                   // 価格：小⇒大
                Name = TermDefinition.Instance.SortOrderPriceAscending,
                Descending = false
            },
            // 高い順
            new OrderSetting()
            {
                Type = 1,                   // 価格：大⇒小
                Name = TermDefinition.Instance.SortOrderPriceDescending,
                Descending = false
            },
            // 新着順
            new OrderSetting()
            {
                Type = 5,                   // 新着
                Name = TermDefinition.Instance.SortOrderNewPrize, 
                Descending = false
            }
        };

        userMedalValue.Text = string.Format(TermDefinition.Instance.GoddessMedalCount, GameModel.Current.User.UserPoint.GoddessMedal);
        
        this.exitButton.Text = Constants.WhiteFontColorTag + TermDefinition.Instance.Back;
        this.exitButton.SetInputDelegate(OnPressBack);
        
        this.historyButton.Text = Constants.WhiteFontColorTag + TermDefinition.Instance.MedalPrizeHistory;
        this.historyButton.SetInputDelegate(OnPressHistory);

        this.sortButton.Text = TermDefinition.Instance.Sort;
        this.sortButton.SetInputDelegate(OnPressSortButton);

        // With no saved key, type 3 matches no entry, so SingleOrDefault yields null and the first
        // entry (price ascending) is used. The same fallback covers any saved type not in the
        // list. SingleOrDefault relies on the three Type values being distinct.
        int sortType = 3;
        if (PlayerPrefs.HasKey(MedalSortOrderStr))
        {
            sortType = PlayerPrefs.GetInt(MedalSortOrderStr);
        }

        this.currentOrder = this.orderSettingList
            .Where(t =>
                t.Type == sortType)
            .SingleOrDefault();

        if(currentOrder == null)
        {
            this.currentOrder = orderSettingList[0];
        }

        this.sortButtonOrder.Text = "[#24162A]" + currentOrder.Name;

        this.balloonText.Text = "[#24162A]" + TermDefinition.Instance.GoddessMedalMessage;
        
        noMedalPrizeLabel.Text = TermDefinition.Instance.NoMedalPrize;
        noMedalPrizeLabel.Hide(true);
        
        // Each button sits at x = pageButtonOffsetX * index, so with the default 45 the fourth
        // button (index 3) lands at x 135, z -5. Its data holds the zero-based index read back by
        // OnPressSwitchPage and DisplaySortData, while its label shows index + 1.
        for (int index = 0; index < pageMaxCount; index++)
        {
            var item = Instantiate(pageButtonPrefab) as GameObject;
            item.transform.parent = this.pageButtonRoot.transform;
            var offset = item.transform.localPosition;
            offset = new Vector3(pageButtonOffsetX * index, 0, -5);
            item.transform.localPosition = offset;
            this.pageButtonDictionary.Add(index, item);
            var pageButton = item.GetComponent<CommonUIRadioBtn>();
            pageButton.SetSize(this.pageButtonSize, this.pageButtonSize);
            pageButton.data = index;
            pageButton.Text = (index + 1).ToString();
            pageButton.SetInputDelegate(OnPressSwitchPage);
        }
        
        // The callback draws page 0 in the current order and only then tells the scene changer the
        // scene is ready.
        GameModel.Current.MedalPrize.GetMedalPrizeList(MedalPrizeListLoaded);

        // カード情報
        if(cardDetailInfo == null)
        {
            cardDetailInfo = NGUIRoot.InstantiateGetComponent<CardDetailInfoForNGUI>(cardDetailInfoPrefab);
            cardDetailInfo.Initialize(false, true);
            cardDetailInfo.ShowModalScreen(true);
            cardDetailInfo.transform.position = cardInfoPos;
        }
    }
    
    /// <summary>
    /// Destroys every pooled prize item that DisplaySortData instantiated and kept in
    /// pagePrizeItem.
    /// </summary>
    public void OnDestroy()
    {
        foreach (var item in pagePrizeItem)
        {
            var itemObject = item.Value;
            GameObject.Destroy(itemObject);
            itemObject = null;
        }
    }

    void MedalPrizeListLoaded(List<MedalPrizeItem> medalPrizeItem)
    {
        this.DisplaySortData((MedalPrizeModel.MedalPrizeSortOrder)this.currentOrder.Type, 0, true);
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }
    
    
    private void DisplaySortData(MedalPrizeModel.MedalPrizeSortOrder sortOrder, int pageIndex, bool scrollToTop)
    {
        // The scroll position is read before the list is cleared, so a redraw with scrollToTop
        // false, as after an exchange, keeps the user's place.
        var scrollPosition = prizelList.ScrollPosition;

        this.prizelList.ClearList(false);
        
        int totalPage = 0;

        pageIndex = Math.Max(pageIndex, 0);
        
        var medalPrizeSorted = GameModel.Current.MedalPrize.GetMedalPrizeSorted(sortOrder, pageIndex, listCount, out totalPage);
        // When the requested page is now past the end, the last page is fetched instead. For
        // example, asking for index 2 when totalPage has become 2 re-queries index 1. Page 0 is
        // never adjusted, so an empty shop stays on page 0 and shows noMedalPrizeLabel.
        if(medalPrizeSorted.Count == 0 && pageIndex > totalPage - 1 && pageIndex != 0)
        {
            pageIndex = totalPage - 1;
            medalPrizeSorted = GameModel.Current.MedalPrize.GetMedalPrizeSorted(sortOrder, pageIndex, listCount, out totalPage);
        }

        noMedalPrizeLabel.Hide(medalPrizeSorted.Count != 0);
        
        // 事前に件数分の PrizeListItem を生成
        if (medalPrizeSorted.Count > pagePrizeItem.Count)
        {
            for (int index = pagePrizeItem.Count; index < medalPrizeSorted.Count; index++)
            {
                GameObject item = Instantiate(this.prizeListItemPrefab) as GameObject;
                pagePrizeItem.Add(index, item);
            }
        }
                
        // num is the slot index, so the nth prize on the page always goes into the pooled object
        // at key n.
        int num = 0;
        foreach (var medalPrizeItem in medalPrizeSorted)
        {
            GameObject item = null;
            if (pagePrizeItem.TryGetValue(num, out item))
            {
                var prizeListItem = item.transform.GetComponent(typeof(PrizeListItem)) as PrizeListItem;
                prizeListItem.SetData(medalPrizeItem, ConfirmDialog, ShowCardInfo);
                this.prizelList.AddItem(item.GetComponent<UIListItemContainer>());
            }
            num += 1;
        }

        if (scrollToTop) scrollPosition = 0;
        this.prizelList.ScrollListTo(scrollPosition);
            
        // Every button is reset to state 1 and hidden when its index is at or beyond totalPage;
        // with totalPage 3 only the buttons labelled 1 to 3 stay visible.
        foreach(var button in this.pageButtonDictionary.Values)
        {
            var pageButton = button.GetComponent<CommonUIRadioBtn>();
            
            pageButton.SetState(1);
            pageButton.Hide((int)pageButton.data >= totalPage);
        }
        
        GameObject pageButtonObject = null;
        // The button for the page actually shown is set to state 0. After clamping this may differ
        // from the tapped page, whose button is then set back to state 1.
        if(this.pageButtonDictionary.TryGetValue(pageIndex, out pageButtonObject))
        {
            var pageButton = pageButtonObject.GetComponent<CommonUIRadioBtn>();
            pageButton.SetState(0);

            if(this.currentPage != pageIndex && this.pageButtonDictionary.TryGetValue(this.currentPage, out pageButtonObject))
            {
                var currentPageButton = pageButtonObject.GetComponent<CommonUIRadioBtn>();
                currentPageButton.SetState(1);
            }
        }
    }
    
    
    private void ConfirmDialog(MedalPrizeItem medalPrizeItem)
    {
        string okButtonText = TermDefinition.Instance.MedalPrizeExchange;

        // With 120 medals and a cost of 100, the confirm dialog shows 120 before and 20 after.
        // With 80 medals, only the shortage dialog with a single close button appears.
        if (GameModel.Current.User.UserPoint.GoddessMedal >= medalPrizeItem.PrizeCost)
        {
            string cancelButtonText = TermDefinition.Instance.Back;
            string message = string.Format(TermDefinition.Instance.ConfirmMedalExchangeMessage,
                medalPrizeItem.PrizeName, medalPrizeItem.PrizeCost,
                GameModel.Current.User.UserPoint.GoddessMedal,
                GameModel.Current.User.UserPoint.GoddessMedal - medalPrizeItem.PrizeCost);
            
            GameModel.Current.ShowDialog(message,
                new CommonDialogWindow.ButtonStruct(okButtonText, f =>
                {
                    AcceptExchange(medalPrizeItem);
                    GameModel.Current.CloseDialog();
                }),
                new CommonDialogWindow.ButtonStruct(cancelButtonText, f =>
                    {
                        GameModel.Current.CloseDialog();
                    }
                )
            );
        }
        else
        {
            string cancelButtonText = TermDefinition.Instance.Close;

            string message = string.Format(TermDefinition.Instance.ShortageMedalExchangeMessage, GameModel.Current.User.UserPoint.GoddessMedal);

            GameModel.Current.ShowDialog(message,
                new CommonDialogWindow.ButtonStruct(cancelButtonText, f =>
                {
                    GameModel.Current.CloseDialog();
                }),
                null
            );
        }
    }
    
    
    private void AcceptExchange(MedalPrizeItem medalPrizeItem)
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        
        // The indicator stays up until the request completes. On success the medal text is rebuilt
        // from the user's point data. The page is then redrawn at currentPage without scrolling,
        // whether or not an error occurred.
        GameModel.Current.MedalPrize.ExchangeMedalPrize(medalPrizeItem.PrizeId)
            .OnComplete(
                (Task<ExchangeMedalPrizeResponse> t) =>
                {
                    GameModel.Current.IndicatorController.EndIndicator();

                    GameModel.Current.CloseDialog();

                    if (t.Error == null)
                    {
                        this.userMedalValue.Text = string.Format(TermDefinition.Instance.GoddessMedalCount, GameModel.Current.User.UserPoint.GoddessMedal);
                        
                        var message = string.Format(TermDefinition.Instance.MedalExchangeSummary, medalPrizeItem.PrizeName);

                        GameModel.Current.ShowDialog(message,
                            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.DisplayPrize, f =>
                            {
                                GameModel.Current.SceneChanger.Change("PresentBox");
                                GameModel.Current.CloseDialog();
                            }),
                            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f =>
                            {
                                GameModel.Current.CloseDialog();
                            })
                        );
                    }
                    this.DisplaySortData((MedalPrizeModel.MedalPrizeSortOrder)this.currentOrder.Type, this.currentPage, false);
                }
            )
        ;
    }
    
    // 詳細情報表示指示（とりあえず交換アイテムから）
    void ShowCardInfo(int cardNumber, List<Solleren.TSS.RPC.Skill> skills)
    {
        // The level of the first skill is passed when there is one; a null or empty list, or a
        // null first entry, leaves it null.
        int? skillLevel = null;
        if (skills != null)
        {
            if (skills.Count > 0)
            {
                if (skills[0] != null) { skillLevel = skills[0].SkillLevel; }
            }
        }
        
        cardDetailInfo.SetParams(cardNumber, false, skillLevel, skills);
        cardDetailInfo.Open(null);
    }

    private void OnPressBack(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Back();
        }
    }
    
    private void OnPressHistory(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("MedalShopHistory");
        }
    }

    private void OnPressSortButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var sortWindow = this.sortDialogPanel.GetComponent<SortDialogWindow>();

            // The confirm button's string argument goes to ExecSort, which reads it as a position
            // in orderSettingList. Both buttons deactivate the sort panel afterwards.
            sortWindow.SetDialogData(
                TermDefinition.Instance.SortOrderDialogText,
                this.orderSettingList,
                this.currentOrder,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.SortOrderAscButtonText, f =>
                {
                    this.ExecSort(f);
                    Utility.SetActiveRecursively(this.sortDialogPanel.gameObject, false);
                }),
                () =>
                {
                    Utility.SetActiveRecursively(this.sortDialogPanel.gameObject, false);
                }
            );
        }
    }
    
    private void OnPressSwitchPage(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Data is the zero-based index set in Start, so tapping the button labelled 2 asks for
            // page index 1.
            this.currentPage = (int)((EZGUI.IEZDragDrop)ptr.targetObj).Data;
            this.DisplaySortData((MedalPrizeModel.MedalPrizeSortOrder)this.currentOrder.Type, this.currentPage, true);
        }
    }

    /// <summary>
    /// orderStr is a position, not a Type: "2" selects the new-arrivals entry (Type 5), and an
    /// unparsable string leaves order 0, the price-ascending entry. The Type is saved so Start can
    /// match it back, and the page resets to 0 with the list scrolled to the top.
    /// </summary>
    private void ExecSort(string orderStr)
    {
        int order = 0;
        int.TryParse(orderStr, out order);

        this.currentOrder = this.orderSettingList.ElementAt(order);
        PlayerPrefs.SetInt(MedalSortOrderStr, this.currentOrder.Type);
        PlayerPrefs.Save();

        this.sortButtonOrder.Text = "[#24162A]" + this.currentOrder.Name;
        this.currentPage = 0;
        this.DisplaySortData((MedalPrizeModel.MedalPrizeSortOrder)this.currentOrder.Type, 0, true);
    }
}
