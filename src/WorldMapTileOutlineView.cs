/*
 * Shows a small popup outline for a selected world-map tile and turns its buttons into follow-up
 * actions. Display fills the labels, the bookmark button text, the queue status and a protection
 * countdown from a MapTileDetailViewModel, puts the panel on the side opposite the tap, and starts
 * a coroutine that raises tutorial guide events. The buttons close the panel and hand off to the
 * tile detail window, the sortie controller, the report scene or the bookmark dialogs. Initialize
 * must run before Display, because it sets MapController, which Display uses. The isClose flag
 * lets OnDisable tell an explicit Close apart from any other deactivation.
 */
using UnityEngine;
using System;
using System.Collections;

using Solleren.TSS.Constant;
using Solleren.TSS.Extensions;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;
using Solleren.TSS.ViewModels;

public class WorldMapTileOutlineView : EventDrivenBehavior
{
	/// <summary>
	/// The release label is set at the smaller size 11, and the plain bookmark label at 14.
	/// </summary>
	private static readonly int NormalBookmarkButtonCharacterSize = 14;
	private static readonly int ReleaseBookmarkButtonCharacterSize = 11;
	
	[SerializeField]
	protected CommonPanelBackground background; 
	[SerializeField]
	protected EZGUI.SimpleSprite element; 
	[SerializeField]
	protected EZGUI.SpriteText territoryName; 
	[SerializeField]
	protected EZGUI.SpriteText allianceLabel; 
	[SerializeField]
	protected EZGUI.SpriteText allianceName; 
	[SerializeField]
	protected EZGUI.SpriteText ownerLabel; 
	[SerializeField]
	protected EZGUI.SpriteText ownerName; 
	[SerializeField]
	protected EZGUI.UIButton detailButton; 
	[SerializeField]
	protected EZGUI.UIButton bookmarkButton; 
	[SerializeField]
	protected EZGUI.UIButton tileReportButton; 
	[SerializeField]
	private EZGUI.UIButton dispatchButton;
	[SerializeField]
	private GameObject bookmarkNameInputDialogPrefab;
	[SerializeField]
	private GameObject bookmarkTypeSelectDialogPrefab;
	[SerializeField]
	private EZGUI.SpriteText protectEndTime;
	[SerializeField]
	private EZGUI.SpriteText mapTileStatusText;

	/// <summary>
	/// Both dialogs are created from their prefabs on first use and then reused, so each exists at
	/// most once per view.
	/// </summary>
	private InputDialog bookmarkNameInputDialog;
	private BookmarkTypeSelectDialog bookmarkTypeSelectDialog;

	/// <summary>
	/// Listeners get (null, Vector3.zero) to clear the guide, or a tutorial and a world position to
	/// show one.
	/// </summary>
	public event Action<Tutorial, Vector3> TroopDispatchTutorialChanged;
	private static readonly int RemainingProtectTimeTextCharacterSize = 15;
	private static readonly int FinishingProtectTimeTextCharacterSize = 14;
	
	public EZGUI.UIBistateInteractivePanel Panel { get; set; }
	public MapTileDetailViewModel ViewModel { get; set; }
	/// <summary>
	/// Holds the raw protection end date. UpdateProtectEndTime parses it again on every tick.
	/// </summary>
	private string protectEndTimeStrings = string.Empty;
	private bool isClose;
	
	public SortieController SortieController { get; set; }
	public WorldMapController MapController { get; private set; }
	public TileOutlineAndDetailController PanelController { get; private set; }
	
	/// <summary>
	/// Awake looks these controllers up by object name. Initialize overwrites them later, and
	/// MapController stays unset until Initialize runs.
	/// </summary>
	private void Awake()
	{
		this.PanelController = GameObject.Find("TileOutlineAndDetailController").GetComponent<TileOutlineAndDetailController>();
		this.SortieController = GameObject.Find("SortieController").GetComponent<SortieController>();
	}
	
	public void Initialize(TileOutlineAndDetailController tileOutlineController, WorldMapController mapController, SortieController sortieController)
	{
		MapController = mapController;
		SortieController = sortieController;
		PanelController = tileOutlineController;
		
		// The bracketed hex prefix is EZGUI colour markup that tints the label text.
		allianceLabel.Text = "[#24162A]" + TermDefinition.Instance.Alliance;
		background.CloseButton.SetInputDelegate(OnCloseButton);
		Panel = GetComponent<EZGUI.UIBistateInteractivePanel>();
		ownerLabel.Text = "[#24162A]" + TermDefinition.Instance.Owner;
		detailButton.Text = TermDefinition.Instance.MapDetail;
		detailButton.SetInputDelegate(OnDetailButton);
		tileReportButton.Text = TermDefinition.Instance.WorldTileReport;
		tileReportButton.SetInputDelegate(OnTileReportButton);
		dispatchButton.Text = TermDefinition.Instance.Dispatch;
		dispatchButton.SetInputDelegate(OnDispatchButton);
		
		//マップタイルの状態の初期化
		mapTileStatusText.Text = string.Empty;

		// The long press copies the tile text after one second. ViewModel is read when the press
		// happens, so the copied text belongs to the tile shown most recently.
		var listener = gameObject.GetComponent<LongPressEventListenerForEZGUI>();
		if (listener) {
			listener.SetEvent(() => {
				GameModel.Current.ClipBoardController.Text = ViewModel.TextForClipboard;
			}, 1f);
		}
	}
	
	public void Display(Vector3 viewportPoint, MapTileDetailViewModel model) {
		// Buttons are re-enabled first because the legion check further down may have disabled
		// them for a tile shown earlier.
		detailButton.controlIsEnabled = true;
		dispatchButton.controlIsEnabled = true;
		tileReportButton.controlIsEnabled = true;
		
		SimpleVillage village = null;
		ViewModel = model;
		isClose = false;
		
		// Stopping by name ends any countdown left from an earlier tile, so two countdowns never
		// write to the same label.
		StopCoroutine("UpdateProtectEndTime");
		
		bookmarkButton.controlIsEnabled = true;
		// Alliance-bookmark users see the release label only when both bookmarks exist. Everyone
		// else sees it when a personal bookmark exists.
		if (IsAllianceLeader()) {
			if (HasPersonalBookmark() && HasAllianceBookmark()) {
				//個人同盟共に登録済み
				InitializeBookmarkButtonText(true);
			} else {
				//どちらかに登録済み
				InitializeBookmarkButtonText(false);
			}
		}
		else {
			if (HasPersonalBookmark()) {
				//個人登録済み
				InitializeBookmarkButtonText(true);
			} else {
				//未登録
				InitializeBookmarkButtonText(false);
			}
		}
		bookmarkButton.SetInputDelegate(OnBookmarkButton);

		//マップタイルの状態の設定
		if (ViewModel.MapTile.Detail != null) {
			village = ViewModel.MapTile.Detail.SimpleVillage as SimpleVillage;
			// A pending territory queue entry for the village turns on the status label. Without
			// one, the label is hidden.
			var q = MapController.MapModel.TerritoryQueue.GetByVillageID(village.VillageId);
			if (q != null) {
				Utility.SetActiveSelf(mapTileStatusText.gameObject, true);
				SetMapTileStatusText((QueueOperationKind)q.OperationKindId);
			} else {
				Utility.SetActiveSelf(mapTileStatusText.gameObject, false);
			}
			
			// A non-null protection end date starts the per-second countdown. Otherwise the label
			// is cleared and hidden.
			if (ViewModel.MapTile.Detail.ProtectEndDate != null) {
				protectEndTime.gameObject.SetActive(true);
				protectEndTimeStrings = ViewModel.MapTile.Detail.ProtectEndDate;
				StartCoroutine("UpdateProtectEndTime");
			} else {
				protectEndTime.Text = string.Empty;
				protectEndTimeStrings = string.Empty;
				protectEndTime.gameObject.SetActive(false);
			}
		} else {
			protectEndTime.Text = string.Empty;
			protectEndTimeStrings = string.Empty;
			protectEndTime.gameObject.SetActive(false);
			Utility.SetActiveSelf(mapTileStatusText.gameObject, false);
		}
		
		territoryName.Text = "[#24162A]" + ViewModel.VillageName + "\n" + ViewModel.TilePosText;
		allianceName.Text = ViewModel.AllianceName;
		ownerName.Text = ViewModel.OwnerName;
		// GetTileRankString returns an array, and its first two entries, joined by a space, become
		// the panel title.
		var val = GameModel.Current.WorldMap.GetTileRankString(ViewModel.MapTile);
		background.Title = val[0] + " " + val[1];
		
		if (ViewModel.HasElement) {
			element.Hide(false);
			element.SetUVs(ViewModel.ElementIconUVs);
		} else {
			element.Hide(true);
		}
		
		transform.localPosition = KeepAwayWindow(this.transform, viewportPoint);
		// In legion worlds an unopened tile disables detail, dispatch and report. The bookmark
		// button stays usable.
		if (GameModel.Current.World.UsesLegion) {
			if (!ViewModel.MapTile.IsOpen) {
				detailButton.controlIsEnabled = false;
				dispatchButton.controlIsEnabled = false;
				tileReportButton.controlIsEnabled = false;
			}
		}
		StartCoroutine(CheckTutorialTileRank());
	}

	private void InitializeBookmarkButtonText(bool releases) {
		if (releases) {
			//文字数が多い為、文字サイズ変更
			bookmarkButton.spriteText.SetCharacterSize(ReleaseBookmarkButtonCharacterSize);
			bookmarkButton.Text = TermDefinition.Instance.BookmarkRelease;
		} else {
			bookmarkButton.spriteText.SetCharacterSize(NormalBookmarkButtonCharacterSize);
			bookmarkButton.Text = TermDefinition.Instance.Bookmark;
		}
	}

	/// <summary>
	/// Other operation kinds leave only the colour prefix, so the label is active but shows no
	/// text.
	/// </summary>
	private void SetMapTileStatusText(Solleren.TSS.Models.QueueOperationKind kindId) {
		string statusstring = string.Empty;
		switch (kindId) {
			case Solleren.TSS.Models.QueueOperationKind.RemoveTerritory:
			case Solleren.TSS.Models.QueueOperationKind.RemoveTerritoryByAlliancePost:
				statusstring = TermDefinition.Instance.DuringDestruction;
				break;
			case Solleren.TSS.Models.QueueOperationKind.TerritoryToVillage:
				statusstring = TermDefinition.Instance.DuringTerritoryToVillage;
				break;
			case Solleren.TSS.Models.QueueOperationKind.VillageToTerritory:
			case Solleren.TSS.Models.QueueOperationKind.VillageToTerritoryByLegionMaster:
				statusstring = TermDefinition.Instance.DuringVillageToTerritory;
				break;
			default:
				statusstring = string.Empty;
				break;
		}
		mapTileStatusText.Text = "[#FF3C3C]" + statusstring;
	}

	/// <summary>
	/// isClose is set before Hide, so that OnDisable skips its guide cleanup when the panel closes
	/// this way.
	/// </summary>
	public void Close() {
		isClose = true;
		Panel.Hide();
	}
	
	/// <summary>
	/// The dialog becomes a sibling of this panel at z -20 and stays inactive until something calls
	/// Display on it.
	/// </summary>
	private InputDialog getInputDialog()
	{
		if (bookmarkNameInputDialog == null) {
			GameObject obj = Instantiate(bookmarkNameInputDialogPrefab) as GameObject;
			obj.transform.parent = this.transform.parent;
			obj.transform.localPosition = new Vector3(0, 0, -20);
			bookmarkNameInputDialog = obj.GetComponent<InputDialog>();
			obj.SetActive(false);
		}
		return bookmarkNameInputDialog;
	}

	private BookmarkTypeSelectDialog getBookmarkTypeSelectDialog()
	{
		if (bookmarkTypeSelectDialog == null) {
			GameObject obj = Instantiate(bookmarkTypeSelectDialogPrefab) as GameObject;
			obj.transform.parent = this.transform.parent;
			obj.transform.localPosition = new Vector3(0, 0, -20);
			bookmarkTypeSelectDialog = obj.GetComponent<BookmarkTypeSelectDialog>();
			obj.SetActive(false);
		}
		return bookmarkTypeSelectDialog;
	}

	private void OnDispatchButton(ref EZGUI.POINTER_INFO ptr) {
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
			Close();
			short x, y;
			x = ViewModel.TilePos.X;
			y = ViewModel.TilePos.Y;
			// The current village is switched to the one nearest the target before the sortie view
			// opens with the tile's coordinates.
			GameModel.Current.WorldMap.Village.SetCurrentVillageToNearest(x, y);
			SortieController.Show(
					x, y,
					ViewModel.MapTile);
		}
	}

	public void OnCloseButton(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			Close();
			HideTroopDispatchTutorial();	// 出撃指示ガイド点滅停止
			MapController.ShowLocationBalloon();	// クエストガイドあれば表示
		}
	}
	
	private void OnDetailButton(ref EZGUI.POINTER_INFO ptr) {
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
			Close();
			PanelController.DisplayMapTileDetailWindow(ViewModel.TilePos.X, ViewModel.TilePos.Y);
		}
	}
	
	private void OnBookmarkButton(ref EZGUI.POINTER_INFO ptr) {
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
			Close();
			HideTroopDispatchTutorial();	// 出撃指示ガイド点滅停止
			SetBookmark();
		}
	}
	
	private void OnTileReportButton(ref EZGUI.POINTER_INFO ptr) {
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.WebViewController.Close();
			GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.AllianceTileReport;
			// Builds a query fragment for the report page. For example, tile (12, 7) gives
			// "&x=12&y=7".
			GameModel.Current.HtmlData.MapTilePos = "&x=" + ViewModel.TilePos.X.ToString() + "&y=" + ViewModel.TilePos.Y.ToString();
			GameModel.Current.SceneChanger.Change("Report");
		}
	}
	
	/// <summary>
	/// Users who can make alliance bookmarks get a two-choice dialog. The first string is the
	/// prompt, and the next two labels match the two callbacks in order. Other users simply toggle
	/// their personal bookmark.
	/// </summary>
	private void SetBookmark() {
		var selectDialog = getBookmarkTypeSelectDialog();
		if (IsAllianceLeader()) {
			//同盟リーダー
			if (!HasPersonalBookmark() && !HasAllianceBookmark()) {
				//どちらも登録されていない
				string[] contents = {
					TermDefinition.Instance.ChooseBookmarkType,
					TermDefinition.Instance.BookmarkTypeAlliance,
					TermDefinition.Instance.BookmarkTypePersonal
				};
				selectDialog.Display(contents, SetAllianceBookmark, SetPersonalBookmark);

			} else if (HasPersonalBookmark() && !HasAllianceBookmark()) {
				//個人だけ登録されている
				string[] contents = {
					TermDefinition.Instance.BookmarkCreateAorDeleteP,
					TermDefinition.Instance.BookmarkTypeAlliance,
					TermDefinition.Instance.BookmarkPersonalDelete
				};
				selectDialog.Display(contents, SetAllianceBookmark, DeletePersonalBookmark);

			} else if (!HasPersonalBookmark() && HasAllianceBookmark()) {
				//同盟だけ登録されている
				string[] contents = {
					TermDefinition.Instance.BookmarkCreatePorDeleteA,
					TermDefinition.Instance.BookmarkTypePersonal,
					TermDefinition.Instance.BookmarkAllianceDelete
				};
				selectDialog.Display(contents, SetPersonalBookmark, DeleteAllianceBookmark);

			} else if (HasPersonalBookmark() && HasAllianceBookmark()) {
				//どちらも登録されている
				string[] contents = {
					TermDefinition.Instance.BookmarkCancelWhich,
					TermDefinition.Instance.BookmarkTypeAlliance,
					TermDefinition.Instance.BookmarkTypePersonal
				};
				selectDialog.Display(contents, DeleteAllianceBookmark, DeletePersonalBookmark);

			}

		} else {
			//一般メンバー
			if (!HasPersonalBookmark()) {
				//登録されていない
				SetPersonalBookmark();
			} else {
				//登録されている
				DeletePersonalBookmark();
			}
		}
	}
	
	private void SetPersonalBookmark() {
		// The check uses <=, so with a maximum of 20 and 20 bookmarks saved the limit dialog
		// appears and no name is asked for.
		bool tooMany = GameModel.Current.Master.SmallMasters.Data.BookmarkCountMax <= GameModel.Current.WorldMap.PersonalBookmarks.Count;
		if (tooMany) {
			GameModel.Current.ShowOkDialog(TermDefinition.Instance.PersonalBookmarkMaxMessage);
			return;
		}
		
		InputBookmarkName((name)=>{
			GameModel.Current.WorldMap.SetPersonalBookmark(
					ViewModel.TilePos,
					name
				).OnComplete(
					t => {
						// The success dialog appears only when the task finished without an error.
						// This callback shows nothing for a failure.
						if (t.Error == null) {
							GameModel.Current.ShowOkDialog(TermDefinition.Instance.SetBookmarkSuccess);
						}
					});
		});
	}
	
	private void SetAllianceBookmark() {
		// Same flow as the personal case, but against the alliance maximum and the alliance
		// bookmark list.
		bool tooMany = GameModel.Current.Master.SmallMasters.Data.AllianceBookmarkCountMax <= GameModel.Current.WorldMap.AllianceBookmarks.Count;
		if (tooMany) {
			GameModel.Current.ShowOkDialog(TermDefinition.Instance.AllianceBookmarkMaxMessage);
			return;
		}
		
		InputBookmarkName((name)=>{
			GameModel.Current.WorldMap.SetAllianceBookmark(
					ViewModel.TilePos,
					name
				).OnComplete(
					t => {
						if (t.Error == null) {
							GameModel.Current.ShowOkDialog(TermDefinition.Instance.SetBookmarkSuccess);
						}
					});
		});
	}
	
	private void DeletePersonalBookmark() {
		Close();
		
		// The bookmark is matched by tile coordinates. If nothing matches, nothing is deleted.
		BookmarkMap bookmark = GameModel.Current.WorldMap.PersonalBookmarks.Find(x => {
			return x.MapX == ViewModel.TilePos.X && x.MapY == ViewModel.TilePos.Y;
		});
		if (bookmark != null) {
			MapController.DeleteBookmark(bookmark);
		}
	}
	
	private void DeleteAllianceBookmark() {
		Close();
		
		// The alliance list is read from MapController.MapModel, while the personal list comes
		// from GameModel.Current.WorldMap.
		BookmarkMap bookmark = MapController.MapModel.AllianceBookmarks.Find(x => {
			return x.MapX == ViewModel.TilePos.X && x.MapY == ViewModel.TilePos.Y;
		});
		if (bookmark != null) {
			MapController.DeleteBookmark(bookmark);
		}
	}
	
	/// <summary>
	/// The default name is formatted from the tile's X and Y. The callback receives the entered
	/// name, and the second handler is null.
	/// </summary>
	private void InputBookmarkName(Action<string> callback) {
		getInputDialog().Display(
				TermDefinition.Instance.InputBookmarkDialogText,
				TermDefinition.Instance.Header_BookmarkRegister,
				string.Format(TermDefinition.Instance.BookmarkDefaultName, ViewModel.TilePos.X, ViewModel.TilePos.Y),
				TermDefinition.Instance.Confirm,
				TermDefinition.Instance.Cancel,
				callback, null);
	}

	/// <summary>
	/// A viewport x above 0.5 places the window at -130, otherwise at 130, with y and z kept. A tap
	/// at 0.7 puts the window on the left. A tap at exactly 0.5 puts it at 130.
	/// </summary>
	public Vector3 KeepAwayWindow(Transform transform, Vector3 viewportPoint)
	{
		float x;
		x = viewportPoint.x > 0.5f ? -130: 130f;
		return new Vector3(
			x,
			transform.localPosition.y,
			transform.localPosition.z);
	}
	
	/// <summary>
	/// Runs once per second until the remaining time goes negative, then hides the label and ends.
	/// The display type is read again on every tick, so a changed setting shows up within a second.
	/// </summary>
	private IEnumerator UpdateProtectEndTime()
	{	
		while (true)
		{
			TimeSpan ts = GetRemainingTimeSpan(protectEndTimeStrings);
			if (ts.Ticks < 0)
			{
				protectEndTime.Text = string.Empty;
				protectEndTime.gameObject.SetActive(false);

				break;
			}
			
			Constants.TimeDisplayType type = LoadTimeDisplayTypePlayerSetting();
			protectEndTime.Text = GetProtectTimeText(ts, type);
			protectEndTime.SetCharacterSize(GetProtectTimeTextSize(type));
			
			yield return new WaitForSeconds(1.0f);
		}
	}
	
	/// <summary>
	/// Any display type other than the two handled returns an empty string. The matching size
	/// method returns 0 for it.
	/// </summary>
	private string GetProtectTimeText(TimeSpan ts, Constants.TimeDisplayType type)
	{
		switch (type)
		{
			// 残り時間
			case Constants.TimeDisplayType.RemainingTime:
				return GetRemainingProtectTime(ts);
			
			// 終了予定時刻
			case Constants.TimeDisplayType.ArrivalTime:
				return GetFinishingProtectTime(ts);
		}
		
		return string.Empty;
	}
	
	private int GetProtectTimeTextSize(Constants.TimeDisplayType type)
	{
		switch (type)
		{
			// 残り時間
			case Constants.TimeDisplayType.RemainingTime:
				return RemainingProtectTimeTextCharacterSize;
			
			// 終了予定時刻
			case Constants.TimeDisplayType.ArrivalTime:
				return FinishingProtectTimeTextCharacterSize;
		}
		
		return 0;
	}
	
	private string GetRemainingProtectTime(TimeSpan ts)
	{
		return "[#FF3C3C]" + string.Format(TermDefinition.Instance.RemainingProtectTime, Constants.GetTimeSpanString(ts));
	}
	
	private string GetFinishingProtectTime(TimeSpan ts)
	{
		return "[#FF3C3C]" + string.Format(TermDefinition.Instance.FinishingProtectTime, Utility.GetCompletionTimeString(GameModel.Current.Now, ts));
	}
	
	private TimeSpan GetRemainingTimeSpan(string protectEndTime)
	{
		return DateTime.Parse(protectEndTime) - GameModel.Current.Now;
	}
	
	/// <summary>
	/// The preference key is shared with the village list view. When the key is missing, remaining
	/// time is the default.
	/// </summary>
	private Constants.TimeDisplayType LoadTimeDisplayTypePlayerSetting()
	{
		if (PlayerPrefs.HasKey("KeyVillageListViewDisplayTimeType"))
		{
			int value = PlayerPrefs.GetInt("KeyVillageListViewDisplayTimeType");
			return (Constants.TimeDisplayType)value;
		}
		else
		{
			return Constants.TimeDisplayType.RemainingTime;
		}
	}
	
	/// <summary>
	/// After waiting one frame, this clears the guide and picks the next one by distance from the
	/// current village. Each axis difference is taken separately. Example: village (10,10) and tile
	/// (11,12) gives x=1 and y=2, which triggers the warning guide.
	/// </summary>
	private IEnumerator CheckTutorialTileRank()
	{
		// 待機中のオーダー灯を消去
		yield return null;
		if (TroopDispatchTutorialChanged != null) {
			TroopDispatchTutorialChanged(null, Vector3.zero);
			var v = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
			var fromPos = new Point(v.VillageX, v.VillageY);
			var toPos = ViewModel.TilePos;
			var x = Math.Abs(fromPos.X - toPos.X);
			var y = Math.Abs(fromPos.Y - toPos.Y);
			
			// Zero distance on both axes means the selected tile is the current village's own
			// tile.
			if (x == 0 && y == 0) {
				// 自領地に攻めようとした場合
				var pos = default(Vector3);
				pos = transform.position;
				// The guide sits at x ±72, following the side of the panel's world x, at a fixed y
				// of 137. Its z is 2 lower, which the code's comment marks as nearer the front.
				pos.x = pos.x > 0 ? 72F : -72F;
				pos.y = 137F;
				pos.z -= 2F; // 出撃オーダー灯より重なる順を手前に
				TroopDispatchTutorialChanged(
					TutorialViewModel.GetCurrentQuestTutorial(
						TutorialName.LocationMessage),
					pos);
					
				// オーダー灯を消去した場所にマークがあれば戻ってきた時に点灯させる。
				ShowMapTileGuide();
			
			} else if (x > 1 || y > 1) {
				// 視界外に攻めようとした場合
				var pos = default(Vector3);
				pos = transform.position;
				pos.x = pos.x > 0 ? 72F : -72F;
				pos.y = 137F;
				pos.z -= 2F; // 出撃オーダー灯より重なる順を手前に
				TroopDispatchTutorialChanged(
					TutorialViewModel.GetCurrentQuestTutorial(
						TutorialName.WarningMessage),
					pos);
				
				// オーダー灯を消去した場所にマークがあれば戻ってきた時に点灯させる。
				ShowMapTileGuide();
			
			} else if (ViewModel.MapTile.TilePower == 1) {
				// 未確保の場所を攻めようとした場合
				var pos = default(Vector3);
				pos = dispatchButton.transform.position;
				pos.y += 40F;
				pos.z -= 1F;
				TroopDispatchTutorialChanged(
					TutorialViewModel.GetCurrentQuestTutorial(
						TutorialName.SelectionIndicator),
					pos);
			} else {
				// 攻め可能な場所を攻めようとした場合
				var pos = default(Vector3);
				pos = transform.position;
				pos.x = pos.x > 0 ? 72F : -72F;
				pos.y = 137F;
				pos.z -= 2F; // 出撃オーダー灯より重なる順を手前に
				TroopDispatchTutorialChanged(
					TutorialViewModel.GetCurrentQuestTutorial(
						TutorialName.PanelMessage),
					pos);
				
				// オーダー灯を消去した場所にマークがあれば戻ってきた時に点灯させる。
				ShowMapTileGuide();
			}
		}	
	}

	/// <summary>
	/// Covers deactivation without Close, for example when a parent is hidden. It clears the guide,
	/// shows the location balloon, and marks the panel closed so this runs only once.
	/// </summary>
	private void OnDisable()
	{
		// 行軍指示ガイド(ラベル「タイルが選択されました」、オーダー灯)消去
		// Closeで来ると行軍指示ガイドが消えてしまう。
		if (!isClose) {
			isClose = true;
			HideTroopDispatchTutorial();	// 出撃指示ガイド点滅停止
			MapController.ShowLocationBalloon();	// クエストガイドあれば表示
		}
	}
	private void HideTroopDispatchTutorial() {
		// Nothing happens without subscribers, including the follow-up guide check.
		if (TroopDispatchTutorialChanged != null) {
			TroopDispatchTutorialChanged(null, Vector3.zero);
			ShowMapTileGuide();		// 次のクエストガイドがあれば表示
		}
	}
	private void ShowMapTileGuide() {
		MapController.CheckTroopDispatchTutorial();
	}

	private bool HasPersonalBookmark() {
		return GameModel.Current.WorldMap.HasPersonalBookmark(ViewModel.TilePos);
	}

	private bool HasAllianceBookmark() {
		return GameModel.Current.WorldMap.HasAllianceBookmark(ViewModel.TilePos);
	}

	/// <summary>
	/// The leader path depends on this permission check alone.
	/// </summary>
	private bool IsAllianceLeader() {
		return GameModel.Current.User.CanAllianceBookmark();
	}

}
