/*
 * Drives a scene's side alert buttons (mail, report, base capture, key quest, news) and its guide
 * dialogs from the user's new-info notifications. Start runs Initialize at once, except in a city
 * scene outside the tutorial, where CheckLoginBonusEnumerator first waits for the login bonus
 * request and panel. Initialize sets _isStart, binds the game, and may call CheckNewInfo. Each
 * notification reaches SetNewInfoNotification, which refreshes the buttons and then opens at most
 * one of the limited-item or tips popups and stops. Otherwise it goes on to advice, key-quest
 * panels, chained territory notices and guide dialogs. Tracked buttons are restacked by
 * FixButtonsLocation whenever ShowButton or HideButton changes them.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using EZGUI;

using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Models.Ability;

using Solleren.TSS.RPC;
using AbilityType = Solleren.TSS.Models.CharacterModel.AbilityType;
using Solleren.IteratorTasks;


public class NewInfoController:GameEventDrivenBehavior
{
	#region Inspector
	[SerializeField]
	private GameObject mailButtonPrefab;
	[SerializeField]
	private GameObject reportButtonPrefab;
	[SerializeField]
	private GameObject baseCaptureButtonPrefab;
	[SerializeField]
	private BaseCaptureView baseCaptureView;
	[SerializeField]
	private GameObject questButtonPrefab;
    [SerializeField]
    private GameObject newsButtonPrefab;
	[SerializeField]
	private BattleQueueView battleQueueView;
	[SerializeField]
	private GameObject scrollListTextContainerPrefab;
	[SerializeField]
	private AdviceController adviceController;
	[SerializeField]
	private RecommendedAllianceController recommendedAllianceController;
	#endregion Inspector
	
	#region メール・報告・拠点奪取ボタンの位置
	/// <summary>
	/// Read once from Constants. The news button is also placed at keyQuestButtonPos, and CheckNews
	/// holds it back while the key quest button is active, so the two do not show together from
	/// that path.
	/// </summary>
	private static readonly Vector3 mailButtonPos = Constants.SideButtonPosition.MailButtonPos;
	private static readonly Vector3 reportButtonPos = Constants.SideButtonPosition.ReportButtonPos;
	private static readonly Vector3 baseCaptureButtonPos = Constants.SideButtonPosition.BaseCaptureButtonPos;
	private static readonly Vector3 keyQuestButtonPos = Constants.SideButtonPosition.KeyQuestButtonPos;
	#endregion メール・報告書・拠点奪取ボタンの位置
	
	#region field
	/// <summary>
	/// Assigned in Start. The mail click handlers and the territory fetch dereference it, so they
	/// rely on Start having run.
	/// </summary>
	private UserModel user = null;
	private GameObject mailButton = null;
	private GameObject reportButton = null;
	private GameObject baseCaptureButton = null;
	private GameObject keyQuestButton = null;
    private GameObject newsButton = null;
	
	/// <summary>
	/// Holds entries only for the mail, report and key quest buttons, each added once when its
	/// button is created. The base capture and news buttons are never added, so ShowButton,
	/// HideButton and FixButtonsLocation leave them alone.
	/// </summary>
	private List<ButtonDetails> displayedAlertsList = new List<ButtonDetails>();
	
	private KeyQuestPanel keyQuestPanel = null;
	private KeyQuestFinishedPanel keyQuestFinishedPanel = null;
	
	/// <summary>
	/// Each flag is true while its guide dialog is open and is reset by either of the dialog's
	/// buttons. OnApplicationPause reads the dungeon and war map flags. The strife flag also blocks
	/// a second overlapping strife request.
	/// </summary>
	private bool _isDungeonGuideVisible = false;
	private bool _isWarMapGuideVisible = false;
	private bool _isStrifeMapGuideVisible = false;

	/// <summary>
	/// True from Initialize until the first city dialog pass. That pass uses it to pick
	/// UpdateDialogWhenStartOnly exactly once, and later passes use UpdateDialogExceptForStart.
	/// </summary>
	private bool _isStart = false;

	/// <summary>
	/// Holds the last notification. It serves as the baseline for the enemy-count comparison and is
	/// replayed when a reserved panel quest dialog finishes.
	/// </summary>
	private NewInfoNotification newInfoCache = null;

	/// <summary>
	/// Searches the scene by object name on every access and returns null if no such object exists.
	/// The callers in this class dereference the result directly, so a footer clone must be present
	/// wherever the news icon is updated.
	/// </summary>
	private Footer Footer
	{
		get
		{
			GameObject footer = GameObject.Find("Footer(Clone)");
			if (footer == null) return null;
			return footer.GetComponent<Footer>();
		}
	}
	#endregion field

	/// <summary>
	/// Subscribes first and then applies the current NewInfo right away, so the buttons reflect
	/// existing state without waiting for the next update event.
	/// </summary>
	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		var userModel = model.User;
		userModel.NewInfoUpdated.Subscribe(this.SetNewInfoNotification);
		SetNewInfoNotification(userModel.NewInfo);
	}
	
	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		var userModel = model.User;
		userModel.NewInfoUpdated.Clear();
	}

	void Start()
	{
		CustomDebug.Log("NewInfoController: Start", "yellow");

		user = GameModel.Current.User;

		// In a city scene outside the tutorial, Initialize is deferred until the login bonus
		// coroutine ends, which keeps guide dialogs from opening under the login bonus panel.
		if (GameModel.Current.IsCurrentSceneCity() && !GameModel.Current.User.IsTutorial)
		{
			StartCoroutine(CheckLoginBonusEnumerator());
		}
		else
		{
			Initialize();
		}
	}
	
	private void Initialize()
	{
		CustomDebug.Log("Initialize", "yellow");

		if (this.baseCaptureView != null)
		{
			this.baseCaptureView.Initialize(null);
		}

		// Set before SetGame so that the first notification handled after initialization takes the
		// start-only dialog path.
		_isStart = true;

		if (adviceController != null)
		{
			adviceController.Initialize(GameModel.Current);
		}

		SetGame(GameModel.Current);
		
		string prevSceneName = GameModel.Current.SceneChanger.UnstackedPrevSceneName;
		CustomDebug.Log("prevSceneName: " + prevSceneName, "yellow");
		// Only returns from these listed scenes clear the news icon flag (in the city only) and
		// ask the model to check for new info again.
		if (prevSceneName == "WorldSelection" || prevSceneName == "WorldSwitching" || prevSceneName == "ForceLogin"
			|| prevSceneName == "Mail" || prevSceneName == "Report")
		{
			// ①内政、②ワールド、③さらの内政、④別ワールドの内政、⑤メール、⑥報告書 から内政に戻ってきた場合、最新情報発表アイコンを消す
			{
                if (GameModel.Current.IsCurrentSceneCity())
                {
                    PlayerPrefsUtil.SetBool("KeyNewNewsIcon", false);
                    this.Footer.UpdateNewNewsIcon();
                }
			}

			GameModel.Current.CheckNewInfo();
		}
	}
	
	/// <summary>
	/// Acts only on resume. When the dungeon guide is not on screen and a dungeon model exists, it
	/// clears the user's new-info dialog delay. When the war map guide is not on screen and a war
	/// model exists, it clears the war map notification.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			return;
		}

		if (!_isDungeonGuideVisible)
		{
			if (GameModel.Current.Dungeon != null)
			{
				GameModel.Current.User.ClearNewInfoNotificationDialogDelay();
			}
		}

		if (!_isWarMapGuideVisible)
		{
			if (GameModel.Current.War != null)
			{
				GameModel.Current.LoginInfo.ClearWarMapNotification();
			}
		}
	}

	/// <summary>
	/// A null notification is ignored and leaves the cache unchanged. Button counts are refreshed
	/// before any of the early returns below, so they update even when every popup is skipped.
	/// </summary>
	private void SetNewInfoNotification(NewInfoNotification newInfo)
	{
		CustomDebug.Log("SetNewInfoNotification", "yellow");

		if (newInfo == null)
		{
			CustomDebug.Log("newInfo is null", "yellow");
			return;
		}

		// Synchronizes only when a previous notification exists and any of the three enemy counts
		// changed. The very first notification never triggers a sync because the cache is still
		// null.
		if (newInfoCache != null)
		{
			if (newInfoCache.EnemyLeader != newInfo.EnemyLeader
				|| newInfoCache.EnemyExecutive != newInfo.EnemyExecutive
				|| newInfoCache.EnemyMe != newInfo.EnemyMe)
			{
				GameModel.Current.Synchronize();
			}
		}
		newInfoCache = newInfo;

		var game = GameModel.Current;
		var term = TermDefinition.Instance;

		SetNewMail(newInfo.Mail, newInfo.Presents, newInfo.HasPrivateChatInviteMail);
		SetNewReport(newInfo.Report);

		UpdateBaseCaputreButton(newInfo.BaseCapture);

		if (this.battleQueueView != null)
		{
			this.battleQueueView.SetNewAlert(newInfo.EnemyLeader, newInfo.EnemyExecutive, newInfo.EnemyMe);
		}
		
		//キークエストアイコン
		if (game.User.KeyQuest != null && game.User.KeyQuest.QuestId > 0)
		{
			ShowKeyQuestButton();
		}

        // 最新情報発表アイコン
        CheckNews(newInfo.NewsExpressDt);

		// 制限アイテムセット、ティップスのポップアップの表示をチェックして表示する。

		// これらが動いているなら表示しない
		if (game.IsChatOpen
            || game.LoginInfo.IsHistoryMode
		    || game.LimitedItemController.IsLimitedItemPanelOpened()
            || game.Tips.IsOpen
            || ( game.User.IsTutorial && !( game.World.IsPreOpenLimitedMode ?? false) )
            )
		{
			// Reached when chat, history mode, the limited item panel or tips are open, or during
			// the tutorial unless the world is in pre-open limited mode. A null
			// IsPreOpenLimitedMode counts as false.
			CustomDebug.Log("Canceled", "yellow");
			return;
		}

        // 制限アイテムを購入できて、各モデルとコントローラーが待機中なら表示する
        if (game.IsCurrentSceneCity() && newInfo.CanBuyLimitedItemSet != null)
        {
            // A null flag skips this block. When the set is buyable and the dialog model is idle,
            // the pass ends here even if the panel was already open, so the tips, advice and guide
            // dialogs wait for a later notification.
            if (newInfo.CanBuyLimitedItemSet.Value && GameModel.Current.Dialog.IsIdle)
            {
                if (!game.LimitedItemController.IsLimitedItemPanelOpened())
                {                    
                    game.LimitedItemController.Open();
                }

                return;
            }
        }

        // ティップスを表示できて、各モデルとコントローラーが待機中なら表示する
        if (game.IsCurrentSceneCity() && newInfo.CanShowTips != null)
        {
            if (newInfo.CanShowTips.Value && GameModel.Current.Dialog.IsIdle)
            {
                // Only the first TipsMaster entry is shown. A failed request or an empty list
                // shows nothing.
                var task = game.Api.GetTipsItemAsync()
                .OnComplete(t =>
                {
                    if (t.Error == null &&
                        t.Result.TipsMaster != null && t.Result.TipsMaster.Any())
                    {
                        game.Tips.OpenTipsView(t.Result.TipsMaster[0], term.TipsNotice);
                    }
                });

                // The pass returns without waiting for the request, so nothing after this point
                // runs for this notification.
                game.StartTask(task);
                return;
            }
        }

		if (this.recommendedAllianceController != null)
		{
			this.recommendedAllianceController.Show();
		}


		// Defers the rest of the pass. The callback re-runs SetNewInfoNotification with whatever
		// newInfoCache holds at that moment, which may be a newer notification, and that re-run
		// also refreshes the buttons again.
		if (game.User.IsPanelQuestClearDialogReserved)
		{
			game.User.UpdatePanelQuestFinishedDialog(() => this.SetNewInfoNotification(this.newInfoCache));
			return;
		}

		if (this.adviceController != null) 
		{
			// ティップスが表示中なら表示しない
			adviceController.DialogUpdate();
		}

		// Both KeyQuest and its inner KeyQuest must be non-null, because UpdateKeyQuestPanel reads
		// KeyQuest.IsComplete without checking.
		if (GameModel.Current.IsCurrentSceneCity() &&
			GameModel.Current.User.KeyQuest != null &&
			GameModel.Current.User.KeyQuest.KeyQuest != null)
		{
			UpdateKeyQuestPanel();
		}

		// The territory fetch runs asynchronously and does not hold up the dialog pass below. The
		// indicator ends whether or not the request failed, and notices appear only on success.
		if (GameModel.Current.IsCurrentSceneCityOrWorldMap() && newInfo.HasRemovedTerritoryByAlliancePost)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			
			user.GetOperatedTerritoryInfo()
				.OnComplete(t =>
				            	{
				            		GameModel.Current.IndicatorController.EndIndicator();
				            		if(t.Error == null)
				            		{
				            			ShowThreadNotification(t.Result.OperatedTerritoryInfo);
										// 領地情報がクライアント側に更新される前に領地情報を取得されてしまっていた可能性を考慮して、
										// あえて領地情報を取得し直す（※領地情報はとりあえず同期のタイミングでしか更新されてないはず。）
										GameModel.Current.Synchronize(1.0f);
				            		}
				            	});
		}

		// ダイアログ表示遅延カウントを持っているなら表示しない
		if (GameModel.Current.User.CheckNewInfoNotificationDialogDelayCount)
            return;

		// Guide dialogs are shown only in the city. Afterwards the user's dialog delay is filled,
		// so later notifications skip this block while the delay count is held. OnApplicationPause
		// is one place that clears it.
		if (GameModel.Current.IsCurrentSceneCity())
		{
			if (_isStart)
			{
				UpdateDialogWhenStartOnly();
			}
			else
			{
				UpdateDialogExceptForStart();
			}

			GameModel.Current.User.FillNewInfoNotificationDialogDelay();
		}
	}

	/// <summary>
	/// Clears _isStart first, so this runs once. It then requests the war deck, war map, strife and
	/// dungeon dialogs in that order. Any of them whose condition is false shows nothing.
	/// </summary>
	private void UpdateDialogWhenStartOnly()
	{
		_isStart = false;
		
		UpdateOpenWarDeckDialog();
		UpdateOpenWarMapDialog();
		UpdateOpenStrifeMapDialog();

		UpdateDungeonGuideDialog();
	}

	private void UpdateDialogExceptForStart()
	{
		UpdateDungeonGuideDialog();
	}
	
	/// <summary>
	/// Builds a chain that runs legion removing village, then removing, then removed, then canceled
	/// territory notices. A notice with an empty list passes straight to the next one. Otherwise
	/// the next one appears only after Close, and choosing the mail button ends the chain.
	/// </summary>
	private void ShowThreadNotification(OperatedTerritoryInfo territoryInfo)
	{
		//除籍済み領地通知
		Action ShowTerritoryCanceledThreadNotification = () =>
			{
				var title = TermDefinition.Instance.AlliancePostNotificationCanceledTerritory;
				NotificationDialog(title, territoryInfo.CanceledTerritory, null);
			};
		//除籍された領地通知後に既に除籍済み領地通知
		Action ShowTerritoryRemovedThreadNotification = () =>
			{
				var title = TermDefinition.Instance.AlliancePostNotificationRemovedTerritory;
				NotificationDialog(title, territoryInfo.RemovedTerritory, ShowTerritoryCanceledThreadNotification);
			};
		//除籍予定領地通知後に除籍された領地通知
		Action ShowTerritoryRemovingThreadNotification = () =>
			{
				var title = TermDefinition.Instance.AlliancePostNotificationRemovingTerritory;
				NotificationDialog(title, territoryInfo.RemovingTerritory, ShowTerritoryRemovedThreadNotification);
			};
		//退団防止村通知後に除籍予定領地通知
		Action ShowTerritoryLegionRemovingVillageThreadNotification = () =>
			{
				var title = TermDefinition.Instance.LegionPostNotificationRemovingVillage;
				NotificationDialog(title, territoryInfo.LegionRemovingVillage, ShowTerritoryRemovingThreadNotification);
			};

		ShowTerritoryLegionRemovingVillageThreadNotification();
	}
	
	/// <summary>
	/// The territory list must not be null because Count is read directly. When the container
	/// prefab is unset, the method returns without calling nextNotification, so the rest of the
	/// chain is dropped.
	/// </summary>
	private void NotificationDialog(string titleText, List<Territory> territorys, Action nextNotification)
	{
		if(territorys.Count > 0)
		{
			if(scrollListTextContainerPrefab == null)
			{
				// リストがなければ、ダイアログ表示はキャンセル
				return;
			}
			
			UIListItemContainer textList = Utility.InstantiateGetComponent<EZGUI.UIListItemContainer>(gameObject, scrollListTextContainerPrefab);
			
			// Each name is placed on its own line with a leading newline, so territories A and B
			// give "\nA\nB".
			string descriptionText = "";
			foreach(var t in territorys)
			{
				descriptionText += "\n" + t.Name;
			}
			
			textList.Text = descriptionText;
			textList.TextObj.Color = Constants.RedFontColor;

			GameModel.Current.ShowDialog(
				titleText,
				new List<IUIListObject>() {textList},
				new CommonDialogWindow.ButtonStruct(
					string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.MailScene),			// ボタンのテキスト「տ近きᧁ」
					delegate(string t)
					{
						// クリック時の処理
						user.ClearMailInfo();	// 未読のメールを削除したことにする
						// Mail info is cleared before the scene changes, the same as in
						// OnMailButton. This button does not run nextNotification.
						GameModel.Current.CloseDialog();
						//内政ならWebView閉じる
						GameModel.Current.WebViewController.Close();
						GameModel.Current.SceneChanger.Change("Mail");
					},
					null	// エフェクト
				),
				new CommonDialogWindow.ButtonStruct(
					TermDefinition.Instance.Close,			// ボタンのテキスト「ⵖϬᚈ」
					delegate(string t)
					{
						// クリック時の処理
						GameModel.Current.CloseDialog();
						
						if(nextNotification != null)
						{
							nextNotification();
						}
					},
					null	// エフェクト
				),
				CommonDialogWindow.DialogSize.MiddleWide
			);
		}
		else
		{
			if(nextNotification != null)
			{
				nextNotification();
			}
		}
	}

	/// <summary>
	/// Does not check for duplicates. Callers insert only when they first create a button, which
	/// keeps one entry per button.
	/// </summary>
	private void DisplayAlertsListInsert(ButtonDetails buttonDetails)
	{
		displayedAlertsList.Add(buttonDetails);
	}

	/// <summary>
	/// Finds the entry by GameObject. A button that was never registered is ignored and its active
	/// state is left as it is. ShowButton below mirrors this.
	/// </summary>
	private void HideButton(GameObject button)
	{
		if(button == null) return;
		
		ButtonDetails currentButton = displayedAlertsList.Where(obtn => obtn.Button.Equals(button)).FirstOrDefault();
		
		if(currentButton != null)
		{
			currentButton.Visible = false;
			
			FixButtonsLocation();
			Utility.SetActiveRecursively(currentButton.Button, false);
		}
	}
	
	private void ShowButton(GameObject button)
	{
		if(button == null) return;
		
		ButtonDetails currentButton = displayedAlertsList.Where(obtn => obtn.Button.Equals(button)).FirstOrDefault();
		
		if(currentButton != null)
		{
			currentButton.Visible = true;
			
			FixButtonsLocation();
			Utility.SetActiveRecursively(currentButton.Button, true);
		}
	}
	
	/// <summary>
	/// Walks the entries in SortOrder. An inactive button passes its own preferred location down.
	/// The next active button keeps its preferred x and z but takes the y of that carried location,
	/// or its own y if none was carried. With mail (order 1) inactive and report (order 2) active,
	/// the report button moves up to mail's y. heightGain is not read afterwards.
	/// </summary>
	private void FixButtonsLocation()
	{
		int heightGain = 2;
		// The layout is skipped entirely when no entry is marked Visible.
		if(displayedAlertsList.Count(btn => btn.Visible) > 0)
		{
			Vector3 locationGain = Vector3.zero;
			foreach(ButtonDetails currentButton in displayedAlertsList.OrderBy(t => t.SortOrder).ToList ())
			{
				if(locationGain == Vector3.zero)
				{
					locationGain = currentButton.PreferredLocation;
				}
				
				if(Utility.IsActive(currentButton.Button))
				{
					currentButton.Button.transform.localPosition = new Vector3(
						currentButton.PreferredLocation.x,
						locationGain.y,
						currentButton.PreferredLocation.z
					);
					heightGain -= currentButton.Height;
					
					locationGain = Vector3.zero;
				}
				else
				{
					locationGain = currentButton.PreferredLocation;
				}
			}
		}
	}
	
	/// <summary>
	/// IsKeyQuestDialogShowed is set before the panel opens, so later notifications do not force it
	/// open again. The panel is not reopened if the finished panel is already active.
	/// </summary>
	private void UpdateKeyQuestPanel()
	{
		//キークエストは、達成してて、かつチュートリアル以外で、かつ未読なら強制的に開く
		if(GameModel.Current.User.KeyQuest.IsComplete &&
		   !GameModel.Current.User.IsTutorial && 
		   !GameModel.Current.User.IsKeyQuestDialogShowed)
		{
			if(keyQuestFinishedPanel == null || !Utility.IsActive(keyQuestFinishedPanel.gameObject)){
				GameModel.Current.User.IsKeyQuestDialogShowed = true;
				
				ShowKeyQuestFinishedPanel();
			}
		}
	}

	/// <summary>
	/// Uses Unity's overloaded boolean test, so a destroyed panel counts as missing and is reloaded
	/// from Resources. The panel is created once and is then reopened and refreshed on every call.
	/// </summary>
	private void ShowKeyQuestPanel()
	{
		if(!keyQuestPanel)
		{
			UnityEngine.Object questPanel = Resources.Load("Tutorial/Prefabs/KeyQuestPanel");
			
			keyQuestPanel = Utility.InstantiateGetComponent<KeyQuestPanel>(gameObject, questPanel as GameObject);
			
			// 自信の位置情報で調整しないと位置が少しずれる。
			keyQuestPanel.transform.localPosition = new Vector3(0, 0, -32);
		}
		
		keyQuestPanel.Open();
		keyQuestPanel.UpdateKeyQuestPanel();
	}
	
	/// <summary>
	/// The in-progress quest panel is closed first, so the two panels are not open together. The
	/// finished panel is created even when KeyQuest is null, but it is opened only when KeyQuest is
	/// non-null.
	/// </summary>
	private void ShowKeyQuestFinishedPanel()
	{
		// クエストパネルを閉じる
		if(keyQuestPanel != null)
		{
			keyQuestPanel.Close();
		}
		
		if(!keyQuestFinishedPanel)
		{
			UnityEngine.Object keyQuestPanel = Resources.Load("Tutorial/Prefabs/KeyQuestFinishedPanel");
			
			keyQuestFinishedPanel = Utility.InstantiateGetComponent<KeyQuestFinishedPanel>(gameObject, keyQuestPanel as GameObject);
			
			// 自信の位置情報で調整しないと位置が少しずれる。
			keyQuestFinishedPanel.transform.localPosition = new Vector3(0, 0, -32);
		}
		
		if(GameModel.Current.User.KeyQuest != null)
		{
			keyQuestFinishedPanel.Open();
			keyQuestFinishedPanel.UpdateKeyQuestFinishedPanel();
		}
	}

// Dungeon Guide
	private void UpdateDungeonGuideDialog()
	{
		// Every guide dialog returns early when questButtonPrefab is unset. A flag set here is
		// cleared by either button.
		if (questButtonPrefab == null)
			return;

		if (GameModel.Current.User.NewInfo.CanExploreDungeon)
		{
			_isDungeonGuideVisible = true;
			GameModel.Current.ShowDialog(
				TermDefinition.Instance.GuideAcceptDungeon,
				new CommonDialogWindow.ButtonStruct(
					text: string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title_Dungeon),	// ボタンのテキスト「տ近きᧁ」
					onClick: delegate(string f)
					{
						// クリック時の処理
						GameModel.Current.SceneChanger.Change("Dungeon");
						// The scene change is requested before the dialog closes. Either button
						// clears the visibility flag.
						GameModel.Current.CloseDialog();

						_isDungeonGuideVisible = false;
					}
				),
				new CommonDialogWindow.ButtonStruct(
					text: TermDefinition.Instance.Close,				// ボタンのテキスト「ⵖϬᚈ」
					onClick: delegate(string f)
					{
						GameModel.Current.CloseDialog();
						_isDungeonGuideVisible = false;
					}
				)
			);
		}
	}

	private void UpdateOpenWarDeckDialog()
	{
		if (questButtonPrefab == null)
			return;

		// Unlike the other guides, this dialog sets no visibility flag, so it is shown whenever
		// CanOpenWarDeckNotification is true on the start pass.
		if (GameModel.Current.LoginInfo.CanOpenWarDeckNotification())
		{
			GameModel.Current.ShowDialog(
				TermDefinition.Instance.GuideAcceptAfterWarMatching,
				new CommonDialogWindow.ButtonStruct(
					text: string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title_War),	// ボタンのテキスト「տ近きᧁ」
					onClick: delegate(string f)
					{
						// クリック時の処理
						GameModel.Current.SceneChanger.Change("WarInformation");
						GameModel.Current.CloseDialog();
					}
				),
				new CommonDialogWindow.ButtonStruct(
					text: TermDefinition.Instance.Close,				// ボタンのテキスト「ⵖϬᚈ」
					onClick: delegate(string f)
					{
						GameModel.Current.CloseDialog();
					}
				)
			);
		}
	}

	private void UpdateOpenWarMapDialog()
	{
		if (questButtonPrefab == null)
			return;

		if (GameModel.Current.LoginInfo.CanOpenWarMapNotification())
		{
			// This flag keeps OnApplicationPause from clearing the war map notification while the
			// dialog is still showing.
			_isWarMapGuideVisible = true;
			GameModel.Current.ShowDialog(
				TermDefinition.Instance.GuideAcceptAfterWarStart,
				new CommonDialogWindow.ButtonStruct(
					text: string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title_War),	// ボタンのテキスト「տ近きᧁ」
					onClick: delegate(string f)
					{
						// クリック時の処理
						GameModel.Current.SceneChanger.Change("WarInformation");
						GameModel.Current.CloseDialog();

						_isWarMapGuideVisible = false;
					}
				),
				new CommonDialogWindow.ButtonStruct(
					text: TermDefinition.Instance.Close,				// ボタンのテキスト「ⵖϬᚈ」
					onClick: delegate(string f)
					{
						GameModel.Current.CloseDialog();
						_isWarMapGuideVisible = false;
					}
				)
			);
		}
	}

	private void UpdateOpenStrifeMapDialog()
	{
		if (questButtonPrefab == null)
			return;

		if (_isStrifeMapGuideVisible)
			return;

		// Set before the asynchronous request. It is cleared when there is no match info, when the
		// match is not InBattle, or by either dialog button. A failed request never invokes the
		// callback and leaves it set.
		_isStrifeMapGuideVisible = true;

		GetCurrentStrifeMatchInfo(result =>
		{
			var strifeMatchInfo = result.StrifeMatchInfo;
			if (strifeMatchInfo == null)
			{
				_isStrifeMapGuideVisible = false;
				return;
			}

			if (strifeMatchInfo.WarState != (int)WarState.InBattle)
			{
				_isStrifeMapGuideVisible = false;
				return;
			}
			
			GameModel.Current.ShowDialog(
				TermDefinition.Instance.GuideAcceptAfterStrifeStart,
				new CommonDialogWindow.ButtonStruct(
					text: string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title_Strife),	// ボタンのテキスト「տ近きᧁ」
					onClick: delegate(string f)
					{
						// クリック時の処理
						GameModel.Current.SceneChanger.Change("StrifeInformation");
						GameModel.Current.CloseDialog();

						_isStrifeMapGuideVisible = false;
					}
				),
				new CommonDialogWindow.ButtonStruct(
					text: TermDefinition.Instance.Close,				// ボタンのテキスト「ⵖϬᚈ」
					onClick: delegate(string f)
					{
						GameModel.Current.CloseDialog();
						_isStrifeMapGuideVisible = false;
					}
				)
			);
		});
	}

	/// <summary>
	/// onSuccess runs only when the request completes without error. Errors are dropped without any
	/// callback.
	/// </summary>
	private void GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> onSuccess)
	{
		var game = GameModel.Current;
		var task = game.Strife.GetCurrentStrifeMatchInfo()
		.OnComplete(t =>
		{
			if (t.Error == null)
			{
				onSuccess(t.Result);
			}
		});
	}

	private bool IsLimitedItemSetOpen()
	{
		return GameModel.Current.LimitedItemController.IsLimitedItemPanelOpened();
	}


    private void CheckNews(string newsExpressDt)
    {
        CustomDebug.Log("CheckNews", "yellow");

        // 最新情報発表アイコン
        if (string.IsNullOrEmpty(newsExpressDt))
        {
            CustomDebug.Log("newsExpressDt is null.", "yellow");
            return;
        }

        // 内政じゃなければ表示しない
        if (this.newsButtonPrefab == null)
        {
            CustomDebug.Log("内政画面ではないので表示しない。", "yellow");
            return;
        }

        // The express time is saved before the comparison and before the tutorial or button
        // checks, so it is stored even when no icon is shown.
        PlayerPrefs.SetString("KeyNewsExpressDt", newsExpressDt);

        DateTime dtChecked = DateTime.MinValue;
        DateTime dtExpress = DateTime.MinValue;

        // A missing or unparsable checked time stays DateTime.MinValue, so any parsable express
        // time counts as newer. An unparsable express time also stays MinValue and never passes
        // the comparison. Equal times do not show the icon.
        DateTime.TryParse(PlayerPrefs.GetString("KeyCheckedNewsDt", string.Empty), out dtChecked);
        DateTime.TryParse(newsExpressDt, out dtExpress);

		if (dtExpress.CompareTo(dtChecked) <= 0)
        {
            return;
        }

        // チュートリアル中なら表示しない
        if (GameModel.Current.User.IsTutorial)
        {
            CustomDebug.Log("チュートリアル中なので表示しない。", "yellow");
            return;
        }

        // キークエストボタンを表示中なら表示しない
        if (this.keyQuestButton && this.keyQuestButton.activeSelf)
        {
            CustomDebug.Log("クエストボタンを表示中なので表示しない。", "yellow");
            return;
        }

        // Created once at the key quest slot. It is never added to displayedAlertsList, so
        // FixButtonsLocation does not move it.
        if (!this.newsButton)
        {
            // 最新メールボタン
			newsButton = GameObject.Instantiate(this.newsButtonPrefab) as GameObject;
			newsButton.transform.parent = this.transform;
			newsButton.transform.localPosition = keyQuestButtonPos;
			
			UIButton newsButton_Object = this.newsButton.GetComponent<UIButton>();
			newsButton_Object.SetInputDelegate(this.OnNewsButton);
        }

        PlayerPrefsUtil.SetBool("KeyNewNewsIcon", true);
        this.Footer.UpdateNewNewsIcon();
        Utility.SetActiveRecursively(newsButton.gameObject, true);
    }

	/// <summary>
	/// 未読メールを表示する
	/// </summary>
	/// <param name='mailNum'>
	/// 未読のメール数
	/// </param>
	/// <param name='presentNum'>
	/// プレゼント付き未読のメール数。0の場合プレゼントアイコンを表示しない
	/// </param>
	/// <param name='isInvitePrivateChat'>
	/// プライベートチャット招待メールがある場合は真
	/// </param>
	private void SetNewMail(int mailNum, int presentNum, bool? isInvitePrivateChat)
	{
		if(this.mailButtonPrefab == null)
		{
			return;
		}
		
		// Created and registered once with height 55 and sort order 1. ShowButton runs on every
		// call, so the button stays visible even when the mail count is zero.
		if(!mailButton)
		{
			// 最新メールボタン
			mailButton = GameObject.Instantiate(this.mailButtonPrefab) as GameObject;
			mailButton.transform.parent = this.transform;
			mailButton.transform.localPosition = mailButtonPos;
			
			UIButton newMailButton = mailButton.GetComponent<UIButton>();
			newMailButton.SetInputDelegate(this.OnMailButton);

			this.DisplayAlertsListInsert(new ButtonDetails(mailButton, mailButtonPos, 55, 1));
		}
		
		this.ShowButton(this.mailButton);
		
		SpriteText mailCount = mailButton.GetComponentInChildren<SpriteText>();
		mailCount.Text = mailNum.ToString();
		
		// A present count of zero or below hides the present icon. A null invite flag is treated
		// the same as false.
		mailButton.transform.FindChild("PresentIcon").GetComponent<SimpleSprite>().Hide(presentNum <= 0);
		mailButton.transform.FindChild("PrivateChatInviteIcon").GetComponent<SimpleSprite>().Hide(isInvitePrivateChat == null || !(bool)isInvitePrivateChat);
	}
	
	/// <summary>
	/// 未読の報告書を表示する
	/// </summary>
	/// <param name='num'>
	/// 未読の報告書数
	/// </param>
	private void SetNewReport(int num)
	{
		if(this.reportButtonPrefab == null)
		{
			return;
		}
		
		// Registered with height 57 and sort order 2, and shown on every call just like the mail
		// button.
		if(!reportButton)
		{
			// 最新報告書ボタン
			reportButton = GameObject.Instantiate(reportButtonPrefab) as GameObject;
			reportButton.transform.parent = this.transform;
			reportButton.transform.localPosition = reportButtonPos;
			
			UIButton newReportButton = reportButton.GetComponent<UIButton>();
			newReportButton.SetInputDelegate(this.OnReportButton);

			this.DisplayAlertsListInsert(new ButtonDetails(reportButton, reportButtonPos, 57, 2));
		}
		
		this.ShowButton(this.reportButton);
		
		SpriteText reportCount = reportButton.GetComponentInChildren<SpriteText>();
		reportCount.Text = num.ToString();
	}
	
	/// <summary>
	/// 上り拠点奪取の情報を表示
	/// </summary>
	/// <param name='baseCaptureInfoCount'>
	/// 上り拠点奪取の数
	/// </param>
	private void UpdateBaseCaputreButton(int baseCaptureInfoCount)
	{
		// Only the count text is updated here. This button is never registered, shown or hidden by
		// this class, and it keeps whatever active state the prefab had.
		if(this.baseCaptureButton == null && this.baseCaptureButtonPrefab != null)
		{
			// 上り拠点調査ボタン
			this.baseCaptureButton = GameObject.Instantiate(this.baseCaptureButtonPrefab) as GameObject;
			this.baseCaptureButton.transform.parent = this.transform;
			this.baseCaptureButton.transform.localPosition = baseCaptureButtonPos;
			
			UIButton objBaseCaptureButton = this.baseCaptureButton.GetComponent<UIButton>();
			objBaseCaptureButton.SetInputDelegate(this.OnBaseCaptureButton);
		}
		
		// If the prefab is null, baseCaptureButton stays null and there is nothing to update.
		if(this.baseCaptureButton == null) return;
		SpriteText baseCaptureCount = this.baseCaptureButton.GetComponentInChildren<SpriteText>();
		baseCaptureCount.Text = baseCaptureInfoCount.ToString();
		
	}

	private void ShowKeyQuestButton()
	{
		if(this.questButtonPrefab == null)
		{
			return;
		}
		
		if(!keyQuestButton)
		{
			// キークエスト
			keyQuestButton = GameObject.Instantiate(questButtonPrefab) as GameObject;
			keyQuestButton.transform.parent = this.transform;
			keyQuestButton.transform.localPosition = keyQuestButtonPos;
			
			UIButton keyQuestBtn_Object = keyQuestButton.GetComponent<UIButton>();
			keyQuestBtn_Object.SetInputDelegate(this.OnKeyQuestButton);
			
			// Registered with height 57 and sort order 4, so it is placed after the mail and
			// report buttons.
			this.DisplayAlertsListInsert(new ButtonDetails(keyQuestButton, keyQuestButtonPos, 57, 4));
		}

		// Shown only when the inner KeyQuest exists and the world is not in pre-open limited mode,
		// where a null mode counts as false. Otherwise it is hidden and the layout is adjusted.
		if (GameModel.Current.User.KeyQuest != null && GameModel.Current.User.KeyQuest.KeyQuest != null && !(GameModel.Current.World.IsPreOpenLimitedMode ?? false))
		{
			ShowButton(keyQuestButton);
		}
		else
		{
			HideButton(keyQuestButton);
		}

	}
	
	/// <summary>
	/// Every button handler here reacts only to TAP events and ignores other pointer events.
	/// </summary>
	private void OnMailButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			user.ClearMailInfo();	// 未読のメールを削除したことにする
			//WebViewが表示中なら閉じる
			GameModel.Current.WebViewController.Close();
			GameModel.Current.SceneChanger.Change("Mail");
		}
	}
	
	private void OnReportButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			//WebViewが表示中なら閉じる
			GameModel.Current.WebViewController.Close();
			GameModel.Current.SceneChanger.Change("Report");
		}
	}
	
	private void OnBaseCaptureButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// On success the target list opens first and then the capture notification is shown.
			// Errors are ignored.
			GameModel.Current.BaseCaptureModel.GetBaseCaptureList(true)
			.OnComplete(t =>
			            	{
			            		if(t.Error == null)
			            		{
									baseCaptureView.OpenTargetList(t.Result.InfoList);
									baseCaptureView.ShowThreadNotification(t.Result.BaseCaptureNotification);
			            		}
			            	});
		}
	}

	private void OnKeyQuestButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Reads KeyQuest without a null check. The inner KeyQuest and IsComplete choose which
			// panel opens, and a null inner quest does nothing.
			if(GameModel.Current.User.KeyQuest.KeyQuest != null && !GameModel.Current.User.KeyQuest.IsComplete)
			{
				ShowKeyQuestPanel();
			}
			else if(GameModel.Current.User.KeyQuest.KeyQuest != null && GameModel.Current.User.KeyQuest.IsComplete)
			{
				ShowKeyQuestFinishedPanel();
			}
		}
	}

    private void OnNewsButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Saves the current UTC time plus nine hours in the "yyyy-MM-dd HH:mm:ss" format.
            // CheckNews later parses this value, and only express times after it bring the icon
            // back. The tick value appended to the notice URL makes each opened URL different.
            PlayerPrefs.SetString("KeyCheckedNewsDt", DateTime.UtcNow.AddHours(9).ToString("yyyy-MM-dd HH:mm:ss"));
            GameModel.Current.OpenWithWebViewClosePanel(GameModel.Current.Config.NoticeURL + "?time_stamp=" + DateTime.Now.Ticks, null);
            PlayerPrefsUtil.SetBool("KeyNewNewsIcon", false);
            this.Footer.UpdateNewNewsIcon();

            if (this.newsButton)
            {
                this.newsButton.gameObject.SetActive(false);
            }
        }
    }

	// ログインボーナスチェック
	private IEnumerator CheckLoginBonusEnumerator()
	{
		CustomDebug.Log("CheckLoginBonusEnumerator: Start", "yellow");

		// The indicator is shown while the request is in flight and is ended inside the callback,
		// whether or not the request failed.
		var model = GameModel.Current;

		model.IndicatorController.BeginIndicator();
		bool isDone = false;

		model.LoginBonus.RequestGetLoginBonusList()
		.OnComplete(res =>
		            {
		            	CustomDebug.Log("RequestGetLoginBonusList: OnComplete", "yellow");
						// 通信インジケーターを閉じる
						model.IndicatorController.EndIndicator();

		            	if(!res.HasError)
		            	{
		            		// ログインボーナスリストを取得
		            		List<LoginBonus> loginBonusList = res.Result.LoginBonusList;
		            		
		            		if(loginBonusList != null && loginBonusList.Count > 0)
		            		{
		            			// ログインボーナスパネルを開く
		            			model.LoginBonusController.Open(loginBonusList, res.Result.UpdateDt);
		            		}
		            	}

						// Set on success and on error alike, so the wait loop below ends either
						// way. Initialize runs only after this flag is set and the login bonus
						// panel has closed.
						isDone = true;
					});

		// ログインボーナス通信が終了するまで待つ
		while (!isDone)
		{
			yield return null;
		}
		
		// ログインボーナスパネルが開いて入れば
		while(model.LoginBonusController.IsLoginBonusPanelOpened())
		{
			// パネルが閉じられるまで待つ
			yield return null;
		}

		Initialize();

		CustomDebug.Log("CheckLoginBonusEnumerator: End", "yellow");
	}
}
