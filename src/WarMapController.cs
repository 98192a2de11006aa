/*
 * Drives the war map scene for both the main war and the strife variant, choosing between the two
 * models by the shared IsStrife flag. Start rejects an unopenable map with a restart exception;
 * otherwise it subscribes to tactics events and initialises the map. Before the war begins it
 * polls every second until the start wait ends, then a dialog lets the player synchronise, waits
 * out the server clock offset, refetches info and reloads the scene. The static ShowMap either
 * moves the camera within the open scene or switches into it.
 */
using UnityEngine;
using System.Collections;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.IteratorTasks;
using Solleren.TSS;
using Solleren;

public class WarMapController : MapControllerBase
{
	[SerializeField]
	protected WarTileOutlineController tileOutlineController;
	[SerializeField]
	protected WarSortieController sortieController;
	[SerializeField]
	protected WarScoreGaugeController scoreGaugeController;

	[SerializeField]
	protected WarTacticsEffectView tacticsEffect;

	[SerializeField]
	private WarMapFooterView warMapFooterView;

	[SerializeField]
	private WarRemainingTimeView warRemainingTimeView;

	protected readonly Point mapMargin = new Point(45, 45);

	protected WarMapModel WarMap { get { return GameModel.Current.War.MapModel; } }

	new void Start()
	{
		GameModel.Current.Fader.AdjustScreen();
	
		bool isStrife = GameModel.Current.War.IsStrife;

		this.WarMap.UpdateUserArrivalTime();
		//本体とストライフどっちもプレイ可能ではない。
		if (!isStrife
				? !GameModel.Current.War.OpenableWarMap
				: !GameModel.Current.Strife.OpenableWarMap)
		{
			// Neither map is openable, so a RESTART exception goes to the common handler, and
			// setup ends without registering handlers or signalling that the scene is ready.
			RpcoderException e = new RpcoderException("RESTART", string.Empty, null);
			GameModel.Current.HandleRpcoderException(e);
			return;
		}

		// Only a map opened before the start time gets the start-time watcher.
		if (IsBeforeStart(isStrife))
		{
			StartCoroutine(CheckStartTime(isStrife));
		}

		GameModel.Current.War.OnTacticsUsed += OnTacticsUsed;
		// Pairs the subscription with its removal through AddDisposable.
		this.AddDisposable(GameModel.Current.War, war => war.OnTacticsUsed -= OnTacticsUsed);
		var card = GameModel.Current.War.Card;
		Initialize(WarMap, card, WarMap.Village.Villages);
		//シーン切り替えフラグをセット
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	}

	bool IsBeforeStart(bool isStrife)
	{

		return !isStrife
			? GameModel.Current.War.IsWarBeforeStart()
			: GameModel.Current.Strife.IsStrifeBeforeStart();
	}

	bool IsStartWaiting(bool isStrife)
	{

		return !isStrife
			? GameModel.Current.War.IsWarStartWait()
			: GameModel.Current.Strife.IsStrifeStartWait();
	}

	public Task Synchronize(bool isStrife)
	{

		return !isStrife
			? GameModel.Current.WarSynchronize()
			: GameModel.Current.StrifeSynchronize();
	}

	IEnumerator CheckStartTime(bool isStrife)
	{
		// Checked once per second, and the starting dialog is shown once after the wait ends.
		while (IsStartWaiting(isStrife))
		{
			yield return new WaitForSeconds(1);
		}

		// 部隊作成・合流ができない状態になったことをまずは伝える

		ShowStartingDialog(isStrife);
	}

	void ShowStartingDialog(bool isStrife)
	{
		var terms = TermDefinition.Instance;

		//Stringは、開戦しました、ストライフ開戦しました文言の定義
		GameModel.Current.ShowDialog(isStrife == false ? terms.WarStart: terms.StrifeStart,
			new CommonDialogWindow.ButtonStruct(terms.Accept, delegate
				{
					// The indicator stays up from the tap until synchronisation finishes; on error
					// the dialog stays open and no reload happens.
					GameModel.Current.IndicatorController.BeginIndicator();
					Synchronize(isStrife)
						.OnComplete(t =>
							{
								GameModel.Current.IndicatorController.EndIndicator();
								if (t.Error != null)
								{
									return;
								}
								//リフェッチFinish
								StartCoroutine(this.ReloadMap(isStrife , GameModel.Current.CloseDialog));
							});
				}));
	}

	IEnumerator ReloadMap(bool isStrife , System.Action onComplete)
	{
		// 開始時間を過ぎてからAssign済みのAPIと競合しないようタイミングを遅らせる
		int diff = (int)GameModel.Current.TimeDifferenceWithServer.TotalSeconds;
		// Example: a server offset of -3.4 s truncates to -3, so the wait is 4 seconds, and the
		// extra second keeps the delay positive when the clocks match.
		yield return new WaitForSeconds(Mathf.Abs(diff) + 1);

		this.GetInfo(isStrife , () => {
			warRemainingTimeView.SetupCountdown();
			// After the refetch, the current tile resets to the player's own village before the
			// scene changes.
			this.WarMap.CurrentTilePoint = new Point(this.WarMap.Village.CurrentVillage.VillageX, this.WarMap.Village.CurrentVillage.VillageY);
			GameModel.Current.SceneChanger.Change("WarMap");

			if (onComplete != null)
			{
				onComplete();
			}
		});
	}

	void GetInfo(bool isStrife, System.Action onComplete)
	{
		GameModel.Current.IndicatorController.BeginIndicator();

		// Both branches end the indicator either way and run onComplete only on success.
		if (isStrife)
		{
			Solleren.TSS.Models.GameModel.Current.Strife.GetStrifeInfo()
				.OnComplete(t =>
					{
						GameModel.Current.IndicatorController.EndIndicator();
						if (t.Error != null)
						{
							return;
						}

						if (onComplete != null)
						{
							onComplete();
						}
					});
		}
		else
		{
			GameModel.Current.War.GetWarInfo()
				.OnComplete(t =>
					{
						GameModel.Current.IndicatorController.EndIndicator();
						if (t.Error != null)
						{
							return;
						}

						if (onComplete != null)
						{
							onComplete();
						}
					});
		}
	}

	#region Unity methods
	void OnApplicationPause(bool pause){
		if(pause){
		}else{
			// Resuming from pause refreshes the arrival time that OnTacticsUsed uses to tell new
			// tactics from old ones.
			WarMap.UpdateUserArrivalTime();
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		tileOutlineController = null;
	}
	#endregion

	#region Event handlers
	protected override void Initialize(MapModelBase model, CardModelBase cardModel, VillageSet villages)
	{
		base.Initialize(model, cardModel, villages);

		model.DispatchCancellationLimitTime = Solleren.TSS.Models.GameModel.Current.War.DispatchCancellationLimitTime;
		tileOutlineController.Initialize(() => {});
		scoreGaugeController.Initialize();
		warMapFooterView.Initialize();
	}

	protected override void RegisterMapController()
	{
		base.RegisterMapController();
	}

	protected override void OpenTileOutlineView(Vector3 viewportPoint, Point tilePoint)
	{
		tileOutlineController.DisplayMapTileOutlineView(viewportPoint, tilePoint);
	}

	public override void OpenTileDetailView(Point pos)
	{
	}

	public override void RefreshTileDetailView()
	{
	}

	public override Point GetMapMargin()
	{
		return mapMargin;
	}

	/// <summary>
	/// Ignores the viewport and reuses the vertical map margin, 45.
	/// </summary>
	public override float GetFooterHeightMargin(Vector2 viewport)
	{
		return GetMapMargin().Y;
	}
	#endregion

	private void OnTacticsUsed(int tacticsId, bool hideIndicator)
	{
		// The effect plays only if the tactics were used after this user's arrival time, and the
		// shown flag is set either way, so each reset of the flag allows at most one effect.
		if (!GameModel.Current.War.LastTacticsEffectShown)
		{
			// Example: with arrival at 10:00:00, tactics used at 10:00:05 play the effect and
			// sync, while use at 09:59:00 only sets the flag.
			if (this.WarMap.UserArrivalTime < System.DateTime.Parse(GameModel.Current.War.LatestUseTacticsTime))
			{
				this.ShowTacticsEffect(tacticsId, hideIndicator);
				// 自分のタイミングが過ぎてても自分以外のユーザから操作があれば更新
				GameModel.Current.WarSynchronize();
			}
			GameModel.Current.War.LastTacticsEffectShown = true;
		}

	}

	private void ShowTacticsEffect(int tacticsId, bool hideIndicator)
	{
		var warTacticsMaster = GameModel.Current.War.GetWarTacticsMaster(tacticsId);
		this.tacticsEffect.AddAnimationQueue(warTacticsMaster , hideIndicator);
	}

	//WarMapモデルGetMapCompletedに渡される時
	protected override void GetMapCompleted (bool isSuccess, Point p)
	{
		Point specialTilePoint;
		var tilePoint = this.WarMap.CurrentTilePoint;
		specialTilePoint = new Point(tilePoint.X, this.WarMap.CurrentTilePoint.Y);

		if (isSuccess && this.sortieController.View != null)
		{
			this.sortieController.View.Reload();
		}

		// After a successful load of the tile the player jumped to with IsTileDetail set, this
		// clears the flag, blinks and centres the tile, opens its outline and ends the indicator.
		if (isSuccess && this.WarMap.IsTileDetail && p == specialTilePoint)
		{
			this.WarMap.IsTileDetail = false;

			this.map.SetBlinkFrame(specialTilePoint);
			this.SetCameraPosition(specialTilePoint);
			this.OpenTileOutlineView(Vector3.zero, specialTilePoint);
			GameModel.Current.IndicatorController.EndIndicator();
		}
	}

	#region Public methods
	//戦争のマップ消す
	public void DismissTileOutlinePanel()
	{
		this.tileOutlineController.CloseMapTileOutlineView();
	}

	public static void ShowMap(int x, int y, bool showsStrifeMap)
	{
		var pos = new Point(x, y);
		ShowMap(pos, showsStrifeMap);
	}

	public static void ShowMap(Point pos, bool showStrifeMap)
	{
		var currentSceneName = GameModel.Current.GetCurrentSceneName();
		// Only the same scene in the same war or strife mode allows an in-place jump; every other
		// case reloads the scene.
		var sameMode = currentSceneName == "WarMap" && showStrifeMap == GameModel.Current.War.IsStrife;
		if (sameMode)
		{
			var map = FindObjectOfType<WarMapController>() as WarMapController;
			if (map != null)
			{
				map.MapModel.CurrentTilePoint = pos;
				map.SetCameraPosition(pos);
				map.WholeView.SetBlinkFrame(pos);
				map._apiCaller.ResetJustBeforeInterval();
				return;
			}
		}

		IWarModel war = GameModel.Current.War;
		if (showStrifeMap)
		{
			war = GameModel.Current.Strife;
		}

		if (!war.OpenableWarMap)
		{
			return;
		}

		// The mode flag is written on the war model even for strife, because this class reads
		// IsStrife from GameModel.Current.War.
		WarMapModel model = !showStrifeMap ? GameModel.Current.WarMap : GameModel.Current.StrifeMap;

		// プレイヤーの戦場かストライフ戦場か判断するメソッド
		GameModel.Current.War.IsStrife = showStrifeMap;
		// The chosen map opens on the requested tile in normal, non-sortie view after the scene
		// change.
		model.IsSortieView = false;
		model.CurrentTilePoint = pos;
		GameModel.Current.SceneChanger.Change("WarMap");
	}
	#endregion
}
