using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using EZGUI;
using Solleren.IteratorTasks;
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Map;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.RPC;
using Event = Solleren.TSS.Models.Event;
using Point = Solleren.TSS.Models.Point;
using Solleren.TSS.Views;

/// <summary>
/// マップ詳細メニューのクラスです
/// </summary>
public class WarMapTileOutlineView : EventDrivenBehavior {

	/// <summary>
	/// 村の種類の値 (SimpleVillage.VillageType): Main は本拠地
	/// </summary>
	static class VillageType {
		/// <summary>
		/// Compared with SimpleVillage.VillageType in IsOwnAllianceCastle to tell a main village
		/// from other villages.
		/// </summary>
		public const int Main = (int)Solleren.TSS.Map.VillageType.CODE_VILLAGE_ATTRIBUTE_CASTLE;
	}

	/// <summary>
	/// 戦争マップ詳細Window
	/// </summary>
	[SerializeField]
	protected CommonPanelBackground background;

	/// <summary>
	/// Element icon sprite; Display picks its UVs from Constants.ElementIconUVs using the tile's
	/// element index, or hides it.
	/// </summary>
	[SerializeField]
	protected SimpleSprite element;

	[SerializeField]
	protected SpriteText territoryName;

	[SerializeField]
	protected SpriteText allianceLabel;

	[SerializeField]
	protected SpriteText allianceName;

	[SerializeField]
	protected SpriteText ownerLabel;

	[SerializeField]
	protected SpriteText ownerName;

	[SerializeField]
	private SpriteText pointLabel;

	[SerializeField]
	private SpriteText pointText;

	/// <summary>
	/// Container for the point label and value; Display activates it on every call.
	/// </summary>
	[SerializeField]
	private GameObject pointGroup;

	/// <summary>
	/// Countdown text; it is active only while the shown tile has a protection end date and that
	/// date has not passed.
	/// </summary>
	[SerializeField]
	private SpriteText protectEndTime;

	// 戦争マップ詳細Setting

	[SerializeField]
	private UIButton bookmarkButton;

	[SerializeField]
	private UIButton bookmarkDeleteButton;

	[SerializeField]
	private UIButton dispatchInformationButton;

	[SerializeField]
	private UIButton detailDescriptionButton;

	[SerializeField]
	private UIButton allianceTileReportButton;

	[SerializeField]
	private UIButton dispatchButton;

	/// <summary>
	/// ブックマーク登録時のダイアログ
	/// </summary>
	[SerializeField]
	private GameObject bookmarkNameInputDialogPrefab;

	/// <summary>
	/// Created lazily by getInputDialog on the first bookmark registration and reused after that.
	/// </summary>
	private InputDialog bookmarkNameInputDialog;

	/// <summary>
	/// the View-model
	/// </summary>
	private MapTileDetailViewModel viewModel;

	/// <summary>
	/// マップデータ
	/// </summary>
	private Solleren.TSS.Models.WarMapModel mapModel;

	/// <summary>
	/// 保護終了日時
	/// </summary>
	private string protectEndTimeStrings = string.Empty;

	/// <summary>
	/// ビューを初期化し、コントローラを登録する
	/// </summary>
	/// <param name="tileOutlineController">このビューを操作するコントローラ</param>
	/// <param name="mapController">マップ情報を操作する</param>
	/// <param name="sortieController">出撃Windowを操作する</param>
    public void Initialize(WarTileOutlineController tileOutlineController, WarMapController mapController, WarSortieController sortieController) 
	{

		// The controllers are stored first because Display, the button handlers and the mapModel
		// cast at the end all depend on them.
		this.MapController = mapController;

		this.SortieController = sortieController;

		this.TileOutlineController = tileOutlineController;

		this.background.CloseButton.SetInputDelegate(OnCloseButton);

		var termDef = TermDefinition.Instance;
		// In strife mode the alliance row is labelled with the team term instead of the alliance
		// term; the label is fixed here and does not change if the mode changes later.
		var label = GameModel.Current.War.IsStrife ? termDef.Team : termDef.Alliance;

		// The leading bracketed hex code is a color tag read by the SpriteText; name texts set
		// later use other tags.
		this.allianceLabel.Text = "[#24162A]" + label;
		this.ownerLabel.Text = "[#24162A]" + termDef.Owner;

		this.pointLabel.Text = "[#24162A]" + termDef.WarTilePointTitle;

		// The panel must sit on the same GameObject; Display, Close and the dismiss-lock helpers
		// use it without a null check.
		this.Panel = GetComponent<UIBistateInteractivePanel>();

		// The "as" cast leaves mapModel null when the controller's model is not a WarMapModel, and
		// most tile lookups below go through mapModel.
		this.mapModel = this.MapController.MapModel as WarMapModel;
	}

	/// <summary>
	/// このビューがコントロールする <see cref="WarMapController"/> を指定・取得する。
	/// </summary>
	/// <value>
	/// このビューがコントロールする<see cref="WarMapController" />.
	/// </value>
	public WarMapController MapController { get; private set; }

	/// <summary>
	/// この詳細ビューを操作する <see cref="WarSortieController"/> を指定・取得する。
	/// </summary>
	/// <value>
	/// 出撃Windowを操作する<see cref="WarSortieController" />.
	/// </value>
	public WarSortieController SortieController { get; set; }
	
	/// <summary>
	/// このビューのViewModel を指定・取得する。
	/// </summary>
	/// <value>
	/// for this view.
	/// </value>
	public MapTileDetailViewModel ViewModel
	{
		// Set by Display; every button handler reads the tile position and tile data from the last
		// model shown.
		get { return viewModel; }
		set { viewModel = value; }
	}

	 /// <summary>
	/// このビューをコントロールする <see cref="WarTileOutlineController"/> を指定・取得する。
	/// </summary>
	/// <value>
	/// このビューをコントロールする <see cref="WarTileOutlineController" />.
	/// </value>
	///
	public WarTileOutlineController TileOutlineController { get; private set; }

	/// <summary>
	/// このビューの UIBistatePanel情報
	/// </summary>
	public UIBistateInteractivePanel Panel { get; set; }

	/// <summary>
	/// このビューを邪魔にならないところに表示する
	/// </summary>
	/// <param name="viewportPoint">表示する場所</param>
	/// <param name="model">マップ情報</param>
	public void Display(Vector3 viewportPoint, MapTileDetailViewModel model)
	{
		// The panel is brought in before any content is set, so it becomes visible with the
		// previous tile's content until the steps below finish in the same call.
		Panel.BringIn();

		viewModel = model;

		// No-entry tiles get an empty title; other tiles join the first two rank strings with a
		// space.
		if (viewModel.MapTile.IsNoEntry())
		{
			this.background.Title = string.Empty;
		}
		else
		{
			var rankNameList = this.MapController.MapModel.GetTileRankString(viewModel.MapTile);
			this.background.Title = rankNameList[0] + " " + rankNameList[1];
		}

		var elm = MapTileViewModel.GetTileElement(viewModel.MapTile);
		// An element index of -1 means the tile has none; a no-entry tile also hides the icon
		// whatever its element.
		if (elm == -1 || viewModel.MapTile.IsNoEntry())
		{
			this.element.Hide(true);	
		}
		else
		{
			this.element.Hide(false);	
			this.element.SetUVs(Constants.ElementIconUVs[elm]);
		}

		#region 保護タイル残り時間表示処理

		// Stopping by name only stops coroutines that were started by name, which is why the start
		// below also uses the string form; this keeps a previous tile's countdown from writing
		// over the new tile.
		this.StopCoroutine("UpdateProtectEndTime");

		if (viewModel.MapTile.Detail != null && viewModel.MapTile.Detail.ProtectEndDate != null)
		{
			Utility.SetActiveRecursively(this.protectEndTime.gameObject, true);

			// The end date is kept as the raw string and parsed again on every tick of the
			// coroutine.
			this.protectEndTimeStrings = viewModel.MapTile.Detail.ProtectEndDate;
			this.StartCoroutine("UpdateProtectEndTime");
		}
		else
		{
			Utility.SetActiveRecursively(this.protectEndTime.gameObject, false);
			// Clearing the fields also matters for the next tile, because the coroutine reads
			// protectEndTimeStrings.
			this.protectEndTime.Text = string.Empty;

			this.protectEndTimeStrings = string.Empty;
		}
		#endregion

		// For example, a tap at viewport x 0.7 is on the right half, so the panel moves to local x
		// -130 and keeps its y and z.
		this.transform.localPosition = KeepAwayWindow(this.transform, viewportPoint);

		UpdateStatus(model);

		Utility.SetActiveRecursively(pointGroup.gameObject, true);

		// Closes any description view left open from an earlier tile, because the detail
		// description button is only valid for the current tile.
		TileOutlineController.CloseMapTileDescriptionView();
	}

	/// <summary>
	/// このビューを閉じる
	/// </summary>
	public void Close()
	{
		// Hiding the panel also closes the description view so it is not left open without its
		// parent panel.
		Panel.Hide();

		TileOutlineController.CloseMapTileDescriptionView();
	}

	/*
	 * OnClickedメソッド
	 */
	#region MapTileDetailButton

	/// <summary>
	/// InputDialogを取得する。
	/// </summary>
	/// <returns>InputDialog</returns>
	private InputDialog getInputDialog()
	{
		// The dialog is created once from the prefab as a sibling of this view, pushed forward on
		// z, and deactivated until Display is called on it.
		if (bookmarkNameInputDialog == null)
		{
			// InputDialogClone生成
			var setting = 
				(GameObject)Instantiate(bookmarkNameInputDialogPrefab);
			setting.transform.parent = this.transform.parent;
			setting.transform.localPosition = new Vector3(0f, 0f, -20f);

			this.bookmarkNameInputDialog = setting.GetComponent<InputDialog>();

			Utility.SetActiveRecursively(setting, false);
		}

		return this.bookmarkNameInputDialog;
	}

	/// <summary>
	/// タイルの保持ポイントをセットする
	/// </summary>
	/// <param name="tilePos">タイルの座標</param>
	private void SetPointParams(Point tilePos)
	{
		// No-entry tiles show no point value, and the map model is not asked about them.
		if (this.viewModel.MapTile.IsNoEntry())
		{
			this.pointText.Text = string.Empty;
			return;
		}

		// The point value comes from the war map model for the given position, not from the view
		// model.
		this.pointText.Text = 
			"[#FFFFFF]" + mapModel.GetTilePoint(tilePos);
	}

	private void UpdateStatus (MapTileDetailViewModel model) 
	{
		// The position comes from the stored view model, while the tile data comes from the model
		// argument; Display passes the same object as both.
		var tilePos = this.viewModel.TilePos;

		// A no-entry tile shows only its territory name in a different color tag, and its alliance
		// and owner fields are cleared.
		if (model.MapTile.IsNoEntry())
		{
			var territoryText = "[#FF3C3C]"
				+ mapModel.GetTerritoryName(tilePos);
			this.territoryName.Text = territoryText;
			this.allianceName.Text = string.Empty;
			this.ownerName.Text = string.Empty;
		}
		else
		{
			var territoryText = "[#24162A]"
				+ mapModel.GetTerritoryName(tilePos);
			this.territoryName.Text = territoryText;
			this.allianceName.Text = "[#FFFFFF]" 
				+ mapModel.GetTileAllianceName(tilePos);
			this.ownerName.Text = "[#FFFFFF]" 
				+ mapModel.GetTileOwnerName(tilePos);
		}

		//*************************************************************
		// 詳細ボタンの表示非表示を切り替える

		this.HideButtons();

		// 自陣
		if (mapModel.IsSelfAllianceTile(tilePos))
		{
			// タイル詳細(自陣)
			this.SetSelfTileOutlineButton(model);
		}
		// それ以外
		else
		{
			//タイル詳細(他陣)
			this.SetEnemyTileOutlineButton(model);
		}

		// タイル詳細ポイント表示
		this.SetPointParams(tilePos);
		//**************************************************************
	}

	/// <summary>
	/// Own-side tiles show bookmark or bookmark delete, dispatch information, tile report and
	/// dispatch.
	/// </summary>
	private void SetSelfTileOutlineButton(MapTileDetailViewModel model)
	{
		this.ShowBookmarkButton();
		this.ShowDispatchInformationButton();
		this.ShowAllianceTileReportButton();
		this.ShowDispatchButton();
	}

	/// <summary>
	/// Other tiles show bookmark or bookmark delete, tile report and dispatch, plus detail
	/// description only when the description master has entries for this tile type.
	/// </summary>
	private void SetEnemyTileOutlineButton(MapTileDetailViewModel model)
	{
		this.ShowBookmarkButton();
		this.ShowAllianceTileReportButton();
		this.ShowDispatchButton();
		// 表示可能説明ファイルがある場合
		var tileDescMaster = 
			GameModel.Current.Master.GetWarTileDescriptionMaster((int)model.MapTile.TileType);
		if (tileDescMaster.Count > 0)
		{
			this.ShowDetailDescriptionButton();
		}
	}

	private void ShowBookmarkButton()
	{
		// Only one of the two bookmark buttons is shown: register when no alliance bookmark exists
		// at the tile, delete when one does. The check goes through
		// GameModel.Current.War.MapModel, not the mapModel field.
		if (!GameModel.Current.War.MapModel.HasAllianceBookmark(viewModel.TilePos))
		{
			bookmarkButton.Text = TermDefinition.Instance.Bookmark.Trim();
			bookmarkButton.SetInputDelegate(OnBookmarkButton);
			bookmarkButton.Hide(false);

			// The button stays visible on a no-entry tile but cannot be pressed.
			bookmarkButton.controlIsEnabled = ! viewModel.MapTile.IsNoEntry();
		}
		else
		{
			bookmarkDeleteButton.Text = TermDefinition.Instance.BookmarkRelease.Trim();
			bookmarkDeleteButton.SetInputDelegate(OnBookmarkDeleteButton);
			bookmarkDeleteButton.Hide(false);

			bookmarkDeleteButton.controlIsEnabled = ! viewModel.MapTile.IsNoEntry();
		}
	}

	private void ShowDispatchInformationButton()
	{
		dispatchInformationButton.Text = TermDefinition.Instance.WarDispatchManagement.Trim();
		dispatchInformationButton.SetInputDelegate(OnDispatchInformationButton);
		dispatchInformationButton.Hide(false);
	}

	private void ShowDetailDescriptionButton()
	{
		detailDescriptionButton.Text = TermDefinition.Instance.WarDetailDescription.Trim();
		detailDescriptionButton.SetInputDelegate(OnDetailDescriptionButton);
		detailDescriptionButton.Hide(false);
	}

	private void ShowAllianceTileReportButton() 
	{
		// The button text depends on the mode; the handler and its request flags are the same for
		// both.
		if (GameModel.Current.War.IsStrife)
		{
			this.allianceTileReportButton.Text = 
				TermDefinition.Instance.StrifeTileReport.Trim();
		}
		else
		{
			this.allianceTileReportButton.Text = 
				TermDefinition.Instance.TileReport.Trim();
		}
		this.allianceTileReportButton.SetInputDelegate(OnAllianceTileReportButton);
		this.allianceTileReportButton.Hide(false);
	}

	private void ShowDispatchButton()
	{
		this.dispatchButton.Text = TermDefinition.Instance.Dispatch.Trim();
		this.dispatchButton.SetInputDelegate(OnDispatchButton);
		this.dispatchButton.Hide(false);
	}

	/// <summary>
	/// Returns true only when the tile has detail data, its relation is Myself or Alliance, and its
	/// village type equals VillageType.Main. A tile without Detail returns false before
	/// RelationType is read.
	/// </summary>
	public bool IsOwnAllianceCastle(MapTileData mapTileData)
	{
		if (mapTileData.Detail == null)
		{
			return false;
		}
		if (Solleren.TSS.RPC.AllianceRelation.Myself == mapTileData.Detail.RelationType.Value || 
		    Solleren.TSS.RPC.AllianceRelation.Alliance == mapTileData.Detail.RelationType.Value)
		{
			if (mapTileData.Detail.SimpleVillage.VillageType == VillageType.Main)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// ボタンを非表示にする
	/// </summary>
	private void HideButtons()
	{
		// Every button is disabled for no-entry tiles before it is hidden, so any button a Show
		// method brings back keeps that state unless the Show method sets it again.
		bookmarkButton.controlIsEnabled = !viewModel.MapTile.IsNoEntry();
		bookmarkButton.Hide(true);

		bookmarkDeleteButton.controlIsEnabled = !viewModel.MapTile.IsNoEntry();
		bookmarkDeleteButton.Hide(true);

		dispatchInformationButton.controlIsEnabled = !viewModel.MapTile.IsNoEntry();
		dispatchInformationButton.Hide(true);

		detailDescriptionButton.controlIsEnabled = !viewModel.MapTile.IsNoEntry();
		detailDescriptionButton.Hide(true);

		allianceTileReportButton.controlIsEnabled = !viewModel.MapTile.IsNoEntry();
		allianceTileReportButton.Hide(true);

		dispatchButton.controlIsEnabled = !viewModel.MapTile.IsNoEntry();
		dispatchButton.Hide(true);
	}

	#endregion

	/// <summary>
	/// ブックマークボタンが押された
	/// </summary>
	/// <param name="ptr">ポインター情報</param>
	private void OnBookmarkButton(ref POINTER_INFO ptr)
	{
		// Handlers act only on TAP, so other pointer events such as press or drag do nothing.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// The panel closes before the limit check, so it is gone whether the limit dialog or
			// the name dialog appears.
			this.Close();

			var maxnum = GameModel.Current.War.IsStrife ?
				GameModel.Current.Master.SmallMasters.Data.StrifeSettingMaster.AllianceBookmarkCountMax :
				GameModel.Current.Master.SmallMasters.Data.WarSettingMaster.AllianceBookmarkCountMax;
			// The limit is reached when the count is at or above the maximum. For example, with a
			// maximum of 10, ten existing bookmarks show the limit message and nine open the name
			// dialog.
			var isLimit = maxnum <= this.mapModel.AllianceBookmarks.Count;
			if (isLimit)
			{
				var msg = GameModel.Current.War.IsStrife ?
					TermDefinition.Instance.BookmarkMaxMessage :
					TermDefinition.Instance.AllianceBookmarkMaxMessage;

				GameModel.Current.ShowOkDialog(msg);
				return;
			}

			// The suggested name is the BookmarkDefaultName term formatted with the tile's X and
			// Y, and the entered name goes to OnBookmarkNameInput.
			this.getInputDialog().Display(
				TermDefinition.Instance.InputBookmarkDialogText,
				TermDefinition.Instance.Header_BookmarkRegister,
				string.Format(TermDefinition.Instance.BookmarkDefaultName,
					this.ViewModel.TilePos.X,
					this.ViewModel.TilePos.Y),
				TermDefinition.Instance.Confirm, 
				TermDefinition.Instance.Cancel, 
				this.OnBookmarkNameInput
			);
		}
	}

	/// <summary>
	/// ブックマーク削除ボタンが押された
	/// </summary>
	/// <param name="ptr">ポインター情報</param>
	private void OnBookmarkDeleteButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.Close();

			// Searches all bookmarks for one at the same map coordinates; if none is found,
			// nothing is deleted and no message is shown.
			var bookmark = this.MapController.MapModel.GetAllBookmark()
				.Find (x => x.MapX == ViewModel.TilePos.X && x.MapY == ViewModel.TilePos.Y);
			if (bookmark != null)
			{
				MapController.DeleteBookmark(bookmark);
			}
		}
	}

	/// <summary>
	/// 出撃ボタンが押された
	/// </summary>
	private void OnDispatchButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.Close();

			// The action chosen depends on the war or strife state at the time of the tap.
			var action = this.GetDispatchAction();
			action();
		}
	}

	private Action GetDispatchAction()
	{
		var isStrife = GameModel.Current.War.IsStrife;
		var isUnderWar = isStrife ? 
			GameModel.Current.Strife.IsUnderStrife () : 
			GameModel.Current.War.IsUnderWar ();

		// During an active war or strife the dispatch window opens. If it has begun but is no
		// longer active, the finished dialog shows. Otherwise it has not begun, and the
		// preparation dialog shows.
		if (isUnderWar)
		{
			return this.ShowDispatchWindow;
		}
		if (isStrife ? GameModel.Current.Strife.HasBegun : GameModel.Current.War.HasBegun)
		{
			// The lambdas capture isStrife so the dialog picks the message for the mode read when
			// the action was built.
			return () => this.ShowWarHasFinishedDialog (isStrife);
		}
		return () => this.ShowDeckInPreparationDialog (isStrife);
	}

	private void ShowWarHasFinishedDialog(bool isStrife)
	{
		var messages = !isStrife ? 
			TermDefinition.Instance.WarFinish : 
			TermDefinition.Instance.StrifeFinishedMessage;
		
		GameModel.Current.ShowDialog (
			messages,
			new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Close, f => GameModel.Current.CloseDialog()),
			null, 
			CommonDialogWindow.DialogSize.Small);
	}

	private void ShowDeckInPreparationDialog(bool isStrife)
	{
		var messages = !isStrife ? 
			TermDefinition.Instance.NotOpenWarDeckWhenWarPreparationEnd : 
			TermDefinition.Instance.NotOpenStrifeDeckWhenWarPreparationEnd;
		
		GameModel.Current.ShowDialog (
			messages,
			new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Close, f => GameModel.Current.CloseDialog()),
			null, 
			CommonDialogWindow.DialogSize.Middle);
	}

	/// <summary>
	/// 出撃Windowを開く
	/// </summary>
	private void ShowDispatchWindow()
	{
		Point tilePos = this.ViewModel.TilePos;

		// The current village is set to the one nearest the tile before the sortie window opens,
		// so the window starts from that village.
		MapController.MapModel.Village.SetCurrentVillageToNearest(tilePos.X, tilePos.Y);

		this.SortieController.Show(tilePos.X, tilePos.Y, this.ViewModel.MapTile);
	}

	/// <summary>
	/// 交戦履歴ボタンが押された
	/// </summary>
	private void OnAllianceTileReportButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// The outline panel stays open here, unlike the dispatch information handler, which
			// closes the panel and the web view controller first.
			GameModel.Current.WebView
				.OpenWebViewWithCloseButton("/alliance/report.php", 
					GetTileParam(),
					null);
		}
	}

	/// <summary>
	/// Builds the query for the web pages: x and y of the stored tile position, and exactly one of
	/// war_flg and strife_flg set to "1" according to the mode.
	/// </summary>
	private Dictionary<string, string> GetTileParam()
	{
		var param = new Dictionary<string, string>();
		param.Add("x", viewModel.TilePos.X.ToString());
		param.Add("y", viewModel.TilePos.Y.ToString());

		if(GameModel.Current.War.IsStrife == true)
		{
			param.Add("war_flg", "0");
			param.Add("strife_flg", "1");
		}
		else
		{
			param.Add("war_flg", "1");
			param.Add("strife_flg", "0");
		}
		return param;
	}

	/// <summary>
	/// 出撃情報の確認
	/// </summary>
	private void OnDispatchInformationButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.Close();
			// Any open web view is closed before the unit status page opens.
			GameModel.Current.WebViewController.Close();
			GameModel.Current.WebView
				.OpenWebViewWithCloseButton(
					"/manage/unit_status.php",
					GetTileParam(),
					null);
		}
	}

	/// <summary>
	/// 詳細説明を表示させる
	/// </summary>
	/// <param name="ptr">ポインター情報</param>
	private void OnDetailDescriptionButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Dismissal is locked so a tap inside the description view does not close this panel;
			// the callback passed to the description view unlocks it again.
			this.LockDismiss();
			// Passes the panel's local x so the description view can place itself relative to this
			// panel.
			TileOutlineController.DisplayMapTileDescriptionView(
				this.transform.localPosition.x, 
				() => 
				{
					this.UnLockDismiss();
				});
		}
	}

	/// <summary>
	/// 陥落ボタンが押された
	/// </summary>
	/// <param name="ptr">ポインター情報</param>
	/// <remarks>
	/// このメソッドは <see cref="WarMapTileOutlineView.UpdateStatus" /> によって戦争状況等
	/// による確認が既に行われているので、API 呼び出しの確認は行わない。
	/// </remarks>
	private void OnTerritoryToVillageButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			TerritoryQueue territoryQueue = this.MapController.MapModel.TerritoryQueue;
			// The count returned by the map model selects the tactics master entries. For example,
			// a count of 3 reads the cost from id 1003 (index 2) and the required time from id
			// 1004 (index 3).
			int buildVillageNum = this.mapModel.GetBuildVillageNum(territoryQueue);
			// Every branch below unlocks dismissal in its dialog callbacks, so the panel can be
			// dismissed again once the dialog is answered.
			this.LockDismiss();
			
			WarTacticsMaster info = this.GetWarVillageConstructionInfo(buildVillageNum - 1);
			int cost = info.Cost;
			int tacticsPonit = this.mapModel.TacticsPoint;
			// The remainder is computed before the check but is used only in the confirmation
			// message.
			int remain = tacticsPonit - cost;
			// When there are too few tactics points, the dialog only offers Close and no request
			// is sent.
			if (tacticsPonit < cost)
			{
				// 失敗
				var msg = 
					string.Format(TermDefinition.Instance.WarTerritoryToVillageError, 
					              cost, tacticsPonit);

				//メッセージ設定
				GameModel.Current.ShowDialog(
					msg,
					new CommonDialogWindow.ButtonStruct(
					TermDefinition.Instance.Close, 
					(string s) => 
					{
						GameModel.Current.CloseDialog();
						this.UnLockDismiss();
					}));
			}
			else
			{
				// 成功
				Solleren.TSS.RPC.WarTacticsMaster nextInfo = this.GetWarVillageConstructionInfo(buildVillageNum);
				// A missing next entry or a null TimeRequired gives 0 seconds, which TimeSpan
				// formats as 00:00:00; 5400 seconds would show as 01:30:00.
				int timeSecond = (nextInfo != null ? nextInfo.TimeRequired ?? 0 : 0);
				string time = TimeSpan.FromSeconds(timeSecond).ToString();
				
				var msg = string.Format(TermDefinition.Instance.WarTerritoryToVillageConfirmation, 
				                        cost, tacticsPonit, remain, time);

				// メッセージ設定
				GameModel.Current.ShowDialog(
					msg,
					new CommonDialogWindow.ButtonStruct(
					TermDefinition.Instance.Accept, 
					(string s) => {
						// On completion the panel refreshes with the same view model, then the
						// dialog closes and dismissal unlocks; the shown callback does not check
						// the task for an error.
						this.MapController.MapModel.TerritoryToVillage(viewModel.MapTile.Detail.SimpleVillage.VillageId).OnComplete(t => {
							this.UpdateStatus(viewModel);
							GameModel.Current.CloseDialog();
							this.UnLockDismiss();
						});
					}),
					new CommonDialogWindow.ButtonStruct(
					TermDefinition.Instance.Decline, 
					(string s) => 
					{
						GameModel.Current.CloseDialog();
						this.UnLockDismiss();
					}));
			}
		}
	}

	/// <summary>
	/// 占領取り消しボタンが押された
	/// </summary>
	/// <param name="ptr">ポインター情報</param>
	/// <remarks>
	/// このメソッドは <see cref="WarMapTileOutlineView.UpdateStatus" /> によって戦争状況等
	/// による確認が既に行われているので、API 呼び出しの確認は行わない。
	/// </remarks>
	private void OnCancelTerritoryToVillageButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Point tilePos = this.ViewModel.TilePos;
			TerritoryQueue territoryQueue = this.MapController.MapModel.TerritoryQueue;
			QueueTerritory queueTerritory = this.mapModel.GetTileQueueTerritoryToVillage(territoryQueue, tilePos);
			// Returning before LockDismiss means nothing needs to be unlocked when no queue entry
			// exists for the tile.
			if (queueTerritory == null)
			{
				// 必要な情報が無いので処理しない
				return;
			}
			
			this.LockDismiss();
			// DateTime.Parse throws on a string it cannot read. Only the Hours, Minutes and
			// Seconds components go into the message, so whole days in the span do not appear.
			TimeSpan timeSpan = DateTime.Parse(queueTerritory.ReserveDate) - GameModel.Current.Now;
			var message = 
				string.Format(TermDefinition.Instance.WarTerritoryToVillageMessage, 
				                         this.ViewModel.TilePos.X, 
				                         this.ViewModel.TilePos.Y, 
				                         timeSpan.Hours,
				                         timeSpan.Minutes, 
				                         timeSpan.Seconds);
			
			// Only a commander gets the cancel confirmation with Accept and Decline; other players
			// only see the reservation message with a Close button.
			if (this.mapModel.IsCommander())
			{
				message = message + "\n\n" + 
							  "[#FF3C3C]" + 
							  TermDefinition.Instance.WarTerritoryToVillageCancelConfirmation;
				GameModel.Current.ShowDialog(
					message,
					new CommonDialogWindow.ButtonStruct(
						TermDefinition.Instance.Accept, 
						(string s) => {
							// キャンセルapiの呼び出し
							this.MapController.MapModel.CancelQueue(viewModel.MapTile.Detail.SimpleVillage.VillageId).OnComplete(t => {
								this.UpdateStatus(viewModel);
								GameModel.Current.CloseDialog();
								this.UnLockDismiss();
							});
						}),
					new CommonDialogWindow.ButtonStruct(
						TermDefinition.Instance.Decline, 
						(string s) => 
						{
							GameModel.Current.CloseDialog();
							this.UnLockDismiss();
						}));
			}
			else
			{
				GameModel.Current.ShowDialog(
					message,
					new CommonDialogWindow.ButtonStruct(
					TermDefinition.Instance.Close, 
					(string s) => 
					{
						GameModel.Current.CloseDialog();
						this.UnLockDismiss();
					})
				);
			}
		}
	}

	/// <summary>
	/// 陥落ボタンが押された
	/// </summary>
	/// <param name="ptr">ポインター情報</param>
	/// <remarks>
	/// このメソッドは <see cref="WarMapTileOutlineView.UpdateStatus" /> によって戦争状況等
	/// による確認が既に行われているので、API 呼び出しの確認は行わない。
	/// </remarks>
	private void OnVillageToTerritoryButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.LockDismiss();
			// A null TimeRequired counts as zero seconds. This entry is read through
			// GameModel.Current.Master, while the construction entries come through
			// GameModel.Current.War.
			int timeSecond = this.GetWarVillageDestructionInfo().TimeRequired ?? 0;
			string time = TimeSpan.FromSeconds(timeSecond).ToString();
			var msg = 
				string.Format(TermDefinition.Instance.WarVillageToTerritoryConfirmation, time);

			GameModel.Current.ShowDialog(
				msg,
				new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Accept, 
				(string s) => {
					// 要所->領地化api呼び出し
					this.MapController.MapModel.VillageToTerritory(viewModel.MapTile.Detail.SimpleVillage.VillageId).OnComplete(t => {
						this.UpdateStatus(viewModel);
						GameModel.Current.CloseDialog();
						this.UnLockDismiss();
					});
				}),
				new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Decline, 
				(string s) => 
				{
					GameModel.Current.CloseDialog();
					this.UnLockDismiss();
				}));
		}
	}

	/// <summary>
	/// 再侵攻ボタンが押された
	/// </summary>
	/// <param name="ptr">ポインター情報</param>
	/// <remarks>
	/// このメソッドは <see cref="WarMapTileOutlineView.UpdateStatus" /> によって戦争状況等
	/// による確認が既に行われているので、API 呼び出しの確認は行わない。
	/// </remarks>
	private void OnCancelVillageToTerritoryButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Point tilePos = this.ViewModel.TilePos;
			TerritoryQueue territoryQueue = this.MapController.MapModel.TerritoryQueue;
			// Unlike the territory-to-village lookup, this one also passes the tile data to find
			// the queue entry.
			QueueTerritory queueTerritory = this.mapModel.GetTileQueueVillageToTerritory(territoryQueue, tilePos, this.ViewModel.MapTile);

			if (queueTerritory == null)
			{
				// 必要な情報が無いので処理しない
				return;
			}
			
			this.LockDismiss();

			// Same remaining-time handling as the territory-to-village cancel: days are not passed
			// to the message.
			TimeSpan timeSpan = DateTime.Parse(queueTerritory.ReserveDate) - GameModel.Current.Now;
			var message =
				string.Format(TermDefinition.Instance.WarVillageToTerritoryMessage,
				                         this.ViewModel.TilePos.X, 
				                         this.ViewModel.TilePos.Y, 
				                         timeSpan.Hours, 
				                         timeSpan.Minutes, 
				                         timeSpan.Seconds);
			if (this.mapModel.IsCommander())
			{
				message = message + "\n\n" + 
							    "[#FF3C3C]" + 
							    TermDefinition.Instance.WarVillageToTerritoryCancelConfirmation;
				GameModel.Current.ShowDialog(
					message,
					new CommonDialogWindow.ButtonStruct(
						TermDefinition.Instance.Accept, 
						(string s) => 
						{
							// キャンセルapiの呼び出し	
							this.MapController.MapModel.CancelQueue(viewModel.MapTile.Detail.SimpleVillage.VillageId).OnComplete(t => {
								this.UpdateStatus(viewModel);
								GameModel.Current.CloseDialog();
								this.UnLockDismiss();
							});
						}),
					new CommonDialogWindow.ButtonStruct(
						TermDefinition.Instance.Decline, 
						(string s) => 
						{
							GameModel.Current.CloseDialog();
							this.UnLockDismiss();
						}));
			}
			else
			{
				GameModel.Current.ShowDialog(
					message,
					new CommonDialogWindow.ButtonStruct(
					TermDefinition.Instance.Close, 
					(string s) => 
					{
						GameModel.Current.CloseDialog();
						this.UnLockDismiss();
					})
				);
			}
		}
	}

	/// <summary>
	/// 制圧率を表示させる
	/// </summary>
	/// <param name="ptr">ポインター情報</param>
	private void OnControlRatioButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// The controller is found by GameObject name in the scene; the panel is displayed with
			// the current view model before this panel closes.
			GameObject controlRatioPanel = GameObject.Find("ControlRatioPanelController");
			WarMapControlRatioPanelController controller = 
				controlRatioPanel.GetComponent<WarMapControlRatioPanelController>();
			controller.Display(viewModel);
			this.Close();
		}
	}

	#region CommonEvent

	/// <summary>
	/// このマップタイル詳細の Close ボタンが押された
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
    public void OnCloseButton(ref POINTER_INFO ptr) 
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			this.Close();					
		}
	}
	/// <summary>
	/// ユーザーがブックマーク名を入力した
	/// </summary>
	/// <param name="name">ブックマーク名</param>
	private void OnBookmarkNameInput(string name)
	{
		this.mapModel
			.SetAllianceBookmark(this.ViewModel.TilePos, name)
			.OnComplete(t =>
			{
				// A success dialog appears only when the request finished without error; in the
				// shown code an error produces no message here.
				if (!t.HasError)
				{
					GameModel.Current.ShowOkDialog(TermDefinition.Instance.SetBookmarkSuccess);
				}
			});
	}
	#endregion

	/// <summary>
	/// UIBistateInteractivePanel設定
	/// </summary>
	private void LockDismiss() {
		// Turns off both dismissal routes so the panel stays open while a modal dialog or the
		// description view is in use.
		Panel.dismissOnOutsideClick = false;
		Panel.dismissOnPeerClick = false;
	}
	
	/// <summary>
	/// UIBistateInteractivePanel設定
	/// </summary>
	private void UnLockDismiss() {
		// Restores dismissal; each locking path calls this from its dialog or description
		// callback.
		Panel.dismissOnOutsideClick = true;
		Panel.dismissOnPeerClick = true;
	}

	/// <summary>
	/// マスタから要所化情報を取得する。
	/// </summary>
	/// <returns>要所化に必要な情報</returns>
	private Solleren.TSS.RPC.WarTacticsMaster GetWarVillageConstructionInfo(int index)
	{
		// The index is added to 1001 to form the master id, so index 0 reads id 1001.
		return GameModel.Current.War.GetWarTacticsMaster((1001+index));
	}

	/// <summary>
	/// マスタから再侵攻情報を取得する。
	/// </summary>
	/// <returns>再侵攻に必要な情報</returns>
	private Solleren.TSS.RPC.WarTacticsMaster GetWarVillageDestructionInfo()
	{
		return GameModel.Current.Master.GetWarTacticsMaster(1000);
	}
	
	/// <summary>
	/// このビューを邪魔にならないところに表示する処理
	/// </summary>
	/// <param name="transform">親のTransform</param>
	/// <param name="viewportPoint">描画する位置座標</param>
    public Vector3 KeepAwayWindow(Transform transform, Vector3 viewportPoint) 
	{
		// Viewport x runs from 0 to 1, so the check decides which half of the screen was tapped; a
		// tap at exactly 0.5 places the panel at +130.
		var x = viewportPoint.x > 0.5 ? -130 : 130;
        return new Vector3(x, transform.localPosition.y, transform.localPosition.z);
    }

	/// <summary>
	/// 保護終了までの時間を表示する
	/// </summary>
    private IEnumerator UpdateProtectEndTime() 
	{
		// Runs once per second until the end date passes; Display stops it by name before each new
		// tile.
		while (true)
		{
			TimeSpan ts = GetRemainingTimeSpan(protectEndTimeStrings);
			// Negative ticks mean the end time has passed: the text is cleared, the label is
			// deactivated and the coroutine ends.
			if (ts.Ticks < 0)
			{
				this.protectEndTime.Text = string.Empty;
				Utility.SetActiveRecursively(this.protectEndTime.gameObject, false);
				yield break;
			}
			// The display type is read again on every tick, so a change to the stored setting
			// shows within a second.
			var type = LoadTimeDisplayTypePlayerSetting();
			protectEndTime.Text = GetProtectTimeText(ts, type);
			// Remaining-time text uses size 15, arrival-time text uses 14, and an unknown type
			// gets 0 together with empty text.
			protectEndTime.SetCharacterSize(GetProtectTimeTextSize(type));
			yield return new WaitForSeconds(1);
		}
	}

	/// <summary>
	/// 保護時間用文字列を取得する
	/// </summary>
	/// <returns>The protect time text.</returns>
	/// <param name="ts">Ts.</param>
	/// <param name="type">Type.</param>
	private string GetProtectTimeText(TimeSpan ts, Constants.TimeDisplayType type)
	{
		switch (type) 
		{
		case Constants.TimeDisplayType.RemainingTime:
			// Remaining time is formatted with Constants.GetTimeSpanString, and arrival time with
			// Utility.GetCompletionTimeString from the current time.
			return GetRemainingProtectTime(ts);
		case Constants.TimeDisplayType.ArrivalTime:
			return GetFinishingProtectTime(ts);
		default:
			return string.Empty;
		}
	}
	
	/// <summary>
	/// 保護時間用文字列サイズを取得する
	/// </summary>
	/// <returns>The protect time text size.</returns>
	/// <param name="type">Type.</param>
	private int GetProtectTimeTextSize(Constants.TimeDisplayType type)
	{
		switch (type) 
		{
		case Constants.TimeDisplayType.RemainingTime:
			return 15;
		case Constants.TimeDisplayType.ArrivalTime:
			return 14;
		default:
			return 0;
		}
	}

	/// <summary>
	/// ローカルに保存された時間タイプを読み込む
	/// </summary>
	/// <returns>The time display type player setting.</returns>
	private Constants.TimeDisplayType LoadTimeDisplayTypePlayerSetting()
	{
		// Without a stored value the remaining-time style is the default; a stored integer is cast
		// directly, so an unknown value reaches the default branches and shows empty text.
		if (PlayerPrefs.HasKey("KeyVillageListViewDisplayTimeType"))
		{
			var type = PlayerPrefs.GetInt("KeyVillageListViewDisplayTimeType");
			return (Constants.TimeDisplayType)type;
		}
		return Constants.TimeDisplayType.RemainingTime;
	}
	
	/// <summary>
	/// 保護解除までの残り時間文字列を取得
	/// </summary>
	/// <returns>文字列</returns>
	/// <param name="ts">経過時間</param>
	private string GetRemainingProtectTime(TimeSpan ts)
	{
		return "[#FF3C3C]" + string.Format(TermDefinition.Instance.RemainingProtectTime, Constants.GetTimeSpanString(ts));
	}
	
	/// <summary>
	/// 保護解除までの完了時間文字列を取得
	/// </summary>
	/// <returns>文字列</returns>
	/// <param name="ts">経過時間</param>
	private string GetFinishingProtectTime(TimeSpan ts)
	{
		// The completion time is built from GameModel.Current.Now plus the remaining span, so it
		// stays the same from tick to tick while the remaining span shrinks.
		return "[#FF3C3C]" + string.Format(TermDefinition.Instance.FinishingProtectTime, Utility.GetCompletionTimeString(GameModel.Current.Now, ts));
	}


	/// <summary>
	/// 指定した時間までの差分を取得
	/// </summary>
	/// <returns>The remaining time span.</returns>
	/// <param name="protectEndTime">Protect end time.</param>
	private TimeSpan GetRemainingTimeSpan(string protectEndTime) 
	{
		// Uses the game model's current time instead of the device clock; the result is negative
		// once the end time has passed, and the coroutine uses that to stop.
		return DateTime.Parse(protectEndTime) - GameModel.Current.Now;
	}
}
