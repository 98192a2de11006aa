/*
 * Plays back queued duel reports one at a time. ShowReport dequeues a report from the duel model
 * and builds a list of steps: the duel panel or a chain-duel sequence, then optional rank-change,
 * league result, league final and goddess-message panels. It walks these steps through a shared
 * continuation stored in _nextAction. Sub-panels are created from Resources on first use and wired
 * so their next click calls CheckNextReport, which either resumes the current report's steps or,
 * once they are used up, starts the next report. Inside the duel panel, screen taps drive a small
 * state machine: start the HP drain, jump it to the end, then show the next chain battle or the
 * win/lose panel. _isSkipReport makes the duel and league-match steps advance without waiting for
 * taps.
 */
using UnityEngine;
using EZGUI;
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class DuelReportPanelView : MonoBehaviour
{
	private const string WinLosePanelPrefabPath = "Duel/Prefabs/WinLosePanel";

	private const string DuelRankUpDownPanelPrefabPath = "Duel/Prefabs/DuelRankUpDownPanel";

	[SerializeField]
	private UIButton panelCloseButton;

	[SerializeField]
	private UIButton screenTapButton;

	[SerializeField]
	private SpriteText duelTitleText;

	[SerializeField]
	private DuelUserView duelOwnUserView;

	[SerializeField]
	private DuelUserView duelOpponentUserView;

	[SerializeField]
	private Animation versusAnimation;

	[SerializeField]
	private Animation FlashEffectAnimation;

	[SerializeField]
	private Animation rankBattleCutInAnimation;

	[SerializeField]
	private SimpleSprite rankBattleCutInIcon;

	[SerializeField]
	private SimpleSprite rankBattleCutInBg;

	[SerializeField]
	private ChainDuelEffectWinOrLoseView winOrLoseSprite;

	[SerializeField]
	private ChainDuelStartEffectView chainDuelStartEffect;

	[SerializeField]
	private SimpleSprite background;

	[SerializeField]
	private Material duelBgMaterial;

	[SerializeField]
	private Material leagueDuelBgMaterial;

	private UIPanel reportPanel;

	/// <summary>
	/// Set when the player closes all reports or closes the league result panel. It is cleared only
	/// when ShowReport finds the queue empty, so it carries over to every later report in the same
	/// run.
	/// </summary>
	private bool _isSkipReport;

	/// <summary>
	/// The report being played. The tap handler reads it for the win/lose panel, and
	/// ShowNextChainDuelBattle reads it to pull the next battle.
	/// </summary>
	private DuelReport _currentReport;

	private Action _reportFinishFunc;

	/// <summary>
	/// Continuation that runs the current report's next step. Null means the step list is used up,
	/// which CheckNextReport treats as a request to load the next report.
	/// </summary>
	private Action _nextAction;

	/// <summary>
	/// Battles still to show for the current chain duel. A non-null value marks chain mode, and
	/// _ShowPanel clears it so later plain reports are not handled as chain duels.
	/// </summary>
	private System.Collections.Generic.Queue<ChainDuelBattle> chainDuelBattles;

	private ChainDuelBattle _currentChainDuelBattle;

	/// <summary>
	/// Run of consecutive victories up to the current battle, reset to 0 by a loss; for example
	/// win, win, loss gives 1, 2, 0.
	/// </summary>
	private int chainDuelConsecutiveWinCount;

	/// <summary>
	/// UV rects for the rank-up and rank-down cut-in backgrounds, chosen by PlayRankBattleCutIn.
	/// </summary>
	private static readonly Rect rankUpBattleCutInBgUVs = new Rect(0.6542969f, 0.25195312f, 0.015625f, 0.34765625f);

	private static readonly Rect rankDownBattleCutInBgUVs = new Rect(0.6269531f, 0.25195312f, 0.015625f, 0.34765625f);

	private WinLosePanelView _winLosePanelView;

	private DuelRankUpDownPanelView _duelRankUpDownPanelView;

	private LeagueDuelResultView _matchReportPanelView;

	private LeagueDuelFinalResultView _leagueReportPanelView;

	/// <summary>
	/// IsHpAnimation is true while Update drains HP. IsHpAnimationEnd becomes true once the drain
	/// has finished or been skipped. Together they decide what a screen tap does.
	/// </summary>
	private bool IsHpAnimation;

	private bool IsHpAnimationEnd;

	/// <summary>
	/// Drain progress from 0 to 1, passed to both user views' SetHpAnimation.
	/// </summary>
	private float hpDelta;

	private bool IsChainDuel
	{
		get
		{
			return this.chainDuelBattles != null;
		}
	}

	private void Awake()
	{
		this.screenTapButton.SetInputDelegate(new EZInputDelegate(this.OnScreenTapButton));
		this.panelCloseButton.SetInputDelegate(new EZInputDelegate(this.OnCloseButton));
	}

	/// <summary>
	/// func is kept and called once the queue runs empty. Each step receives the continuation, but
	/// most ignore it and rely on the panel they open calling CheckNextReport through OnNextClick.
	/// Only the league match step calls the continuation itself, and only when skipping.
	/// </summary>
	public void ShowReport(Action func)
	{
		this._reportFinishFunc = func;
		this.reportPanel = base.GetComponent<UIPanel>();
		List<Action<Action>> todoList = new List<Action<Action>>();
		DuelReport report = GameModel.Current.Duel.DequeueReport();
		this._currentReport = report;
		if (report == null)
		{
			// The queue is exhausted, so the skip flag is cleared for the next playback, the
			// caller is told playback ended and this panel is dismissed.
			this._isSkipReport = false;
			if (this._reportFinishFunc != null)
			{
				this._reportFinishFunc();
			}
			this.reportPanel.Dismiss();
			return;
		}
		if (report.chainDuelReport != null)
		{
			todoList.Add(delegate(Action u)
			{
				this._ShowChainDuel(report.chainDuelReport);
			});
		}
		else
		{
			todoList.Add(delegate(Action u)
			{
				this._ShowPanel(report);
			});
		}
		// The rank-change panel is queued whenever IsRankUpOrDown has a value, whatever the skip
		// flag says.
		if (report.IsRankUpOrDown.HasValue)
		{
			todoList.Add(delegate(Action u)
			{
				this.duelRankUpDownPanelView.SetData(report);
			});
		}
		if (report.LeagueDuelReport != null)
		{
			todoList.Add(delegate(Action nextAction)
			{
				// When skipping, the match result panel is bypassed by running the continuation
				// directly.
				if (!this._isSkipReport)
				{
					this.matchReportPanelView.SetData(report, string.IsNullOrEmpty(report.GoddessMessage));
				}
				else
				{
					nextAction();
				}
			});
			// The final league panel is queued only when at least one league result exists.
			if (report.LeagueDuelReport.LeagueResults != null && report.LeagueDuelReport.LeagueResults.Count > 0)
			{
				todoList.Add(delegate(Action u)
				{
					this.leagueReportPanelView.SetData(report, report.LeagueDuelReport.LeagueReward, this._isSkipReport);
				});
			}
		}
		if (!string.IsNullOrEmpty(report.GoddessMessage))
		{
			todoList.Add(delegate(Action u)
			{
				this.GoddessMessageSetData(report);
			});
		}
		IEnumerator<Action<Action>> enumTodoList = todoList.GetEnumerator();
		Action caller = null;
		// Each call advances the enumerator by one step. Before running a step it stores itself in
		// _nextAction so CheckNextReport resumes here. After the last step it clears _nextAction,
		// so CheckNextReport recurses into ShowReport for the next report.
		caller = delegate
		{
			if (!enumTodoList.MoveNext())
			{
				this._nextAction = null;
				this.CheckNextReport();
				// The read id is sent for the last report only if the nested ShowReport left no
				// step pending.
				if (this._nextAction == null && report.IsLastReport)
				{
					GameModel.Current.Duel.SendReadReportId();
				}
			}
			else
			{
				Action<Action> todoFunc = enumTodoList.Current;
				this._nextAction = caller;
				todoFunc(caller);
			}
		};
		caller();
	}

	/// <summary>
	/// Common point that sub-panels, dialogs and skip paths call to move on: it resumes the current
	/// report's step list, or starts the next report when none is pending.
	/// </summary>
	private void CheckNextReport()
	{
		if (this._nextAction != null)
		{
			this._nextAction();
		}
		else
		{
			this.ShowReport(this._reportFinishFunc);
		}
	}

	/// <summary>
	/// Shows one battle of a chain duel per call. The first call (queue null or empty) copies
	/// report.Battles into the queue, resets the win run and plays the start effect before the
	/// versus animation. Later calls go straight to the versus animation.
	/// </summary>
	private void _ShowChainDuel(ChainDuelReport report)
	{
		this.ResetHpAnimation();
		bool isFirst = false;
		if (this.chainDuelBattles == null || this.chainDuelBattles.Count <= 0)
		{
			this.chainDuelBattles = new System.Collections.Generic.Queue<ChainDuelBattle>(report.Battles);
			this.chainDuelConsecutiveWinCount = 0;
			isFirst = true;
		}
		this._currentChainDuelBattle = this.chainDuelBattles.Dequeue();
		this.chainDuelConsecutiveWinCount = ((!this._currentChainDuelBattle.IsVictory) ? 0 : (this.chainDuelConsecutiveWinCount + 1));
		this.duelTitleText.Text = report.Title;
		this.background.SetMaterial(this.duelBgMaterial);
		this.background.SetColor(new Color(0f, 0f, 0f, 0.8f));
		this.screenTapButton.Text = TermDefinition.Instance.TapTheScreenToSkip;
		this.reportPanel.BringIn();
		this.duelOwnUserView.SetUserData(report.Own, this._currentChainDuelBattle.Own, true);
		this.duelOpponentUserView.SetUserData(report.Opponent, this._currentChainDuelBattle.Opponent, false);
		// When skipping, EndHpAnimation completes the drain at once and runs FinishBattle with its
		// win/lose sprite callback. CheckNextReport then moves the step list on without waiting
		// for a tap.
		if (this._isSkipReport)
		{
			this.EndHpAnimation();
			Utility.SetActiveRecursively(this.screenTapButton.gameObject, false);
			Utility.SetActiveRecursively(this.panelCloseButton.gameObject, false);
			this.CheckNextReport();
			this.duelOwnUserView.DeckView.SetAnimationEndPosition();
			this.duelOpponentUserView.DeckView.SetAnimationEndPosition();
		}
		else
		{
			this.winOrLoseSprite.Hide(true);
			this.rankBattleCutInIcon.Hide(false);
			this.rankBattleCutInBg.Hide(false);
			if (isFirst)
			{
				this.HideVersusSprite();
				this.duelOwnUserView.DeckView.Reset();
				this.duelOpponentUserView.DeckView.Reset();
				// The tap button stays hidden until StartHpAnimation turns it back on.
				Utility.SetActiveRecursively(this.screenTapButton.gameObject, false);
				this.chainDuelStartEffect.StartAnimation(new Action(this.PlayVersusAnimation));
			}
			else
			{
				this.PlayVersusAnimation();
			}
		}
	}

	/// <summary>
	/// Shows a single duel or league-match report. Clearing chainDuelBattles puts tap handling and
	/// FinishBattle into non-chain mode.
	/// </summary>
	private void _ShowPanel(DuelReport report)
	{
		this.ResetHpAnimation();
		this.chainDuelBattles = null;
		LeagueDuelReport leagueDuelReport = report.LeagueDuelReport;
		if (leagueDuelReport == null)
		{
			this.duelTitleText.Text = report.Title;
			this.background.SetMaterial(this.duelBgMaterial);
			this.background.SetColor(new Color(0f, 0f, 0f, 0.8f));
		}
		else
		{
			// The league title is the league name, two spaces, then the round number formatted
			// with DuelRoundFormat. The background switches to the league material at full UVs
			// with a dark, opaque tint.
			this.duelTitleText.Text = leagueDuelReport.LeagueTitle + "  " + string.Format(TermDefinition.Instance.DuelRoundFormat, leagueDuelReport.RoundNumber);
			this.background.SetMaterial(this.leagueDuelBgMaterial);
			this.background.SetColor(new Color(0.14f, 0.14f, 0.14f, 1f));
			this.background.SetUVs(new Rect(0f, 0f, 1f, 1f));
		}
		this.screenTapButton.Text = TermDefinition.Instance.TapTheScreenToSkip;
		// A non-null goddess message is also stored on the duel model.
		if (report.GoddessMessage != null)
		{
			GameModel.Current.Duel.GoddessMessage = report.GoddessMessage;
		}
		this.reportPanel.BringIn();
		this.duelOwnUserView.SetUserData(report.Own, report, true);
		this.duelOpponentUserView.SetUserData(report.Opponent, report, false);
		this.winOrLoseSprite.Hide(true);
		this.chainDuelStartEffect.Hide(true);
		this.duelOwnUserView.DeckView.Reset();
		this.duelOpponentUserView.DeckView.Reset();
		// The skip path finishes the drain immediately and calls CheckNextReport directly, so the
		// win/lose panel is not opened for this report.
		if (this._isSkipReport)
		{
			this.EndHpAnimation();
			Utility.SetActiveRecursively(this.screenTapButton.gameObject, false);
			Utility.SetActiveRecursively(this.panelCloseButton.gameObject, false);
			this.CheckNextReport();
			this.duelOwnUserView.DeckView.SetAnimationEndPosition();
			this.duelOpponentUserView.DeckView.SetAnimationEndPosition();
		}
		else
		{
			bool isRankBattle = false;
			// A BattleType on the own user marks a rank battle. The cut-in plays instead of the
			// versus animation, and the tap button stays hidden.
			if (report.Own.BattleType.HasValue)
			{
				isRankBattle = true;
				this.duelOwnUserView.DeckView.ResetPosition();
				this.duelOpponentUserView.DeckView.ResetPosition();
				Utility.SetActiveRecursively(this.screenTapButton.gameObject, false);
				this.HideVersusSprite();
				this.PlayRankBattleCutIn(report.Own.BattleType.Value);
			}
			else
			{
				this.PlayVersusAnimation();
			}
			this.rankBattleCutInIcon.Hide(!isRankBattle);
			this.rankBattleCutInBg.Hide(!isRankBattle);
		}
	}

	/// <summary>
	/// Type 1 selects the rank-up background and type 2 the rank-down one. Any other value leaves
	/// bgUvs as a default Rect. The icon UVs come from DuelViewModel for the same type.
	/// </summary>
	private void PlayRankBattleCutIn(int type)
	{
		Rect bgUvs = default(Rect);
		switch (type)
		{
		case 1:
			bgUvs = DuelReportPanelView.rankUpBattleCutInBgUVs;
			break;
		case 2:
			bgUvs = DuelReportPanelView.rankDownBattleCutInBgUVs;
			break;
		}
		this.rankBattleCutInIcon.SetUVs(DuelViewModel.GetRankBattleSpriteUVs(new int?(type)));
		this.rankBattleCutInBg.SetUVs(bgUvs);
		this.rankBattleCutInAnimation.Play();
	}

	/// <summary>
	/// Starts the versus and flash animations together with both decks' showing animation, with the
	/// win/lose sprite and the static versus renderers hidden.
	/// </summary>
	public void PlayVersusAnimation()
	{
		this.winOrLoseSprite.Hide(true);
		this.HideVersusSprite();
		this.versusAnimation.Play();
		this.FlashEffectAnimation.Play();
		this.duelOwnUserView.DeckView.StartShowingAnimation();
		this.duelOpponentUserView.DeckView.StartShowingAnimation();
	}

	/// <summary>
	/// Turns off the renderers on the versus object and on its child named VersusSprite.
	/// </summary>
	private void HideVersusSprite()
	{
		this.versusAnimation.GetComponent<Renderer>().enabled = false;
		this.versusAnimation.transform.FindChild("VersusSprite").GetComponent<Renderer>().enabled = false;
	}

	private void OnScreenTapButton(ref POINTER_INFO ptr)
	{
		// The first tap starts the HP drain and a tap during the drain jumps it to the end. After
		// the drain, a tap shows the next chain battle if any remain, or otherwise the win/lose
		// panel.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (!this.IsHpAnimation && !this.IsHpAnimationEnd)
			{
				this.StartHpAnimation();
			}
			else if (this.IsHpAnimation && !this.IsHpAnimationEnd)
			{
				this.EndHpAnimation();
			}
			else if (this.IsChainDuel && this.chainDuelBattles.Count > 0)
			{
				this.ShowNextChainDuelBattle();
			}
			else
			{
				this.ShowWinLosePanel();
			}
		}
	}

	private void ShowWinLosePanel()
	{
		if (this._currentReport != null)
		{
			Utility.SetActiveRecursively(this.screenTapButton.gameObject, false);
			// The win/lose panel is told it ends the sequence when no goddess message follows.
			bool isLastBattle = string.IsNullOrEmpty(this._currentReport.GoddessMessage);
			this.winLosePanelView.SetData(this._currentReport, isLastBattle);
		}
	}

	/// <summary>
	/// Created from the prefab on first use and reused afterwards. It sits 5 units lower on z than
	/// this panel; the rank, league result and final panels use 10, 20 and 30. Its next click
	/// resumes the step list.
	/// </summary>
	private WinLosePanelView winLosePanelView
	{
		get
		{
			if (this._winLosePanelView == null)
			{
				UnityEngine.Object prefab = Resources.Load(DuelReportPanelView.WinLosePanelPrefabPath);
				this._winLosePanelView = (UnityEngine.Object.Instantiate(prefab) as GameObject).GetComponent<WinLosePanelView>();
				Vector3 panelPosition = base.transform.position;
				panelPosition.z -= 5f;
				this._winLosePanelView.transform.localPosition = panelPosition;
				this._winLosePanelView.OnNextClick = new Action(this.CheckNextReport);
			}
			return this._winLosePanelView;
		}
	}

	private DuelRankUpDownPanelView duelRankUpDownPanelView
	{
		get
		{
			if (this._duelRankUpDownPanelView == null)
			{
				UnityEngine.Object prefab = Resources.Load(DuelReportPanelView.DuelRankUpDownPanelPrefabPath);
				this._duelRankUpDownPanelView = (UnityEngine.Object.Instantiate(prefab) as GameObject).GetComponent<DuelRankUpDownPanelView>();
				Vector3 panelPosition = base.transform.position;
				panelPosition.z -= 10f;
				this._duelRankUpDownPanelView.transform.position = panelPosition;
				this._duelRankUpDownPanelView.OnNextClick = new Action(this.CheckNextReport);
			}
			return this._duelRankUpDownPanelView;
		}
	}

	private LeagueDuelResultView matchReportPanelView
	{
		get
		{
			if (this._matchReportPanelView == null)
			{
				UnityEngine.Object prefab = Resources.Load("LeagueDuel/Prefabs/LeagueDuelResultPanel");
				this._matchReportPanelView = (UnityEngine.Object.Instantiate(prefab) as GameObject).GetComponent<LeagueDuelResultView>();
				Vector3 panelPosition = base.transform.position;
				panelPosition.z -= 20f;
				this._matchReportPanelView.transform.position = panelPosition;
				this._matchReportPanelView.OnNextClick = new Action(this.CheckNextReport);
				// Closing the league result sets the skip flag, so the remaining duel and
				// league-match steps fast-forward.
				this._matchReportPanelView.OnCloseClick = delegate
				{
					this._isSkipReport = true;
				};
			}
			return this._matchReportPanelView;
		}
	}

	private LeagueDuelFinalResultView leagueReportPanelView
	{
		get
		{
			if (this._leagueReportPanelView == null)
			{
				UnityEngine.Object prefab = Resources.Load("LeagueDuel/Prefabs/LeagueDuelFinalResultPanel");
				this._leagueReportPanelView = (UnityEngine.Object.Instantiate(prefab) as GameObject).GetComponent<LeagueDuelFinalResultView>();
				Vector3 panelPosition = base.transform.position;
				panelPosition.z -= 30f;
				this._leagueReportPanelView.transform.position = panelPosition;
				this._leagueReportPanelView.OnNextClick = new Action(this.CheckNextReport);
			}
			return this._leagueReportPanelView;
		}
	}

	/// <summary>
	/// Shows the goddess message in a dialog. Accepting it closes the dialog and resumes the step
	/// list; this step is queued last in ShowReport.
	/// </summary>
	private void GoddessMessageSetData(DuelReport report)
	{
		GameModel.Current.ShowDialog(report.GoddessMessage, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, delegate(string f)
		{
			GameModel.Current.CloseDialog();
			this.CheckNextReport();
		}, null), null, CommonDialogWindow.DialogSize.Middle, CommonDialogWindow.AlignmentType.Center);
	}

	private void Update()
	{
		// The drain lasts two seconds: hpDelta grows by half of each frame's delta time, about
		// 0.0083 per frame at 60 fps. Once it passes 1 it is clamped to 1, the flags stop further
		// updates and FinishBattle runs.
		if (this.IsHpAnimation)
		{
			this.hpDelta += Time.deltaTime * 0.5f;
			if (this.hpDelta > 1f)
			{
				this.IsHpAnimation = false;
				this.hpDelta = 1f;
				this.IsHpAnimationEnd = true;
				this.FinishBattle();
			}
			this.duelOwnUserView.SetHpAnimation(this.hpDelta);
			this.duelOpponentUserView.SetHpAnimation(this.hpDelta);
		}
	}

	/// <summary>
	/// Does nothing while skipping. Otherwise it turns the tap button back on, so the player can
	/// tap to jump the drain to its end.
	/// </summary>
	public void StartHpAnimation()
	{
		if (!this._isSkipReport)
		{
			Utility.SetActiveRecursively(this.screenTapButton.gameObject, true);
			this.IsHpAnimation = true;
		}
	}

	/// <summary>
	/// Sets both views to full progress and finishes the battle. Used by a tap during the drain and
	/// by both skip paths.
	/// </summary>
	public void EndHpAnimation()
	{
		this.IsHpAnimation = false;
		this.duelOwnUserView.SetHpAnimation(1f);
		this.duelOpponentUserView.SetHpAnimation(1f);
		this.IsHpAnimationEnd = true;
		this.FinishBattle();
	}

	/// <summary>
	/// Called at the start of every shown battle, so the tap state machine begins in its
	/// not-started state.
	/// </summary>
	private void ResetHpAnimation()
	{
		this.IsHpAnimation = false;
		this.IsHpAnimationEnd = false;
		this.hpDelta = 0f;
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Closing everything asks for confirmation first; CloseAllDuelReport runs only on
			// confirm.
			GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.DuelConfirmCloseAllReport, new Action(this.CloseAllDuelReport));
		}
	}

	/// <summary>
	/// Dismisses this panel and any win/lose or rank panel already created; the Unity object test
	/// is false for ones never created. It then sets the skip flag and resumes, so the later duel
	/// and league steps run without waiting for taps.
	/// </summary>
	private void CloseAllDuelReport()
	{
		base.transform.GetComponent<UIPanel>().Dismiss();
		if (this._winLosePanelView)
		{
			this._winLosePanelView.GetComponent<UIPanel>().Dismiss();
		}
		if (this._duelRankUpDownPanelView)
		{
			this._duelRankUpDownPanelView.GetComponent<UIPanel>().Dismiss();
		}
		this._isSkipReport = true;
		this.CheckNextReport();
	}

	private void FinishBattle()
	{
		if (this.IsChainDuel)
		{
			this.FinishChainDuelBattle();
		}
		else
		{
			// A plain duel only changes the tap text; the next tap opens the win/lose panel.
			this.screenTapButton.Text = TermDefinition.Instance.TapTheScreenToSeeNext;
		}
	}

	private void FinishChainDuelBattle()
	{
		// If battles remain, the losing side's deck slides away: the opponent's after a victory,
		// the player's own after a loss.
		if (this.chainDuelBattles.Count > 0)
		{
			this.HideVersusSprite();
			if (this._currentChainDuelBattle.IsVictory)
			{
				this.duelOpponentUserView.DeckView.StartHidingAnimation();
			}
			else
			{
				this.duelOwnUserView.DeckView.StartHidingAnimation();
			}
		}
		// The win run count is cast straight to the sprite type, so a loss gives type 0.
		this.winOrLoseSprite.SetImage((ChainDuelEffectWinOrLoseView.Type)this.chainDuelConsecutiveWinCount);
		// Once the sprite animation ends, the next battle starts by itself. After the last battle
		// the tap text changes instead, and the next tap opens the win/lose panel.
		this.winOrLoseSprite.StartAnimation(delegate
		{
			if (this.chainDuelBattles.Count > 0)
			{
				this.ShowNextChainDuelBattle();
			}
			else
			{
				this.screenTapButton.Text = TermDefinition.Instance.TapTheScreenToSeeNext;
			}
		});
	}

	/// <summary>
	/// Uses the current report's chain data; _ShowChainDuel takes the next battle from the queue.
	/// </summary>
	private void ShowNextChainDuelBattle()
	{
		this._ShowChainDuel(this._currentReport.chainDuelReport);
	}
}
