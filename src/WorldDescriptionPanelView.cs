/*
 * Builds a paged description panel shown before registering to a world. Initialize wires the close
 * and register buttons, fetches split-union descriptions for the world's related ids from the
 * first server, then hands the footer a list of page functions chosen by State. Each function
 * fills one reusable page view and returns its GameObject. selectedWorldId starts as the given
 * world's id, is replaced when the player picks a world on a selection page, and is what Register
 * passes to accepted. Start fits the scroll collider to each activated page and swaps Next for
 * Register on the last page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using UniRx;
using Unit = UniRx.Unit;
using UnityEngine;

public class WorldDescriptionPanelView : MonoBehaviour 
{

    /// <summary>
    /// Decides which set of pages GetPageInitializers returns.
    /// </summary>
    public enum State
    {
        NewRegistration,    // 新規登録
        TakeOver,           // 引継ぎ登録
        HasTakenOverOtherWorld, // 異なる世界が既に引継ぎ済み
        AdvancedWorld,      // 上級世界
    }

    [SerializeField]
    private PagingFooterView footer;
    [SerializeField]
    private NGUIButton registerButton;
    [SerializeField]
    private NGUIButton closeButton;
    [SerializeField]
    private UIScrollView scrollView;
    [SerializeField]
    private BoxCollider scrollArea;

    [SerializeField]
    private TextPageView textPage;
    [SerializeField]
    private WorldSelectionPageView worldSelectionPage;
    [SerializeField]
    private WorldRewardPageView worldRewardPage;

    /// <summary>
    /// Set by Initialize and called from Close after the panel is deactivated.
    /// </summary>
    private Action closed;

    /// <summary>
    /// 選ばれた引継ぎ元世界のID.
    /// </summary>
    private int selectedWorldId;

    // 上級世界
    [SerializeField]
    private AdvancedWorldInfoPageView advancedWorldInfoPageView;
    [SerializeField]
    private TextPageView advancedWorldTextPage;

    /// <summary>
    /// 初期化する.
    /// </summary>
    /// <param name="registerState">Register state.</param>
    /// <param name="world">World.</param>
    /// <param name="settings">Settings.</param>
    /// <param name="initialized">Initialized.</param>
    /// <param name="accepted">Accepted.</param>
    /// <param name="closed">Closed.</param>
    public void Initialize(State registerState, GameWorld world, IEnumerable<WorldSettingMaster> settings, Action initialized, Action<int> accepted, Action closed)
    {
        this.closed = closed;

        closeButton.SetOnClickDelegate(_ => Close());
        registerButton.Text = TermDefinition.Instance.Register;
        // The lambda reads selectedWorldId at click time, so a world picked on a selection page is
        // the one accepted.
        registerButton.SetOnClickDelegate(_ => accepted.TryInvoke(selectedWorldId));

        // Buttons are wired before this check, so a null world still leaves a panel that can be
        // closed, but with no pages.
        if (world == null)
        {
            CustomDebug.Log("world is null.");
            return;
        }

        selectedWorldId = world.WorldId;

        List<int> worldIdList = world.GetSplitUnionWorldIds();

        if (worldIdList == null)
        {
            CustomDebug.Log("splitUnionWorldIds is null.");
            return;
        }

        // Pages are built only after the API responds; on an error nothing is given to the footer
        // and initialized is not called.
        GetSplitUnionDescriptionInfo(worldIdList)
            .OnComplete(t =>
                {
                    if (t.Error != null) return;
        
                    var initializers = GetPageInitializers(world, t.Result.SplitUnionDescriptionInfo, registerState, settings);

                    footer.Initialize(initializers);
                    initialized.TryInvoke();
                });
    }

    /// <summary>
    /// ページ遷移のイニシャライザを取得する.
    /// </summary>
    /// <returns>The page initializers.</returns>
    /// <param name="world">World.</param>
    /// <param name="info">Info.</param>
    /// <param name="registerState">引継ぎ登録かどうか</param>
    /// <param name="settings">World master data.</param>
    private IEnumerable<Func<Task<GameObject>>> GetPageInitializers(GameWorld world, SplitUnionDescriptionInfo info, State registerState, IEnumerable<WorldSettingMaster> settings)
    {
        // Each lambda reads selectedWorldId when it is invoked, not when the array is built, so
        // the reward page after a selection page shows the world picked there.
        switch (registerState)
        {
            case State.NewRegistration:
                return new Func<Task<GameObject>>[]
                {
                    () => InitializeTextPage(info.DescriptionText),
                    () => InitializeWorldSelectionPage(settings, info),
                    () => InitializeWorldRewardPage(selectedWorldId, settings)
                };

            // TakeOver repeats the new-registration pages and adds a fourth page with the
            // take-over notice for the selected world.
            case State.TakeOver:
                return new Func<Task<GameObject>>[]
                {
                    () => InitializeTextPage(info.DescriptionText),
                    () => InitializeWorldSelectionPage(settings, info),
                    () => InitializeWorldRewardPage(selectedWorldId, settings),
                    () => InitializeTextPage(GetTakeOverDescriptionText(selectedWorldId, settings)),
                };

            // Only the reward page of the given world is shown; no selection page can change
            // selectedWorldId.
            case State.HasTakenOverOtherWorld:
                return new Func<Task<GameObject>>[]
                {
                    () => InitializeWorldRewardPage(selectedWorldId, settings)
                };

            case State.AdvancedWorld:
                    return new Func<Task<GameObject>>[]
                    {
                    () => InitializeAdvancedWorldPage(world, settings, info),
                    () => InitializeAdvancedWorldTextPage(TermDefinition.Instance.AdvancedWorldNoticeMessage0),
                    () => InitializeAdvancedWorldTextPage(GetAdvancedWorldDescriptionText1(selectedWorldId, settings))
                    };
            // An unknown state gives the footer no pages.
            default: 
                return Enumerable.Empty<Func<Task<GameObject>>>();
        }
    }

    /// <summary>
    /// 世界選択ページを初期化する.
    /// </summary>
    /// <param name="settings">Settings.</param>
    /// <param name="info">Info.</param>
    private Task<GameObject> InitializeWorldSelectionPage(IEnumerable<WorldSettingMaster> settings, SplitUnionDescriptionInfo info)
    {
        // Next is disabled when this page is set up and re-enabled by the selection callback,
        // which also records the picked world id.
        footer.NextButton.Button.isEnabled = false;               
                 
        worldSelectionPage.Initialize(
        settings,
        info,
        w =>
        {
        footer.NextButton.Button.isEnabled = true;
        selectedWorldId = w.WorldId;
        });

        return Task.Return(worldSelectionPage.gameObject);
    }

    /// <summary>
    /// 世界報酬ページを初期化する.
    /// </summary>
    /// <param name="worldId">World identifier.</param>
    /// <param name="settings">Settings.</param>
    private Task<GameObject> InitializeWorldRewardPage(int worldId, IEnumerable<WorldSettingMaster> settings)
    {
        // When no setting matches, null is passed to the reward page as is.
        WorldSettingMaster m = settings.FirstOrDefault(x => x.WorldId == worldId);

        worldRewardPage.Initialize(m);

        return Task.Return(worldRewardPage.gameObject);
    }

    /// <summary>
    /// テキストページを初期化する.
    /// </summary>
    /// <param name="text">Text.</param>
    private Task<GameObject> InitializeTextPage(string text)
    {
        textPage.Initialize(text);
        return Task.Return(textPage.gameObject);
    }

    /// <summary>
    /// 上級世界ページを初期化する,ここから招待世界の確認をする.
    /// </summary>
    /// <param name="world">World.</param>
    /// <param name="settings">Settings.</param>
    /// <param name="info">Info.</param>
    private Task<GameObject> InitializeAdvancedWorldPage(GameWorld world, IEnumerable<WorldSettingMaster> settings, SplitUnionDescriptionInfo info)
    {
        advancedWorldInfoPageView.Initialize(
        world,
        settings,
        info,
        w =>
        {
        // Unlike the selection page, Next is not disabled before a world is picked here.
        footer.NextButton.Button.isEnabled = true;
        selectedWorldId = w.WorldId;
        });

        return Task.Return(advancedWorldInfoPageView.gameObject);
    }

    /// <summary>
    /// 上級世界配布のテキストページを初期化する.
    /// </summary>
    /// <param name="text">Text.</param>
    private Task<GameObject> InitializeAdvancedWorldTextPage(string text)
    {
        advancedWorldTextPage.Initialize(text);
        return Task.Return(advancedWorldTextPage.gameObject);
    }

    /// <summary>
    /// 引継ぎ第二ページ目の詳細文言取得.
    /// </summary>
    /// <returns>The take over description text.</returns>
    /// <param name="worldId">World identifier.</param>
    /// <param name="settings">Settings.</param>
    private string GetTakeOverDescriptionText(int worldId, IEnumerable<WorldSettingMaster> settings)
    {
        // With no matching setting the text page is blank; with TakingOverCardNum 20, the number
        // 20 fills the notice term's placeholder.
        WorldSettingMaster m = settings.FirstOrDefault(x => x.WorldId == worldId);

        if (m == null)
        {
            return string.Empty;
        }

        return string.Format(TermDefinition.Instance.TakeOverNoticeMessage, m.TakingOverCardNum);
    }


    /// <summary>
    /// 上級世界配布：引継ぎ第1ページ目の文言.
    /// </summary>
    /// <returns>The take over description text.</returns>
    /// <param name="worldId">World identifier.</param>
    /// <param name="settings">Settings.</param>
    private string GetAdvancedWorldDescriptionText1(int worldId, IEnumerable<WorldSettingMaster> settings)
    {
        CustomDebug.Log("GetAdvancedWorldDescriptionText1");
        WorldSettingMaster m = settings.FirstOrDefault(x => x.WorldId == worldId);

        if (m == null)
        {
            CustomDebug.Log("masterが見つからない。");
            return string.Empty;
        }

        // Same lookup as the take-over notice, but formatted into the advanced-world notice term.
        return string.Format(TermDefinition.Instance.AdvancedWorldNoticeMessage1, m.TakingOverCardNum);
    }


    /// <summary>
    /// GetSplitUnionDescriptionAPI.
    /// </summary>
    /// <returns>The split union description info.</returns>
    /// <param name="splitWorldIds">Split world identifiers.</param>
    private Task<GetSplitUnionDescriptionInfoResponse> GetSplitUnionDescriptionInfo(IEnumerable<int> splitWorldIds)
    {
        // urlを第1サーバに切り替える
        string currentHtml = GameModel.Current.HtmlBaseURL;
        // HtmlBaseURL is saved first and put back right after the request is started.
        GameModel.Current.ResetHtmlAndAPIBaseURL();

        // The request is made with the first owner id from the login info.
        string ownerId = GameModel.Current.LoginInfo.FirstOwnerID;

        GameModel.Current.IndicatorController.BeginIndicator();

        var task = GameModel.Current.Api.GetSplitUnionDescriptionInfoAsync(ownerId, splitWorldIds).OnComplete(t =>
            {
                // The indicator begun above is ended here, whether the call succeeded or failed.
                GameModel.Current.IndicatorController.EndIndicator();
            }
            );

        GameModel.Current.StartTask(task);

        GameModel.Current.HtmlBaseURL = currentHtml;
        
        // The started task is returned so Initialize can attach its own completion handler.
        return task;
    }

    private void Start(){
        // On each activated page the scroll collider takes the page's widget bounds and the scroll
        // view is reset to the start of the new page.
        this.footer.PageableView.ActivatedPage
            .Subscribe(page =>
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(page.transform);
            scrollArea.size = b.size;
            scrollArea.center = b.center;
            scrollView.ResetPosition();
        })
            .AddTo(this);
        
        // Whenever the footer buttons change state, the current page index is compared with
        // MaxPageIndex: on the last page Next is hidden and Register shown, elsewhere the reverse.
        ObservableExtensions.Subscribe(Observable.Select<Unit, int>(this.footer.ButtonStateChanged, _ => this.footer.PageableView.PageIndex.Value), i =>
        {
            bool isLastPage = i == this.footer.PageableView.MaxPageIndex;
            Utility.SetActive(this.footer.NextButton.gameObject, !isLastPage);
            Utility.SetActive(this.registerButton.gameObject, isLastPage);
        }).AddTo(this);
    }

    public void Open()
    {
        gameObject.SetActive(true);
        // BringForward raises the scroll view's depth when the panel opens.
        NGUITools.BringForward(scrollView.gameObject);
    }

    public void Close()
    {
        // The panel is hidden before the closed callback runs.
        gameObject.SetActive(false);
        closed.TryInvoke();
    }
}
