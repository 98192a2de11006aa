/*
 * Builds and runs the side panel of the war tactics map. Initialize hands the battle queue,
 * ranking, tactics and village list views their button positions, press handlers and
 * DismissPanels. It then creates the report, home, deck, ranking and score buttons under
 * sidePanelButtons and starts a repeating member-info refresh. Each press handler reacts only to a
 * TAP: it brings in a panel through the UIPanelManager, changes scene or opens a web view, and
 * most also close the map's tile outline panel. Update reads villageListView and scoreButton,
 * which are assigned in Initialize, so Initialize has to run before the first Update.
 */
using System;
using System.Collections;
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.Properties;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

/// <summary>
/// 陣取りマップのサイドパネル表示を制御するクラス
/// (Controller of Side Panel on Tactics Map)
/// </summary>
public class WarSidePanelController : GameEventDrivenBehavior
{
    /// <summary>
    /// Only the report, home, deck, ranking and score positions place buttons created here; the
    /// tactics, area and attack positions are passed on to their views in Initialize.
    /// </summary>
    static readonly Vector3 tacticsButtonPos = Constants.SideButtonPosition.WarTacticsButtonPos;
    static readonly Vector3 reportButtonPos = Constants.SideButtonPosition.WarReportButtonPos;
    static readonly Vector3 homeButtonPos = Constants.SideButtonPosition.WarHomeButtonPos;
    static readonly Vector3 areaButtonPos = Constants.SideButtonPosition.WarAreaButtonPos;
    static readonly Vector3 deckButtonPos = Constants.SideButtonPosition.WarDeckButtonPos;
    static readonly Vector3 rankingButtonPos = Constants.SideButtonPosition.WarRankingButtonPos;
    static readonly Vector3 attackButtonPos = Constants.SideButtonPosition.WarAttackButtonPos;
    static readonly Vector3 scoreButtonPos = Constants.SideButtonPosition.WarScoreButtonPos;

    /// <summary>
    /// Parent transform for every button created in CreateSideButtons, so their positions are local
    /// to it.
    /// </summary>
    [SerializeField] GameObject sidePanelButtons = null;
    [SerializeField] MapWholeView mapWholeView = null;
    [SerializeField] UIBistateInteractivePanel villageListPanel = null;
    [SerializeField] UIBistateInteractivePanel inputAxisPanel = null;
    [SerializeField] UIBistateInteractivePanel battleQueuePanel = null;
    [SerializeField] UIBistateInteractivePanel warRankingPanel = null;
    [SerializeField] UIBistateInteractivePanel warTacticsPanel = null;
    [SerializeField] GameObject reportButtonPrefab = null;
    [SerializeField] GameObject homeButtonPrefab = null;
    [SerializeField] GameObject deckButtonPrefab = null;
    [SerializeField] GameObject rankingButtonPrefab = null;
    [SerializeField] GameObject scoreButtonPrefab;

    /// <summary>
    /// These stay null until CreateSideButtons runs, which is why SetNewReport checks reportButton
    /// first.
    /// </summary>
    GameObject reportButton;
    GameObject homeButton;
    GameObject deckButton;
    GameObject rankingButton;
    GameObject scoreButton;

    UIPanelManager uiPanelManager;
    WarMapController mapController;
    BattleQueueView battleQueueView;
    WarVillageListPanelView villageListView;
    WarRankingView warRankingView;
    WarTacticsView warTacticsView;
    /// <summary>
    /// Unlike the other views, which Initialize fetches with GetComponent from their panels, the
    /// score view is assigned in the inspector.
    /// </summary>
    [SerializeField] WarScorePanelView warScorePanelView;

    /// <summary>
    /// War用の陣取りマップモデルを取得するA tactics map model for war.
    /// </summary>
    WarMapModel MapModel
    {
        // Read through GameModel.Current on every access rather than cached, so it follows
        // whichever game model is current.
        get { return GameModel.Current.War.MapModel; }
    }

    UIPanelManager PanelManager
    {
        get
        {
            // Looked up once and cached, so callers can use PanelManager before or after
            // Initialize.
            if (uiPanelManager == null)
            {
                uiPanelManager = GetComponent<UIPanelManager>();
            }
            return uiPanelManager;
        }
    }

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        // The subscription goes on GameModel.Current.War, not on the model argument, and
        // UnsubscribeModel removes it from the same place.
        var warModel = GameModel.Current.War;
        warModel.OnUpdatedReport += SetNewReport;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        var warModel = GameModel.Current.War;
        warModel.OnUpdatedReport -= SetNewReport;
    }

    private void Start()
    {
        SetGame(GameModel.Current);
    }
    private void OnDisable()
    {
        StopCoroutine("CheckRankingUpdate");
    }

    private void Update()
    {
        var gameModel = GameModel.Current;
        var isStrife = gameModel.War.IsStrife;
        // In strife mode the strife model supplies the castle-fallen flag and the rule version;
        // otherwise the war model does. OnPressAreaButton makes the same choice.
        IWarModel warModel = isStrife ? (IWarModel)gameModel.Strife : gameModel.War;
        villageListView.UpdateAlert(warModel.CastleHasFallen);
		// The score button is created hidden; once a rule version above zero is seen it is shown,
		// and the activeSelf check keeps it from being reactivated each frame. Nothing here hides
		// it again.
		if (warModel.RuleVersion > 0 && !scoreButton.activeSelf)
        {
            Utility.SetActiveRecursively(scoreButton, true);
        }
    }

    /// <summary>
    /// 地図シーンの初期化を行う
    /// </summary>    
    public void Initialize(WarMapController mapController)
    {
        WarModel warModel = GameModel.Current.War;

        this.mapController = mapController;

        // Webview表示前に管理者コメント等が閉じるようにしておく
        GameModel.Current.WebViewController.Opened += DismissPanels;
        // The disposable removes the Opened handler again, so the web view controller stops
        // calling DismissPanels on this object after disposal.
        this.AddDisposable(GameModel.Current.WebViewController, x => x.Opened -= DismissPanels);

        // 出陣リストのうしろにあるパネル
        battleQueueView = this.battleQueuePanel.GetComponent<BattleQueueView>();
        // The view receives the attack button position and OnPressAttackButton, so presses of that
        // button reach this class.
        battleQueueView.Initialize(warModel.Card, mapController, MapModel, attackButtonPos, OnPressAttackButton);

        warRankingView = this.warRankingPanel.GetComponent<WarRankingView>();
        warRankingView.Initialize(DismissPanels);


        // Member info is initialized before the coroutine starts, because the coroutine's first
        // step already calls UpdateMemberInfo.
        warModel.InitializeMemberInfo();
        StartCoroutine(CheckRankingUpdate());

		warTacticsView = warTacticsPanel.GetComponent<WarTacticsView>();
		warTacticsView.Initialize(tacticsButtonPos, OnPressTacticsButton, DismissPanels);


        InitializeVillageListPanel();

        // The buttons must exist before the SetNewReport call below, since SetNewReport does
        // nothing while reportButton is null.
        CreateSideButtons(warModel);

        // レポートが表示される前に、新着がいくつか確認できるように
        SetNewReport(warModel.ReportNum);


    }

    /// <summary>
    /// 陣取りリストの初期化を行う
    /// </summary>
    private void InitializeVillageListPanel()
    {
        villageListView = villageListPanel.GetComponent<WarVillageListPanelView>();
        villageListView.Initialize(areaButtonPos, OnPressAreaButton, DismissPanels,
            MoveToVillageAction(), GameModel.Current.War.MaxVillageNum);

        // The coordinate input button is loaded from Resources and attached to the village list's
        // bottom container at a fixed local offset and unit scale.
        var coordinateSettingButton =
            Instantiate(Resources.Load("Buttons/Prefabs/InputCoordinatesButton")) as GameObject;
        coordinateSettingButton.transform.parent = villageListView.BottomContainer.transform;
        coordinateSettingButton.transform.localPosition = new Vector3(94, 0f, -0.1f);
        coordinateSettingButton.transform.localScale = new Vector3(1, 1, 1);

        coordinateSettingButton.GetComponent<InputCoordinatesButton>()
            .Initialize(mapController, PanelManager, mapWholeView, inputAxisPanel);
    }

    /// <summary>
    /// When the returned action gets a village id, it looks the village up and uses its
    /// coordinates. For a village at (12, 7), it makes that tile current, centres the camera on
    /// (12, 7) and blinks that frame on the whole-map view.
    /// </summary>
    private Action<int> MoveToVillageAction()
    {
        return villageId =>
        {
            var village = MapModel.Village.Villages.GetById(villageId);
            var point = new Point(village.VillageX, village.VillageY);
            mapController.MapModel.CurrentTilePoint = point;
            mapController.SetCameraPosition(point);
            mapWholeView.SetBlinkFrame(point);
        };
    }

    /// <summary>
    /// 新の情報未閲覧数のテキストを更新
    /// </summary>
    void UpdateNewInfo(int reportNum)
    {
        // Forwards to SetNewReport, so both paths update the same text.
        SetNewReport(reportNum);
    }

    /// <summary>
    /// レポートボタンの新着数テキストを更新します
    /// </summary>
    void SetNewReport(int num)
    {
        // Report events that arrive before the buttons are created are dropped; Initialize then
        // sets the count from ReportNum.
        if (reportButton == null)
        {
            return;
        }
        var reportText = reportButton.GetComponentInChildren<SpriteText>();
        reportText.Text = num.ToString();
    }

    /// <summary>
    /// サーバからメンバ情報を更新する為のリクエストを発行する
    /// </summary>
    public IEnumerator CheckRankingUpdate()
    {
        var warModel = GameModel.Current.War;
        // The loop never ends on its own. Each pass refreshes member info, then waits for the
        // interval the model returns at that moment, so the period can change between passes.
        while (true)
        {
            warModel.UpdateMemberInfo();
            yield return new WaitForSeconds(warModel.GetNextUpdateMemberInfo());
        }
    }

    /// <summary>
    /// サイドパネルの各ボタンを作成します
    /// </summary>
    void CreateSideButtons(WarModel warModel)
    {
        // Unity's object test also treats a destroyed button as missing, so a destroyed button is
        // created again on the next call.
        if (!reportButton)
        {
            reportButton = Instantiate(reportButtonPrefab) as GameObject;
            reportButton.transform.parent = sidePanelButtons.transform;
            reportButton.transform.localPosition = reportButtonPos;
            reportButton.GetComponent<UIButton>().SetInputDelegate(OnPressReportButton);
        }

        if (!homeButton)
        {
            homeButton = Instantiate(homeButtonPrefab) as GameObject;
            homeButton.transform.parent = sidePanelButtons.transform;
            homeButton.transform.localPosition = homeButtonPos;
            // The home button's target scene is fixed once, when the button is created, from
            // IsStrife at that time.
            if (warModel.IsStrife)
            {
                homeButton.GetComponent<UIButton>().SetInputDelegate(OnPressHomeButtonWhichGoToStrife);
            }
            else
            {
                homeButton.GetComponent<UIButton>().SetInputDelegate(OnPressHomeButtonWhichGoToWar);
            }
        }

        if (!deckButton)
        {
            deckButton = Instantiate(deckButtonPrefab) as GameObject;
            deckButton.transform.parent = sidePanelButtons.transform;
            deckButton.transform.localPosition = deckButtonPos;
            deckButton.GetComponent<UIButton>().SetInputDelegate(OnPressDeckButton);

        }

        if (!rankingButton)
        {
            rankingButton = Instantiate(rankingButtonPrefab) as GameObject;
            rankingButton.transform.parent = sidePanelButtons.transform;
            rankingButton.transform.localPosition = rankingButtonPos;
            rankingButton.GetComponent<UIButton>().SetInputDelegate(OnPressRankingButton);
        }

		if (!scoreButton)
        {
            scoreButton = Instantiate(scoreButtonPrefab) as GameObject;
            scoreButton.transform.parent = sidePanelButtons.transform;
            scoreButton.transform.localPosition = scoreButtonPos;
			scoreButton.GetComponent<UIButton>().SetInputDelegate(OnPressScoreButton);
			// The score button starts inactive; Update activates it when the rule version is above
			// zero.
			Utility.SetActiveRecursively(scoreButton, false);
        }
    }

    /// <summary>
    /// 領地リストボタンを押した際の動作をします
    /// </summary>
    void OnPressAreaButton(ref POINTER_INFO ptr)
    {
        var gameModel = GameModel.Current;
        // The list opens only on a tap and only after the village collection has been loaded.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && MapModel.Village.Villages != null)
        {
            var isStrife = gameModel.War.IsStrife;
            IWarModel warModel = isStrife ? (IWarModel)gameModel.Strife : gameModel.War;
            PanelManager.BringIn(villageListPanel);
            villageListView.ShowVillageList(warModel,
                MapModel.Village.Villages, MapModel.TerritoryQueue,
                MapModel.Village.CurrentVillageId, MapModel.Village.HomeBaseVillageId);
            mapController.DismissTileOutlinePanel();
        }
    }

    /// <summary>
    /// 出陣ボタンを押した際の動作をします。
    /// </summary>
    void OnPressAttackButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            PanelManager.BringIn(battleQueuePanel);
            // The battle queue view gets DismissPanels as its close callback.
            battleQueueView.UpdateBattleQueuePanel(() => DismissPanels());
            mapController.DismissTileOutlinePanel();
        }
    }

    /// <summary>
    /// 作戦ボタンを押した際の動作をします
    /// </summary>
    void OnPressTacticsButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
			PanelManager.BringIn(warTacticsPanel);
			warTacticsView.ShowWarTacticsList();
            mapController.DismissTileOutlinePanel();
        }
    }

    void OnPressHomeButtonWhichGoToWar(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("WarInformation");
        }
    }

    void OnPressHomeButtonWhichGoToStrife(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("StrifeInformation");
        }
    }

    /// <summary>
    /// 勢力ランキングボタンを押した際の動作をします
    /// </summary>
    void OnPressRankingButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            PanelManager.BringIn(warRankingPanel);
            mapController.DismissTileOutlinePanel();
        }
    }

    /// <summary>
    /// 報告書ボタンを押した際の動作をします
    /// </summary>
    void OnPressReportButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
			var resource = "/report/list";
			// The two flags are always opposite. In war mode the query ends
			// "&war_flg=1&strife_flg=0"; in strife mode it ends "&war_flg=0&strife_flg=1". Both
			// are appended after "/report/list.php?TSSID=<user id>".
			var warFlgParam = "&war_flg=" + (GameModel.Current.War.IsStrife ? "0" : "1");
			var strifeFlgParam = "&strife_flg=" + (GameModel.Current.War.IsStrife ? "1" : "0");
			var url = GameModel.Current.HtmlBaseURL + resource + ".php?TSSID=" + GameModel.Current.User.TssID + warFlgParam + strifeFlgParam;
			GameModel.Current.OpenWithWebViewClosePanel(url, null);
            mapController.DismissTileOutlinePanel();
        }
    }

    void OnPressDeckButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var deckAction = GetDeckAction();
            deckAction();
        }
    }

    private Action GetDeckAction()
    {
		// There are three outcomes. If the war or strife is under way, the action opens the deck
		// scene. If it has begun but is no longer under way, it shows the finished dialog. If it
		// has not begun, it shows the in-preparation dialog.
		var isStrife = GameModel.Current.War.IsStrife;
		var isUnderWar = isStrife ? GameModel.Current.Strife.IsUnderStrife() : GameModel.Current.War.IsUnderWar();
		if (isUnderWar) return ChangeToDeckScene;
		var hasBegun = isStrife ? GameModel.Current.Strife.HasBegun : GameModel.Current.War.HasBegun;
		return  hasBegun ? (Action) (() => ShowWarHasFinishedDialog(isStrife)) : () => ShowDeckInPreparationDialog(isStrife);
    }

    private void ShowWarHasFinishedDialog(bool isStrife)
    {
		var message = isStrife ? TermDefinition.Instance.StrifeFinishedMessage : TermDefinition.Instance.WarFinish;
		// This uses the small dialog size, while the preparation message below uses the middle
		// size.
		GameModel.Current.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f => GameModel.Current.CloseDialog(), null), null, CommonDialogWindow.DialogSize.Small);
    }

    private void ShowDeckInPreparationDialog(bool isStrife)
    {
        var message = isStrife ? TermDefinition.Instance.NotOpenStrifeDeckWhenWarPreparationEnd : TermDefinition.Instance.NotOpenWarDeckWhenWarPreparationEnd;
        GameModel.Current.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f => GameModel.Current.CloseDialog(), null), null, CommonDialogWindow.DialogSize.Middle);
    }

    private void ChangeToDeckScene()
    {
        GameModel.Current.SceneChanger.Change("WarDeck");
    }

    void OnPressScoreButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
			// The indicator is ended inside each completion callback before the error check, so it
			// closes on failure too. On error the score panel just stays closed and no message is
			// shown.
			GameModel.Current.IndicatorController.BeginIndicator();
            if (GameModel.Current.War.IsStrife)
            {
		        GameModel.Current.Strife.GetStrifeScore().OnComplete(t =>
		        {
		            GameModel.Current.IndicatorController.EndIndicator();
                    if (t.Error != null) { return; }
			        warScorePanelView.Open(t.Result.AllianceScoreInfo,
											t.Result.EnemyScoreInfo,
						                    t.Result.MapTileCounts);
		        });
            }
            else
            {
                GameModel.Current.War.GetWarScore().OnComplete(t =>
                {
		            GameModel.Current.IndicatorController.EndIndicator();
                    if (t.Error != null) { return; }
                    warScorePanelView.Open(t.Result.AllianceScoreInfo,
											t.Result.EnemyScoreInfo,
						                    t.Result.MapTileCounts);
                });
            }
        }
    }


    /// <summary>
    /// サイドパネルを表示するためのボタン以外の各パネルを非表示にする
    /// </summary>
    public void DismissPanels()
    {
        // Each check runs before PanelManager.Dismiss, so it hides an active panel only when the
        // manager has no current panel, meaning the panel is not being tracked by the manager.
        DismissPanelCheck(villageListPanel.gameObject);
        DismissPanelCheck(inputAxisPanel.gameObject);
        DismissPanelCheck(battleQueuePanel.gameObject);
        DismissPanelCheck(warRankingPanel.gameObject);
        PanelManager.Dismiss();
    }

    private void DismissPanelCheck(GameObject obj)
    {
        if (PanelManager.CurrentPanel == null &&
            Utility.IsActive(obj))
        {
            Utility.SetActiveSelf(obj, false);
        }
    }

}
