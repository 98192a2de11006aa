/*
 * Drives the game's bottom bar: a scrolling list of scene buttons, the KP, CP and fame readouts,
 * the world name with a clock, a navigation frame that points at the scene the current quest
 * wants, and a chat panel. Start builds the scene table, hooks native messages, works out the
 * scroll bounds and creates the chat controller, then starts InitFooter, which finishes setup one
 * frame later. Model events feed the readouts and the quest navigation. Update ticks chat every
 * frame and, once per accumulated second, refreshes navigation, the clock and the new-info check.
 * Chat open state lives in IsChatOpen, which only the close-completion callback clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Extensions;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using EZGUI;

public class Footer : GameEventDrivenBehavior
{
	/// <summary>
	/// Number of icons visible at once; it sets the scroll bounds and the page step. With 17 list
	/// items, minScrollIndex is 5/2 = 2 and maxScrollIndex is 17 - 5 + 2 = 14.
	/// </summary>
	private const int ViewIconNum = 5;

	/// <summary>
	/// Captured when the component is constructed; Update reads the clock and the user through this
	/// reference, while the rest of the class reads GameModel.Current each time.
	/// </summary>
	GameModel Game = GameModel.Current;

	/// <summary>
	/// Toggle-state indices of chatButton, compared with the value ToggleState returns and passed
	/// to SetToggleState.
	/// </summary>
	const int NORMAL = 0;
	const int SELECTED = 1;

	[SerializeField]
	private SpriteText kpText;
	[SerializeField]
	private SpriteText cpText;
	[SerializeField]
	private SpriteText fameText;
	[SerializeField]
	private SpriteText worldInfoText;
	[SerializeField]
	private UIScrollList menuList;
	[SerializeField]
	private UIButton scrollPrevButton;
	[SerializeField]
	private UIButton scrollNextButton;
	[SerializeField]
	private UIStateToggleBtn chatButton;
	[SerializeField]
	private GameObject chatNewInfo;
	[SerializeField]
	private GameObject navigationFrame;
	[SerializeField]
	private Prefab chatPanelPrefab;

	// 新しいホワッツ通知用アイコン
	[SerializeField]
	private GameObject newNewsInfo;

	private int iconCount;
	/// <summary>
	/// Index of the last snapped list item, set in OnListSnapped; paging and the choice of arrow
	/// for the navigation frame both read it.
	/// </summary>
	private int currentItemIndex;
	private UIScrollList scrollList;
	private int scrollCount = 0;		//スクロールするメニューボタンの最大数
	private int minScrollIndex = 0;		//スクロールするメニューボタンの最小インデックス
	private int maxScrollIndex = 0;		//スクロールするメニューボタンの最大インデックス

	//FooterListItemにセットされているローカルシーン名とシーン名の対応表
	private List<SceneObject> scenes;

	//世界名が長い場合、省略可能かどうか,省略する場合はどのくらいの基準かを求める
	private string fitWorldName;

	// ----------------------------------------------------------------- //
	// フッターチャット関連
	// ----------------------------------------------------------------- //
	private ChatController chatController;
	/// <summary>
	/// Reused every frame; UpdateChat stamps the current time into it before handing it to the
	/// controller.
	/// </summary>
	private ChatController.ChatDeliverInfo chatDeliverInfo;
	/// <summary>
	/// Passed to the chat controller when the chat view opens.
	/// </summary>
	public event Action ChatOpened;
	/// <summary>
	/// Raised at the end of OnCompletedCloseChat, after IsChatOpen has already been set to false.
	/// </summary>
	public event Action ChatClosed;

	// フッターの初期位置
	private Vector3 defaultPosition;

	/// <summary>
	/// Fixed at 60 no matter how the footer is laid out.
	/// </summary>
	public float Height
	{
		get { return 60; }
	}
	/// <summary>
	/// Static, so the snapped position outlives this instance; the next footer's InitFooter scrolls
	/// back to it, and OnTitleButton resets it to 0.
	/// </summary>
	private static int footerBtnIndex { get; set; }
	/// <summary>
	/// Starts at 1 so the very first Update already passes the one-second gate.
	/// </summary>
	private float deltaTimeSum = 1;	//毎フレームの加算。ボタンの更新判定用

	#region フッター用情報取得
	/// <summary>
	/// フッター内で使っているシーンオブジェクトを作成する
	/// </summary>
	void InitFooterSceneInfo()
	{
		// //////////////////
		// シーン名(t_scene_titleを利用する)
		// //////////////////
		var sceneInfo = new List<SceneObject> {
			new SceneObject {
				// SceneFooterIndex must equal the item's position in the scroll list, because
				// GetItem and sceneItems are indexed with it directly.
				SceneFooterIndex = 0,
				ApplicationLevelName = "City",
				SceneName = ReadOnlyMemory.SceneTitleTable["City"].Title,
				SceneRelatedFunction = OnCityButton
			},
			new SceneObject {
				SceneFooterIndex = 1,
				ApplicationLevelName = "Map",
				SceneName = ReadOnlyMemory.SceneTitleTable["Map"].Title,
				SceneRelatedFunction = OnMapButton
			},
			new SceneObject {
				SceneFooterIndex = 2,
				ApplicationLevelName = "Deck",
				SceneName = ReadOnlyMemory.SceneTitleTable["Deck"].Title,
				SceneRelatedFunction = OnDeckButton
			},
			new SceneObject {
				SceneFooterIndex = 3,
				ApplicationLevelName = "Quest",
				SceneName = ReadOnlyMemory.SceneTitleTable["Quest"].Title,
				SceneRelatedFunction = OnQuestButton
			},
			new SceneObject {
				SceneFooterIndex = 4,
				ApplicationLevelName = "Lot",
				SceneName = ReadOnlyMemory.SceneTitleTable["Lot"].Title,
				SceneRelatedFunction = OnLotButton
			},
			new SceneObject {
				SceneFooterIndex = 5,
				ApplicationLevelName = "Union",
				SceneName = ReadOnlyMemory.SceneTitleTable["Union"].Title,
				SceneRelatedFunction = OnUnionButton
			},
			new SceneObject {
				SceneFooterIndex = 6,
				ApplicationLevelName = "Duel",
				SceneName = ReadOnlyMemory.SceneTitleTable["Duel"].Title,
				SceneRelatedFunction = OnDuelButton
			},
			new SceneObject {
				SceneFooterIndex = 7,
				ApplicationLevelName = "Dungeon",
				SceneName = ReadOnlyMemory.SceneTitleTable["Dungeon"].Title,
				SceneRelatedFunction = OnDungeonButton
			},
			new SceneObject {
				SceneFooterIndex = 8,
				ApplicationLevelName = "Tower",
				SceneName = ReadOnlyMemory.SceneTitleTable["Tower"].Title,
				SceneRelatedFunction = OnTowerButton
			},
			new SceneObject {
				SceneFooterIndex = 9,
				ApplicationLevelName = "WarInformation",
				SceneName = ReadOnlyMemory.SceneTitleTable["WarInformation"].Title,
				SceneRelatedFunction = OnWarButton
			},
			new SceneObject {
				SceneFooterIndex = 10,
				ApplicationLevelName = "Alliance",
				SceneName = ReadOnlyMemory.SceneTitleTable["Alliance"].Title,
				SceneRelatedFunction = OnAllianceButton
			},
			new SceneObject {
				SceneFooterIndex = 11,
				ApplicationLevelName = "Ranking",
				SceneName = ReadOnlyMemory.SceneTitleTable["Ranking"].Title,
				SceneRelatedFunction = OnRankingButton
			},
			new SceneObject {
				SceneFooterIndex = 12,
				ApplicationLevelName = "Profile",
				SceneName = ReadOnlyMemory.SceneTitleTable["Profile"].Title,
				SceneRelatedFunction = OnProfileButton
			},
			new SceneObject {
				SceneFooterIndex = 13,
				ApplicationLevelName = "Help",
				SceneName = ReadOnlyMemory.SceneTitleTable["Help"].Title,
				SceneRelatedFunction = OnHelpButton
			},
			new SceneObject {
				SceneFooterIndex = 14,
				ApplicationLevelName = "Shop",
				SceneName = ReadOnlyMemory.SceneTitleTable["Shop"].Title,
				SceneRelatedFunction = OnShopButton
			},
			new SceneObject {
				SceneFooterIndex = 15,
				ApplicationLevelName = "InGameNews",
				SceneName = ReadOnlyMemory.SceneTitleTable["InGameNews"].Title,
				SceneRelatedFunction = OnInGameNewsButton
			},
			new SceneObject {
				SceneFooterIndex = 16,
				ApplicationLevelName = "Title",
				SceneName = ReadOnlyMemory.SceneTitleTable["Title"].Title,
				SceneRelatedFunction = OnTitleButton
			},
		};
		// Assigned only here, so GetSceneObject and InitFooter rely on Start having run;
		// GetNavigateBtn tolerates a null table instead.
		scenes = sceneInfo;
	}
	#endregion

	#region Unity

	/// <summary>
	/// Each subscription is paired with an immediate call (RaiseUpdateResource, a direct
	/// OnUserPointUpdated, a QuestUpdated), so the texts show current values without waiting for
	/// the next event.
	/// </summary>
	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		model.City.ResourceUpdated += UpdateFameText;
		model.City.RaiseUpdateResource();
		model.User.UserPointUpdated += OnUserPointUpdated;
		OnUserPointUpdated(model.User.UserPoint);

		model.User.KeyQuestUpdated += OnKeyQuestUpdated;
		model.User.QuestUpdated += OnQuestUpdated;
		// A key quest takes precedence: if one exists it is passed with isKeyQuest true, otherwise
		// the ordinary quest is passed with false, matching the filter in QuestUpdated.
		QuestUpdated(model.User.KeyQuest ?? model.User.Quest, model.User.KeyQuest != null);
	}

	/// <summary>
	/// Removes exactly the four handlers that SubscribeModel added.
	/// </summary>
	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		model.City.ResourceUpdated -= UpdateFameText;
		model.User.UserPointUpdated -= OnUserPointUpdated;
		model.User.KeyQuestUpdated -= OnKeyQuestUpdated;
		model.User.QuestUpdated -= OnQuestUpdated;
	}

	/// <summary>
	/// Tags updates from the key-quest event so QuestUpdated can filter them.
	/// </summary>
	private void OnKeyQuestUpdated(Solleren.TSS.RPC.Quest q)
	{
		QuestUpdated(q, true);
	}

	/// <summary>
	/// Tags updates from the ordinary quest event.
	/// </summary>
	private void OnQuestUpdated(Solleren.TSS.RPC.Quest q)
	{
		QuestUpdated(q, false);
	}

	void Start()
	{
		// Recorded before anything moves the footer; OnCompletedCloseChat restores it.
		defaultPosition = transform.localPosition;

		ISceneChanger sceneChanger = GameModel.Current.SceneChanger;
		sceneChanger.AdjustScreen();

		InitFooterSceneInfo();

		//フッター内タップなどのフック用処理
		GameModel.Current.HookController.MessageReceived += HookReceived;
		// Registers a lambda that removes HookReceived again when the registered disposables are
		// disposed.
		AddDisposable<INativeHook>(GameModel.Current.HookController, (r) => { r.MessageReceived -= HookReceived; });

		// スクロールリスト作成
		scrollList = menuList.GetComponent<UIScrollList>();
		// The snap callback keeps currentItemIndex, the arrow states and footerBtnIndex up to
		// date.
		scrollList.AddItemSnappedDelegate(OnListSnapped);

		// アイコンスクロール系のボタンのセット
		scrollCount = scrollList.sceneItems.Length;
		// Lowest centre index a full view of five icons can snap to.
		minScrollIndex = ViewIconNum / 2;
		// Highest centre index that still shows five icons; both bounds assume scrollCount is at
		// least ViewIconNum.
		maxScrollIndex = scrollCount - ViewIconNum + (ViewIconNum / 2);
		// The list starts at the left, so Prev starts disabled; OnListSnapped recomputes both
		// arrows.
		scrollPrevButton.controlIsEnabled = false;

		// ナビゲート枠を非表示にして初期化する
		{
			// The frame stays hidden until UpdateNavigate finds a target button.
			Utility.SetActiveRecursively(navigationFrame, false);
			//位置を初期化
			navigationFrame.transform.localPosition = Vector3.zero;

			//全部をノーマルにする
			ResetButtonsState();
		}

		//ゲームモデルのセット
		SetGame(GameModel.Current);
		// Computed once, so a later change to the world name is not reflected in the clock line.
		fitWorldName = getFitWorldName();

		//フッタチャットのプレファブ生成
		ChatPanelView _chatPanelView = NGUIRoot.InstantiateGetComponent<ChatPanelView>(chatPanelPrefab.gameObject);
		chatController = new ChatController(_chatPanelView);

		// The rest of the setup runs in a coroutine so it can wait for the end of the frame.
		this.StartCoroutine("InitFooter");
	}

	IEnumerator InitFooter()
	{
		//一フレーム分待ってから初期化する
		yield return new WaitForEndOfFrame();

		//起動時のシーン名からフッタ情報を想定して選択する
		SceneObject? scene = GetSceneObject(Application.loadedLevelName);
		// Levels missing from the table, such as "LeagueDuel" or "StrifeInformation" reached from
		// the duel and war buttons, leave every button unmarked.
		if (scene != null) {
			// The cast unwraps the nullable struct to read its field.
			var item = scrollList.GetItem(((SceneObject)scene).SceneFooterIndex);
			if (item != null) {
				var btn = item.gameObject.GetComponent<UIListItem>();
				if (btn.controlState != UIButton.CONTROL_STATE.ACTIVE) {
					btn.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
				}
			}
		}

		//プレオープン制限中は一部のボタンを無効にする
		if (GameModel.Current.World.IsPreOpenLimitedMode == true) {
			// In pre-open mode these five scene buttons are disabled; unlike the lookup above,
			// GetItem is not null-checked here.
			foreach (SceneObject obj in scenes) {
				if ((obj.ApplicationLevelName == "Duel")
					|| (obj.ApplicationLevelName == "Dungeon")
					|| (obj.ApplicationLevelName == "Quest")
					|| (obj.ApplicationLevelName == "WarInformation")
					|| (obj.ApplicationLevelName == "Tower")) {
					UIListItem btn = scrollList.GetItem(obj.SceneFooterIndex).gameObject.GetComponent<UIListItem>();
					btn.SetControlState(UIButton.CONTROL_STATE.DISABLED);
				}
			}
		}

		// Attaches the navigation frame now that the button states are set.
		UpdateNavigate();

		//リスト位置初期化
		scrollList.snap = true;
		// Jumps back to the stored index with a scroll time of 0, so no animation plays.
		scrollList.ScrollToItem(footerBtnIndex, 0);

		// フッター右上のボタンを表示するかの確認
		UpdateNewNewsIcon();
		// フッターチャットの初期化
		chatController.InitForEndOfFrame(CheckChatUpdate);
	}

	void Update()
	{
		//Footerでは別のUpdate内でもこの変数を使うため、処理の先頭で加算のみ行う
		deltaTimeSum += Time.deltaTime;

		// Time keeps accumulating while logged out, so the first tick after login can fire at
		// once.
		if (GameModel.Current.LoginInfo.IsLogin == false) {
			return;
		}

		// Chat is updated every frame, ahead of the one-second gate.
		UpdateChat();

		if (deltaTimeSum < 1)
			return;

		// Subtracting instead of zeroing keeps the remainder: 1.03 leaves 0.03. After a 3.5-second
		// hitch, 2.5 remains, so the next frames tick back to back until the sum drops below 1.
		deltaTimeSum -= 1.0f;

		UpdateNavigate();

		DateTime now = Game.Now;
		UpdateWorldInfo(now);

		//次回の新着情報確認時刻を過ぎていれば確認する
		if (Game.User.NextUpdateNewInfoTime != null) {
			DateTime? nextNewInfoCheckTime = Game.User.NextUpdateNewInfoTime;
			if (nextNewInfoCheckTime != null && nextNewInfoCheckTime <= now) {
				CheckNewInfo();
			}
		}
	}
	#endregion

	/// <summary>
	/// 新しいWebViewに切り替えた際にフッターから更新する
	/// </summary>
	public void CheckNewInfo()
	{
		GameModel.Current.CheckNewInfo();
	}

	#region private

	/// <summary>
	/// UnityのLevel名からシーンオブジェクトを取得する
	/// </summary>
	private SceneObject? GetSceneObject(string sceneName)
	{
		// First entry whose level name matches; FindIndex's -1 becomes null.
		int index = scenes.FindIndex(delegate(SceneObject scene) { return scene.ApplicationLevelName == sceneName; });
		if (index < 0) {
			return null;
		}
		return scenes[index];
	}

	/// <summary>
	/// フッターのボタンを全てノーマルに戻す
	/// </summary>
	private void ResetButtonsState()
	{
		// Bounded by scrollCount, so this does nothing until Start has set it.
		for (int i = 0; i < scrollCount; i++) {
			var item = scrollList.GetItem(i);
			if (item != null) {
				item.gameObject.GetComponent<UIListItem>().controlIsEnabled = true;
			}
		}
	}

	/// <summary>
	/// クエスト関連の更新情報を受け取る
	/// </summary>
	private void QuestUpdated(Solleren.TSS.RPC.Quest data, bool isKeyQuest)
	{
		//プレオープン制限中はナビゲートを更新しない
		if (GameModel.Current.World.IsPreOpenLimitedMode == true) {
			// Navigation is never updated in pre-open mode, so the frame stays hidden there.
			return;
		}

		// Only the update from the active source counts. While a key quest exists, ordinary quest
		// updates are ignored; once it is gone, key-quest updates are ignored.
		if ((isKeyQuest && GameModel.Current.User.KeyQuest != null) || (!isKeyQuest && GameModel.Current.User.KeyQuest == null)) {
			if (data == null) {
				SetNavigate(null);
			} else if (data.IsComplete) {
				SetNavigate("Quest");
			} else {
				SetNavigate(data.NavigateSceneName);
			}
		}
	}

	/// <summary>
	/// ナビゲートボタンを取得
	/// </summary>
	private GameObject GetNavigateBtn(string sceneName)
	{
		GameObject btn = null;
		// An empty or unknown scene name yields null, which leaves the frame hidden.
		if (!string.IsNullOrEmpty(sceneName) && scenes != null) {
			foreach (SceneObject obj in scenes) {
				if (obj.ApplicationLevelName == sceneName) {
					// Indexes sceneItems with the table position, relying on the two orders
					// matching.
					btn = scrollList.sceneItems[obj.SceneFooterIndex];
					break;
				}
			}
		}
		return btn;
	}

	// ナビゲート対象のボタン
	private GameObject navigateBtn;
	/// <summary>
	/// Cached with navigateBtn; its Index is read when the target button is out of view.
	/// </summary>
	private UIListItem navigateItem;

	/// <summary>
	/// ナビゲートさせるフッターボタン指定
	/// </summary>
	/// <param name="sceneName"> ナビゲート先のシーン名 </param>
	private void SetNavigate(string sceneName)
	{
		// Hiding first means a null target leaves the frame hidden, because UpdateNavigate then
		// does nothing.
		Utility.SetActiveRecursively(navigationFrame, false);

		navigateBtn = GetNavigateBtn(sceneName);
		navigateItem = (navigateBtn != null) ? navigateBtn.GetComponent<UIListItem>() : null;

		UpdateNavigate();
	}

	/// <summary>
	/// The first size fits a full button, the second a scroll arrow.
	/// </summary>
	private Vector2 navigationDefaultBtnSize = new Vector2(57, 57);
	private Vector2 navigationScrollBtnSize = new Vector2(44, 57);
	private const float navigationScrollBtnOffset = 2;

	/// <summary>
	/// ナビゲートボタンの更新
	/// </summary>
	private void UpdateNavigate()
	{
		// Also called every second from Update, so the frame follows the target as it scrolls in
		// and out of view.
		if (navigateBtn != null) {
			var nav = navigationFrame.GetComponent<UISlicedSprite>();
			Vector2 size;
			// An active target hosts the frame at 57x57. Otherwise the frame sits on the arrow
			// that points toward the target: for target index 12 with index 2 snapped, that is
			// Next.
			if (Utility.IsActive(navigateBtn)) {
				navigationFrame.transform.parent = navigateBtn.transform;
				size = navigationDefaultBtnSize;
			} else {
				if (navigateItem.Index < currentItemIndex) {
					navigationFrame.transform.parent = scrollPrevButton.transform;
				} else {
					navigationFrame.transform.parent = scrollNextButton.transform;
				}
				size = navigationScrollBtnSize;
			}
			nav.SetSize(size.x, size.y);

			// Reparenting keeps the world position, so the local position is zeroed to centre the
			// frame on its new parent.
			navigationFrame.transform.localPosition = Vector3.zero;
			Utility.SetActiveRecursively(navigationFrame, true);
		}
	}

	/// <summary>
	/// スクロールリストのスナップ時のコールバック
	/// </summary>
	private void OnListSnapped(IUIObject obj)
	{
		// Assumes every snapped object is a UIListItem.
		var item = (UIListItem)obj;
		currentItemIndex = item.Index;

		// With bounds 2 and 14, snapping at 14 disables Next and snapping at 2 disables Prev.
		scrollNextButton.controlIsEnabled = (currentItemIndex < maxScrollIndex) ? true : false;
		scrollPrevButton.controlIsEnabled = (currentItemIndex > minScrollIndex) ? true : false;

		// Stored in the static field so the next footer instance restores this position.
		footerBtnIndex = scrollList.SnappedItem.Index;
	}

	/// <summary>
	/// Prev（左側）ボタンの処理
	/// </summary>
	private void OnScrollPrevButton()
	{
		// Pages left by one view. From 9: min(9, 14) - 5 = 4. From 16: min(16, 14) - 5 = 9. From
		// 5: 0, clamped to 2.
		int scrollEndItemIndex = Math.Min(currentItemIndex, maxScrollIndex) - ViewIconNum;
		if (scrollEndItemIndex < minScrollIndex) {
			scrollEndItemIndex = minScrollIndex;
		}
		// Animated with a scroll time of 1.
		scrollList.ScrollToItem(scrollList.GetItem(scrollEndItemIndex), 1);
	}

	/// <summary>
	/// Next（右側）ボタンの処理
	/// </summary>
	private void OnScrollNextButton()
	{
		// Pages right by one view. From 0: max(0, 2) + 5 = 7. From 12: 17, clamped to 14.
		int scrollEndItemIndex = Math.Max(currentItemIndex, minScrollIndex) + ViewIconNum;
		if (scrollEndItemIndex > maxScrollIndex) {
			scrollEndItemIndex = maxScrollIndex;
		}
		scrollList.ScrollToItem(scrollList.GetItem(scrollEndItemIndex), 1);
	}

	//ロイヤリティ(城で獲得した名声)の更新
	private void UpdateFameText(ResourceStatus resource)
	{
		if (resource == null) {
			return;
		}
		// Shown as consumable/accumulated, each value cast to int first, for example "120/450".
		fameText.Text = (int)resource.CalculatedConsumableFame + "/" + (int)resource.CalculatedAccumulatedFame;
	}

	//KPの更新
	private void OnUserPointUpdated(UserPoint userPoint)
	{
		if (userPoint == null) {
			return;
		}
		// KP and CP both come from the same UserPoint.
		kpText.Text = userPoint.Kp.ToString();
		cpText.Text = userPoint.Cp.ToString();
	}

	/// <summary>
	/// 現在時刻・世界名の更新をする
	/// </summary>
	/// <param name="now">現在時刻</param>
	private void UpdateWorldInfo(DateTime now)
	{
		// World name, two spaces, then month/day and 24-hour time with seconds.
		worldInfoText.Text = fitWorldName + "  " + now.ToString("MM/dd HH:mm:ss");
	}

	///ワールド名が長い場合その場に収まるように省略された値を返す
	///スクロールバーとフッター画像の端に収めるように調節 +2は撮り切れない端が切り捨てられないように
	private string getFitWorldName()
	{
		string worldName = GameModel.Current.World.WorldName;
		// The width of a sample string, plus 2, is the budget for the name.
		float defaultWidth = worldInfoText.GetWidth(TermDefinition.Instance.WorldNameMaxLengthSample) + 2;
		if (worldInfoText.GetWidth(worldName) > defaultWidth) {
			// Drops one character at a time until the name with "..." fits inside the budget.
			while (worldInfoText.GetWidth(worldName + "...") > defaultWidth)
				worldName = worldName.Substring(0, worldName.Length - 1);
			worldName = worldName + "...";
		}
		return worldName;
	}
	#endregion

	#region Chat

	/// <summary>
	/// チャットの更新処理
	/// </summary>
	private void UpdateChat()
	{
		chatDeliverInfo.nowTime = GameModel.Current.Now;
		chatController.Update(chatDeliverInfo);
	}

	/// <summary>
	/// チャットが新規情報があるかを確認し、アニメーションなどを制御する
	/// </summary>
	/// <param name="isNew">新規情報があるかどうか</param>
	private void CheckChatUpdate(bool isNew)
	{
		Utility.SetActiveRecursively(chatNewInfo, isNew);
	}

	/// <summary>
	/// チャットボタンの押下時
	/// </summary>
	private void OnChatButton()
	{
		// The returned state decides the action: NORMAL opens the chat and SELECTED closes it.
		int nextChatToggleState = chatButton.ToggleState();
		if (nextChatToggleState == NORMAL) {
			//チャットが開きます
			OpenChat();
		} else if (nextChatToggleState == SELECTED) {
			//チャットを閉じます
			CloseChat();
		}
	}

	/// <summary>
	/// 現在のチャットの状態（開いているかどうか）を取得する
	/// </summary>
	/// <value>開いていればtrue</value>
	public bool IsChatOpen { get; private set; }

	/// <summary>
	/// チャットを開く
	/// </summary>
	/// <param name="defaultMessage">初期メッセージを入力する場合</param>
	public void OpenChat(string defaultMessage)
	{
		// Reopens on the tab group and tab the ChatModel stored last.
		OpenChat(defaultMessage, ChatModel.LoadLatestTabGroupType(), ChatModel.LoadLatestChatTabIdentifier());
	}

	/// <summary>
	/// チャットを開く
	/// </summary>
	/// <param name="defaultMessage">初期メッセージを入力する場合</param>
	/// <param name="tabGroupType">開始するチャットタブグループのタイプ</param>
	/// <param name="identifierID">開始するチャットタブグループ内の固有選択ID</param>
	public void OpenChat(string defaultMessage, ChatModel.ChatTabGroupType? tabGroupType, int? identifierID)
	{
		// Set before the view opens, so repeated calls during the opening return early.
		if (IsChatOpen) {
			return;
		}
		IsChatOpen = true;

		// Paired with ResumeBeforeChat in OnCompletedCloseChat.
		chatController.SuspendBeforeChat();

		//チャットアイコンの状態更新
		chatButton.SetToggleState(SELECTED);
		// Opening the chat clears the new-message badge.
		CheckChatUpdate(false);

		// Handed to the controller: it enables the footer collider only while the panel is active,
		// and sets whether the chat button responds.
		Action<bool> updateChatColliderAndActiveChatButton = (isEnable) =>
		{
			if (chatController.IsActiveOfChatPanelView())
			{
				chatController.EnableColliderForFooter(gameObject);
			}
			else
			{
				chatController.DisableColliderForFooter();
			}
			chatButton.controlIsEnabled = isEnable;
		};

		// The collider is enabled before the view opens; the callback above may later disable it.
		chatController.EnableColliderForFooter(gameObject);

		//チャットを開く
		chatController.OpenChatView(tabGroupType, identifierID, ChatOpened, CheckChatUpdate, updateChatColliderAndActiveChatButton);
	}

	/// <summary>
	/// チャットを開く（通知なし）
	/// </summary>
	public void OpenChat()
	{
		// Opens with no preset message on the last-used tab.
		OpenChat((string)null);
	}

	/// <summary>
	/// チャットを閉じる
	/// </summary>
	public void CloseChat()
	{
		// IsChatOpen stays true until OnCompletedCloseChat runs, so this guard passes for as long
		// as closing is in progress.
		if (IsChatOpen == false) {
			return;
		}
		chatController.CloseChatView(OnCompletedCloseChat);
	}

	/// <summary>
	/// 直接特定の同盟の同盟IDを指定して同盟チャットを開く
	/// </summary>
	/// <param name="identifierID">1:IDを指定する場合</param>
	public void OpenFriendlyAllianceChat(int identifierID)
	{
		// Goes straight to the alliance tab group with the given ID, skipping the stored tab.
		OpenChat(null, ChatModel.ChatTabGroupType.FriendyAllianceGroup, identifierID);
	}

	/// <summary>
	/// チャットを即時的に閉じる
	/// </summary>
	public void CloseChatImmediately()
	{
		if (IsChatOpen == false) {
			return;
		}
		// Uses the same completion handler as the animated close.
		chatController.CloseChatViewImmediately(OnCompletedCloseChat);
	}

	/// <summary>
	/// チャットの表示が終了した後の後処理
	/// </summary>
	private void OnCompletedCloseChat()
	{
		chatController.DisableColliderForFooter();

		// Restores the position captured in Start.
		transform.localPosition = defaultPosition;

		// フッターボタン状態
		chatButton.SetToggleState(NORMAL);
		EnableChatButton(true);

		// Undoes SuspendBeforeChat from OpenChat.
		chatController.ResumeBeforeChat();

		// Cleared before ChatClosed fires, so handlers already see the chat as closed.
		IsChatOpen = false;

		if (ChatClosed != null) {
			ChatClosed();
		}
	}

	/// <summary>
	/// チャットボタンの有効無効を設定する
	/// </summary>
	/// <param name="enable"></param>
	public void EnableChatButton(bool enable)
	{
		chatButton.controlIsEnabled = enable;
	}

	/// <summary>
	/// Scene毎に設定されているフッター内のタップ（クリック）などの判定をフックする処理。
	/// チャットのWebViewが閉じられた場合はチャットを閉じる。
	/// </summary>
	/// <param name="_HookMethodName"></param>
	/// <param name="_value"></param>
	private void HookReceived(string _HookMethodName, string _value)
	{
		//各Scene側（フレームワーク外）のフッターリスナでのアクションで行いたかったが影響範囲が広くなるので
		//フレームワーク内での処理をしている。
		if (_HookMethodName == "WebViewClose" && _value == "chat") {
			// Goes through CloseChat, so the hook does nothing while the chat is closed.
			CloseChat();
		}
	}

	#endregion

	#region Footer Button Events

	// 左側に表示されているシーン名ボタンが押された際の処理

	private void OnCityButton()
	{
		// Every scene button closes the web view before changing scene.
		GameModel.Current.WebViewController.Close();
		GameModel.Current.SceneChanger.Change("City");
	}

	private void OnMapButton()
	{
		IVillage village = GameModel.Current.WorldMap.Village.CurrentVillage;
		// Centres the map on the player's current village tile before loading it.
		GameModel.Current.WorldMap.CurrentTilePoint = new Solleren.TSS.Models.Point(village.VillageX, village.VillageY);

		GameModel.Current.WebViewController.Close();
		GameModel.Current.SceneChanger.Change("Map");
	}

	private void OnDeckButton()
	{
		GameModel.Current.WebViewController.Close();
		GameModel.Current.SceneChanger.Change("Deck");
	}

	private void OnUnionButton()
	{
		GameModel.Current.WebViewController.Close();
		GameModel.Current.SceneChanger.Change("Union");
	}

	private void OnDungeonButton()
	{
		GameModel.Current.WebViewController.Close();
		GameModel.Current.SceneChanger.Change("Dungeon");
	}

	private void OnTowerButton()
	{
		// チュートリアル中は試練の塔に移動できない。
		if (GameModel.Current.User.IsTutorial) {
			// During the tutorial, only a dialog appears, with an OK button that closes it; the
			// scene does not change.
			GameModel.Current.ShowDialog(TermDefinition.Instance.TowerInTutorialMessage,
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, (f) => GameModel.Current.CloseDialog(), null), null);
		}
		else {
			GameModel.Current.WebViewController.Close();
			GameModel.Current.SceneChanger.Change("Tower");
		}
	}

	private void OnDuelButton()
	{
		GameModel.Current.WebViewController.Close();

		// The tutorial forces the ordinary duel even if a league or chain duel is running;
		// otherwise a league duel beats a chain duel.
		string nextScene = "Duel";
		if (GameModel.Current.User.IsTutorial) {
			nextScene = "Duel";
		}
		else if (GameModel.Current.User.IsHoldLeagueDuel) {
			nextScene = "LeagueDuel";
		}
		else if (GameModel.Current.User.IsHoldChainDuel) {
			nextScene = "ChainDuel";
		}

		GameModel.Current.SceneChanger.Change(nextScene);
	}

	private void OnAllianceButton()
	{
		GameModel.Current.WebViewController.Close();
		GameModel.Current.HtmlData.SelectAllianceId = null;	// HTML側に渡す特定の同盟IDをクリアする
		GameModel.Current.SceneChanger.Change("Alliance");
	}

	private void OnLotButton()
	{
		GameModel.Current.WebViewController.Close();

		GameModel.Current.SceneChanger.Change("Lot");
	}

	private void OnQuestButton()
	{
		GameModel.Current.WebViewController.Close();

		GameModel.Current.SceneChanger.Change("Quest");
	}

	private void OnRankingButton()
	{
		GameModel.Current.WebViewController.Close();

		GameModel.Current.SceneChanger.Change("Ranking");
	}

	private void OnProfileButton()
	{
		GameModel.Current.WebViewController.Close();

		// Opens the profile of the player's own user ID.
		int? myself = GameModel.Current.User.SimpleUser.UserId;	// 主人公ID
		ProfileController.MoveToProfileScene(myself, false);
	}

	private void OnHelpButton()
	{
		GameModel.Current.WebViewController.Close();

		GameModel.Current.SceneChanger.Change("Help");
	}

	private void OnShopButton()
	{
		GameModel.Current.WebViewController.Close();

		GameModel.Current.SceneChanger.Change("Shop");
	}

	private void OnInGameNewsButton()
	{
		GameModel.Current.WebViewController.Close();

		GameModel.Current.SceneChanger.Change("InGameNews");
	}

	private void OnTitleButton()
	{
        // Resets the stored scroll position so the next footer starts at the left; this button
        // loads "WorldSwitching".
        footerBtnIndex = 0;

		GameModel.Current.WebViewController.Close();
		GameModel.Current.SceneChanger.Change("WorldSwitching");
	}

	private void OnWarButton()
	{
		// チュートリアル中は侵攻に移動できない。
		if (GameModel.Current.User.IsTutorial) {
			GameModel.Current.ShowDialog(TermDefinition.Instance.WarInTutorialMessage,
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, (f) => GameModel.Current.CloseDialog(), null), null);
		}
		else {
			GameModel.Current.WebViewController.Close();

			// Suspended tasks are resumed before StartTask queues the request.
			if (GameModel.Current.Scheduler.IsSuspend == true) {
				GameModel.Current.ResumeTasks();
			}

			// Either outcome changes scene: on success the response picks the strife or war scene,
			// and on error it falls back to "WarInformation".
			Task<GetTransitionFromWarFooterResponse> task = GameModel.Current.Api.GetTransitionFromWarFooterAsync()
				.OnComplete((t) => {
				if (t.Error == null) {
					// 情勢情報取得成功
					string nextSceneName = t.Result.IsTransitionStrife ? "StrifeInformation" : "WarInformation";
					GameModel.Current.SceneChanger.Change(nextSceneName);
				}
				else {
					// 情勢情報取得失敗
					GameModel.Current.SceneChanger.Change("WarInformation");
				}
				});

			GameModel.Current.StartTask(task);
		}
	}

	/// <summary>
	/// 新しいWhatsNewが読み込まれていないかを確かめる
	/// </summary>
	public void UpdateNewNewsIcon()
	{
		// The badge follows the stored "KeyNewNewsIcon" flag.
		newNewsInfo.SetActive(PlayerPrefsUtil.GetBool("KeyNewNewsIcon"));
	}

	#endregion
}
