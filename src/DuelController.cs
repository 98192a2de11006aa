/*
 * Drives the duel top screen. On start it refreshes duel state and reloads the duel card list if
 * it is stale. It then builds a single-unit deck from the duel deck's card ids, marks the scene
 * change ready and fills the view. Separately, all seven view buttons are wired to tap handlers.
 * Those handlers act only on TAP events, and several close the web view before switching scene or
 * opening a page.
 */
using System.Collections.Generic;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class DuelController : EventDrivenBehavior {

	[SerializeField]
	DuelView view;

	void Start () {
		// The button delegates below are wired at once while this load runs asynchronously. The
		// view is filled and the scene marked ready only after the duel update callback fires and
		// the card load then succeeds. On a load error neither happens.
		GameModel.Current.Duel.UpdateDuel (r => {
			var task = GameModel.Current.DuelCard.Cards.LoadIfInvalid ().OnComplete (t => {
				if (t.Error == null) {
					CreateDuelUnit ();
					GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady ();
					view.SetData (r, GameModel.Current.DuelCard, GameModel.Current.WorldMap.Village.Villages);
				}
			});
			// Starts the task built above; the continuation attached with OnComplete runs once it
			// finishes.
			GameModel.Current.StartTask (task);
		});
		this.view.SpecialDuelButton.SetInputDelegate (OnSpecialDuelButton);
		this.view.PlayTableButton.SetInputDelegate (OnPlayTableButton);
		this.view.DeckButton.SetInputDelegate (OnDeckButton);
		this.view.ReportButton.SetInputDelegate (OnReportButton);
		this.view.RankingButton.SetInputDelegate (OnRankingButton);
		this.view.HelpButton.SetInputDelegate (OnHelpButton);
		this.view.LimitedTimeDuelButton.SetInputDelegate (OnLimitedTimeDuelNoticeButton);
	}

	/// <summary>
	/// Replaces every unit with one unit whose three card slots take the first three duel deck card
	/// ids, then makes it the current unit. The deck must hold at least three ids.
	/// </summary>
	void CreateDuelUnit () {	
		GameModel.Current.DuelCard.Units.Clear ();
		var selections = GameModel.Current.Duel.Deck.CardId.ToArray ();
		var unit =	 new Unit(0, -1, null, null, 
			selections[0], selections[1], selections[2], 
			null, null, null, 0);

		var list = new List<Unit>();
		list.Add(unit);
		GameModel.Current.DuelCard.Units.Init(list);
		GameModel.Current.DuelCard.CurrentUnitId = unit.UnitId;
	}

	void OnSpecialDuelButton (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			// A league duel takes precedence, so if both exist the chain duel scene is never
			// chosen; with neither, only a dialog is shown.
			if (GameModel.Current.Duel.LeagueDuel != null) {
				GameModel.Current.SceneChanger.Change ("LeagueDuel");
			} else if (GameModel.Current.Duel.ChainDuel != null) {
				GameModel.Current.SceneChanger.Change ("ChainDuel");
			} else {
				GameModel.Current.Dialog.ShowOkDialog (TermDefinition.Instance.LeagueDuelDontEntered);
			}
		}
	}

	void OnPlayTableButton (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.WebViewController.Close ();
			GameModel.Current.HtmlData.ShowLeagueDuel = null;
			GameModel.Current.SceneChanger.Change ("DuelPlayTable");
		}
	}

	void OnDeckButton (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.SceneChanger.Change ("DuelDeck");
		}
	}

	void OnReportButton (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.WebViewController.Close ();
			GameModel.Current.WebView.OpenWebView ("/pvp/list.php", null);
		}
	}

	void OnRankingButton (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			// The page state is set before the scene change so it is already in place when the
			// Ranking scene loads.
			GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.DuelRanking;
			GameModel.Current.WebViewController.Close ();
			GameModel.Current.SceneChanger.Change ("Ranking");
		}
	}

	void OnHelpButton (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.WebViewController.Close ();
			GameModel.Current.OpenPage ("/pvp/reward");
		}
	}

	void OnLimitedTimeDuelNoticeButton (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			this.view.ShowLimitedTimeDuelNoticePage ();
		}
	}
}
