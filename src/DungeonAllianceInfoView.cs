/*
 * Shows an alliance's per-dungeon member status as a tabbed table, with one tab per dungeon in the
 * response and one row per alliance member. Initialize must run first: it wires the close and
 * reload buttons, creates the view lists, makes tab index changes rebuild the table, and starts a
 * one-second timer that updates the time text of active rows. RefreshView stores the response,
 * grows the tab and row view pools as needed, hides surplus views and chooses a tab. Choosing a
 * tab reaches RefreshMemberTable, which filters and sorts statuses for that dungeon and fills the
 * rows.
 */
#pragma warning disable 0168
#pragma warning disable 0219
using Solleren.UnityUtility.RxExtension;
using Solleren.TSS.Models;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.RPC;
using UniRx;
using UnityEngine;
using System;

public class DungeonAllianceInfoView : NGUIBase
{

    [SerializeField] private UILabel titleLabel;
    [SerializeField] private NGUIButton closeButton;
    //リストタブ
    [SerializeField] private UILabel tableTitleLabel;
    [SerializeField] private UILabel tableTermLabel;
    [SerializeField] private UILabel tableHeaderNameLabel;
    [SerializeField] private UILabel tableHeaderLevelLabel;
    [SerializeField] private UILabel tableHeaderTimeLabel;
    [SerializeField] private UILabel tableHeaderReduceCountLabel;
    [SerializeField] private NGUIButton reloadButton;
    [SerializeField] private UIScrollView memberScrollView;
    [SerializeField] private GameObject memberTablePanel;
    [SerializeField] private UITable memberTable;
    [SerializeField] private UITable tabTable;
    [SerializeField] private TabController tabController;
    [SerializeField] private GameObject dungeonAllianceInfoTabButtonPrefab;
    [SerializeField] private GameObject dungeonAllianceInfoMemberPrefab;

    /// <summary>
    /// Receives close and reload requests, and is also handed to every row view when it is created.
    /// </summary>
    IDungeonAllianceInfoViewEvent viewEvent = null;

    //Buttons
    private List<DungeonAllianceInfoTabButtonView> tabButtonViewList;
    /// <summary>
    /// Pools of created views that only grow; views beyond the current count are deactivated rather
    /// than destroyed, so index i lines up with the i-th dungeon or i-th ranked member.
    /// </summary>
    private List<DungeonAllianceInfoTableRowView> memberViewList;
    Color playerBackgroundColor = new Color(127f / 255f, 1f, 125f / 255f); // prefabと同じ
    Color oddNumberBackgroundColor = new Color(191f / 255f, 191f / 255f, 191f / 255f); // prefabと同じ
    /// <summary>
    /// Last response given to RefreshView; RefreshMemberTable returns early while this is null.
    /// </summary>
    GetAllianceMemberDungeonStatusListResponse res;
    /// <summary>
    /// Maps UserId to UserName from the last response; ToDictionary throws if a user id appears
    /// twice.
    /// </summary>
    Dictionary<int, string> memberNames;
    public void Initialize(IDungeonAllianceInfoViewEvent viewEvent)
    {
        this.viewEvent = viewEvent;
        // Cleared so that only the first RefreshView after Initialize picks the tab whose dungeon
        // name matches the model's selected dungeon.
        this.isDungeonSelected = false;
        this.userId = GameModel.Current.User.SimpleUser.UserId;

        titleLabel.text = TermDefinition.Instance.DungeonAllianceInfoTitle;
        closeButton.Text = TermDefinition.Instance.Close;
        tableHeaderNameLabel.text = TermDefinition.Instance.DungeonAllianceInfoC0;
        tableHeaderTimeLabel.text = TermDefinition.Instance.DungeonAllianceInfoC2;
        tableHeaderReduceCountLabel.text = TermDefinition.Instance.DungeonAllianceInfoC3;

        RxUtility.OnClickAsObservable(closeButton)
        .Subscribe(_ =>
        {
            viewEvent.OnClose();
        })
        .AddTo(this);

        RxUtility.OnClickAsObservable(reloadButton)
        .Subscribe(_ =>
        {
            // Stays disabled until 15 seconds after the reload callback runs; if the callback is
            // never invoked, the button stays disabled.
            reloadButton.Button.isEnabled = false;
            viewEvent.OnReload((GetAllianceMemberDungeonStatusListResponse res) =>
            {
                Observable.Timer(TimeSpan.FromSeconds(15f)).Subscribe(__ =>
                {
                    reloadButton.Button.isEnabled = true;
                }).AddTo(this);
            });
        })
        .AddTo(this);

        tabButtonViewList = new List<DungeonAllianceInfoTabButtonView>();
        memberViewList = new List<DungeonAllianceInfoTableRowView>();

        // Every tab index change rebuilds the table, including the changes that RefreshView makes.
        tabController.TabIndex
            .Subscribe(index => {
                this.RefreshMemberTable(index);
            })
            .AddTo(this);

        // Fires at once, then every second until this object is destroyed; hidden pooled rows are
        // skipped.
        Observable
            .Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1.0))
            .TakeUntilDestroy(this)
            .Subscribe(_ =>
                {
                    int n = memberViewList.Count;
                    for(int i = 0; i < n; ++i)
                    {
                        if(memberViewList[i].gameObject.activeSelf)
                        {
                            memberViewList[i].UpdateTimeSpan();
                        }
                    }
                });
    }

    /// <summary>
    /// Set after the first RefreshView, so later refreshes keep the user's current tab instead of
    /// reselecting by name.
    /// </summary>
    bool isDungeonSelected;
    int userId;

    public void RefreshView(GetAllianceMemberDungeonStatusListResponse res)
    {
        this.res = res;

        // A value of -1 means no tab is selected, so the first tab is used as the default.
        int tabIndex = (tabController.TabIndex.Value != -1) ? tabController.TabIndex.Value : 0;
        memberNames = res.AllianceMembers.ToDictionary(a => a.UserId, b => b.UserName);

        var dungeonCount = res.DungeonInfos.Count;
        var memberCount = res.AllianceMembers.Count;
        // With no dungeons or no members, both panels are hidden and the tab selection and table
        // contents are left untouched.
        if (dungeonCount == 0 || memberCount == 0)
        {
            tabTable.gameObject.SetActive(false);
            memberTablePanel.SetActive(false);
            return;
        }
        else
        {
            tabTable.gameObject.SetActive(true);
            memberTablePanel.SetActive(true);
        }

        // 新規表示分のタブボタンを追加する.
        if (tabButtonViewList.Count < dungeonCount)
        {
            int tabButtonViewCount = tabButtonViewList.Count;
            // Adds only the shortfall; for example, 2 existing buttons and 5 dungeons run this
            // loop 3 times, filling indices 2 to 4.
            for(int i = 0; i < dungeonCount - tabButtonViewCount; ++i)
            {
                DungeonAllianceInfoTabButtonView view = NGUIUtility.InstantiateGetComponent<DungeonAllianceInfoTabButtonView>(tabTable.gameObject, dungeonAllianceInfoTabButtonPrefab);
                tabController.AddTabButton(view);
                tabButtonViewList.Add(view);
            }
        }

        // 表示済みタブボタンを表示状態にする.
        for (int i = 0; i < tabButtonViewList.Count; ++i)
        {
            tabButtonViewList[i].gameObject.SetActive(i < dungeonCount);
        }

        // 新規表示分の行表示Viewを追加する.
        if (memberViewList.Count < memberCount)
        {

            int memberViewCount = memberViewList.Count;

            for (int i = 0; i < memberCount - memberViewCount; ++i)
            {
                DungeonAllianceInfoTableRowView view = NGUIUtility.InstantiateGetComponent<DungeonAllianceInfoTableRowView>(memberTable.gameObject, dungeonAllianceInfoMemberPrefab);
                // Rows share this view's event handler.
                view.Initialize(this.viewEvent);
                memberViewList.Add(view);
            }
        }
        
        // 表示済み行Viewを表示状態にする.
        for (int i = 0; i < memberViewList.Count; ++i)
        {
            memberViewList[i].gameObject.SetActive(i < memberCount);
        }

        // テーブルタイトルボタンの情報を設定する.
        for (var i = 0; i < dungeonCount; ++i)
        {
            var dungeonId = res.DungeonInfos[i].DungeonId;
            var dungeonName = res.DungeonInfos[i].DungeonName;
            tabButtonViewList[i].Text = dungeonName;
            tabButtonViewList[i].DungeonId = dungeonId;

            // If several dungeons share the selected name, the last match wins.
            if (!isDungeonSelected)
            {
                if (dungeonName == GameModel.Current.Dungeon.SelectedDungeonName)
                {
                    tabIndex = i;
                }
            }
        }

        isDungeonSelected = true;

        tabTable.Reposition();
        if (dungeonCount == 0)
        {
            tabController.TabIndex.Value = -1;
        }
        else if (tabIndex >= dungeonCount)
        {
            tabController.TabIndex.Value = 0;
        }
        else if (tabController.TabIndex.Value == tabIndex)
        {
            this.RefreshMemberTable(tabIndex);
        }
        else
        {
            tabController.TabIndex.Value = tabIndex;
        }
    }

    public void RefreshScrollView()
    {
        // Builds the scroll view's draw calls immediately and marks its panel dirty, so the
        // changed rows are drawn.
        NGUITools.ImmediatelyCreateDrawCalls(memberScrollView.gameObject);
        memberScrollView.panel.SetDirty();
    }

    /// <summary>
    /// Fills the visible rows with the ranked statuses of the dungeon shown on the given tab.
    /// </summary>
    void RefreshMemberTable(int tabIndex)
    {
        if(tabIndex == -1 || this.res == null)
        {
            return;
        }

        int memberCount = this.res.AllianceMembers.Count;
        // The dungeon is looked up by the id stored on the tab button, not by its position in the
        // response.
        var visibleDungeonId = this.tabButtonViewList[tabIndex].DungeonId;

        var selectedDungeonInfo = this.res.DungeonInfos.Where(a => a.DungeonId == visibleDungeonId).FirstOrDefault();
        if(selectedDungeonInfo == null)
        {
            return;
        }

        // Area dungeons show a different level header and are ranked by unlocked area count
        // instead of dungeon level.
        if(selectedDungeonInfo.IsAreaDungeon)
        {
            this.tableHeaderLevelLabel.text = TermDefinition.Instance.DungeonAllianceInfoC1a;
        }
        else
        {
            this.tableHeaderLevelLabel.text = TermDefinition.Instance.DungeonAllianceInfoC1;
        }

        var title = selectedDungeonInfo.DungeonName ?? string.Empty;
        tableTitleLabel.text = title + " " + TermDefinition.Instance.DungeonAllianceInfoTableTitle;

        var term = selectedDungeonInfo.LimitedDungeonTerm ?? string.Empty;
        tableTermLabel.text = term;

        List<AllianceMemberDungeonStatus> orderdList = null;
        if(selectedDungeonInfo.IsAreaDungeon)
        {
            // Sorted by highest count first, then by higher ReduceTimeCount, then by ascending
            // UserId, so tied members keep the same order on every refresh.
            orderdList =
                (from a in this.res.AllianceMemberStatusList 
                 where a.DungeonId == visibleDungeonId
                 orderby a.TotalUnlockedAreaCount.Value descending, a.ReduceTimeCount descending, a.UserId
                 select a).ToList();
        }
        else
        {
             orderdList =
                (from a in this.res.AllianceMemberStatusList
                 where a.DungeonId == visibleDungeonId
                 orderby a.DungeonLevel.Value descending, a.ReduceTimeCount descending, a.UserId
                 select a).ToList();
        }

        // Row i shows the i-th ranked status.
        for (int i = 0; i < memberCount;++i )
        {
            AllianceMemberDungeonStatus ms = orderdList[i];

            DateTime? date = null;
            DateTime parseDateTime;
            // A null or unparseable SearchEndDate leaves the row's date null.
            if(DateTime.TryParse(ms.SearchEndDate,out parseDateTime))
            {
                date = parseDateTime;
            }

            // DungeonLevel is used when present, TotalUnlockedAreaCount only when it is null, and
            // the level stays null when both are missing.
            int? level = null;
            if(ms.DungeonLevel != null)
            {
                level = ms.DungeonLevel.Value;
                // A dungeon level of 1 is shown as 0; for example, level 1 becomes 0 while level 3
                // stays 3.
                if(level == 1 && level != null)
                {
                    level = 0;
                }
            }
            else if(ms.TotalUnlockedAreaCount != null)
            {
                level = ms.TotalUnlockedAreaCount.Value;
            }
            
            memberViewList[i].RefreshView(memberNames[ms.UserId], ms.UserId, level, date, ms.ReduceTimeCount);
            // The local player's row is highlighted wherever it lands; other rows alternate white
            // on even indices (0, 2, …) and grey on odd ones.
            if(this.userId == ms.UserId)
            {
                memberViewList[i].SetBackgroundColor(playerBackgroundColor);
            }
            else if(i % 2 == 0)
            {
                memberViewList[i].SetBackgroundColor(Color.white);
            }
            else
            {
                memberViewList[i].SetBackgroundColor(oddNumberBackgroundColor);
            }
        }

        // Lays the rows out again after activation changes and returns the scroll view to its
        // start position.
        memberTable.Reposition();
        this.memberScrollView.ResetPosition();
    }
}
