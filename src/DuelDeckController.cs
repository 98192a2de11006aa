/*
 * Specializes the shared duel deck editor for regular duels. It binds the duel card and world map
 * models and caps deck cost at the duel's maximum. It validates and registers the attack-role card
 * ids of the unit being edited, and can dissolve an existing entry. Registration builds a
 * confirmation text from changed cards, partly filled slots and a collaboration bonus chosen by
 * the previous scene, then calls the server and goes back. In tutorial mode it drives hint
 * balloons through DuelEntryTutorialChanged, waiting for a subscriber to attach. The
 * IDeckViewEvent unit-edit callbacks do nothing or only report false.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Constant;

public class DuelDeckController : DuelDeckControllerBase, IDeckViewEvent {
	/// <summary>
	/// Listeners receive a tutorial type, balloon text and position; HideTutorial and
	/// UpdateTutorialDuelEntry send null, null and Vector3.zero to clear hints.
	/// </summary>
	public event System.Action<TutorialType?, string, Vector3> DuelEntryTutorialChanged;

	protected override void SetModels () {
		this.CardModel = GameModel.Current.DuelCard;
		this.MapModel = GameModel.Current.WorldMap;
		this.CardDetailViewStatus = new CardDetailViewStatus(Solleren.TSS.Models.Card.CardDetailType.Duel);
	}

	protected override void Initialize () {
		base.Initialize ();
		this.CardModel.Units.UpdateMoveType(this.CardModel.BattleQueue);
		this.IsVillageDeckController = false;
		this.deckView.SortConf = this.CreateDuelDeckSortConfig();
		this.deckView.BeginDeckView (DeckView.DeckType.DUEL, this.CardModel, null, OnTapCardCallBack);
		this.deckUnitView.Initialize (this, this, deckView, false, true);
		// Mirrors the same MaxCost that DuelCostCheck enforces when the entry button is pressed.
		this.deckUnitView.DeckCostLimit = GameModel.Current.Duel.MaxCost;
		// The coroutine exits at once outside tutorial mode; otherwise it shows the first hint
		// once a listener exists.
		StartCoroutine (CheckTutorialDuelEntry ());
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady ();

	}

	/// <summary>
	/// Equal to the limit passes: a total of 30 against a MaxCost of 30 is allowed, 31 is not.
	/// </summary>
	bool DuelCostCheck(IEnumerable<int?> ids){
		return CardModel.GetTotalCost (ids) <= GameModel.Current.Duel.MaxCost;

	}

	protected override void OnSortButtonPressed () {
		this.HideTutorial ();
		this.deckView.CreateSortDialog (ShowTutorial);
	}

	/// <summary>
	/// The cost check runs first. A deck with every slot empty then fails the count check, because
	/// empty slots are null ids.
	/// </summary>
	protected override bool CheckEntry (out string errorMessage) {
		var ids = this.deckUnitView.GetEditingUnitOnDeck().GetCardIds (CardCharacter.Role.ATTACK);
		if (!DuelCostCheck (ids)) {
			errorMessage = TermDefinition.Instance.DuelCardCostOverMessage;
			return false;
		}
		var sumCardNum =  ids.ToList ().FindAll (p => p.HasValue).Count;
		if (sumCardNum == 0) {
			errorMessage = TermDefinition.Instance.DuelCardUnsetErrorMessage;
			return false;
		}

		errorMessage = null;
		return true;
	}

    /// <summary>
    /// A change in either the attack card ids versus the registered duel cards or the formation
    /// counts as changed.
    /// </summary>
    protected override bool IsDeckChanged () {
		return GameModel.Current.Duel.IsChangeDuelCard (deckUnitView.GetEditingUnitOnDeck().GetCardIds (CardCharacter.Role.ATTACK)) || GameModel.Current.Duel.Deck.IsChangeFormation ();
    }

	protected override void RegisterDuel () {
		var duel = GameModel.Current.Duel;
		string message;
		// The change-card message appears only when an entry already exists and its cards differ.
		// A first entry or an unchanged re-entry gets the plain entry message.
		if (duel.IsRegistered () && duel.IsChangeDuelCard (deckUnitView.GetEditingUnitOnDeck().GetCardIds (CardCharacter.Role.ATTACK))) {
			message = TermDefinition.Instance.DuelEntryChangeCardDialogMessage;
		} else {
			message = TermDefinition.Instance.DuelEntryDialogMessage;
		}

		// 編成数不足警告
		var ids = deckUnitView.GetEditingUnitOnDeck().GetCardIds (CardCharacter.Role.ATTACK);
		var sumCardNum =  ids.ToList ().FindAll (p => p.HasValue).Count;
		// For example, three slots with two cards set gives 2 < 3, so the not-full warning is
		// appended in the red color tag.
		if (sumCardNum < ids.Count()) {
			message +=  "\n\n[#FF3C3C]" + TermDefinition.Instance.DuelCardNotFullMessage;
		}

		// コラボ報酬アップ判定
		var isDuel = GameModel.Current.SceneChanger.PrevSceneName == "Duel";
		var isLeagueDuel = GameModel.Current.SceneChanger.PrevSceneName == "LeagueDuel";
		if (isDuel && duel.IsCollaboBonusEnabled) {
			message += "\n\n"+CollaboBonusStringFormat(duel.GetCollaboBonusPercent(ids));
		} else if (isLeagueDuel && duel.LeagueDuel.IsCollaboBonusEnabled) {
			message += "\n\n"+CollaboBonusStringFormat(duel.LeagueDuel.GetCollaboBunusPercent(ids));
		}

		GameModel.Current.ShowConfirmDialog (message, () => {
			// The ids are read again at confirmation rather than reused. On a server error nothing
			// follows and the screen stays. With a result message, the card list is invalidated if
			// the formation changed, after the dialog is closed and before going back.
			GameModel.Current.Duel.RegisterDuel (
				deckUnitView.GetEditingUnitOnDeck().GetCardIds (CardCharacter.Role.ATTACK)).OnComplete (r => {
				if (r.Error == null) {
					if (r.Result.Message != null) {
						GameModel.Current.ShowOkDialog(r.Result.Message, () => {
							if (GameModel.Current.Duel.Deck.IsChangeFormation ()) {
								CardModel.Cards.Invalidate ();
							}
							GameModel.Current.SceneChanger.Back ();
						});
					} else {
						GameModel.Current.SceneChanger.Back ();
					}
				}
			});
		}, TermDefinition.Instance.Back);
	}

	/// <summary>
	/// Builds two colored parts: the announcement, then the point label joined to the formatted
	/// percent, each trimmed so no stray spaces sit at the join.
	/// </summary>
	string CollaboBonusStringFormat(int bonusPercent){
		var result = "[#24162A]" + TermDefinition.Instance.CollaboDuelAnnouncementMessage;
		result += "\n\n[#FF3C3C]" + TermDefinition.Instance.GetCollaboPointLabel.Trim () + string.Format(TermDefinition.Instance.PercentUp,bonusPercent).Trim();
		return result;
	}

	protected override void DissolveDuel () {
		GameModel.Current.ShowConfirmDialog (TermDefinition.Instance.DuelCancelDialogMessage, () => {
			GameModel.Current.Duel.DissolveDuel ().OnComplete (r => {
				if (r.Error == null) {
					GameModel.Current.ShowOkDialog(TermDefinition.Instance.DuelCancelDialogCompleteMessage, () => {
						GameModel.Current.SceneChanger.Back ();
					});
				}
			});
		}, TermDefinition.Instance.Back);
	}

	public override void ShowTutorial () {
		UpdateTutorialDuelEntry ();
	}

	public override void HideTutorial () {
		if (DuelEntryTutorialChanged != null) {
			DuelEntryTutorialChanged (null, null, Vector3.zero);
		}
	}

	private bool IsRegisterReady () {
		var cardIds = deckUnitView.GetEditingUnitOnDeck().GetCardIds (CardCharacter.Role.ATTACK);
		var count = cardIds.Count (p => p.HasValue);
		return (1 <= count);
	}

	/// <summary>
	/// Polls once per frame until a listener subscribes, because the listener may attach after
	/// Initialize starts this coroutine.
	/// </summary>
	IEnumerator CheckTutorialDuelEntry () {
		if (!GameModel.Current.Duel.IsTutorial) {
			yield break;
		}
		while (DuelEntryTutorialChanged == null) {
			yield return null;
		}
		UpdateTutorialDuelEntry ();
		yield break;
	}

	/// <summary>
	/// Clears any hint first, then either shows an arrow 38 units above the entry button plus a
	/// balloon when at least one attack card is set, or a ready balloon when the deck is not set.
	/// Otherwise nothing is left shown. Both are placed at the button's z minus 1.
	/// </summary>
	public void UpdateTutorialDuelEntry () {

		if (!GameModel.Current.Duel.IsTutorial) {
			return;
		}
		if (DuelEntryTutorialChanged == null) {
			return;
		}
		var text = string.Empty;
		var z = (duelCardDeckView.DuelEntryButton.transform.position).z - 1;

		DuelEntryTutorialChanged (null, null, Vector3.zero);
		if (IsRegisterReady ()) {
			var balloonPositionArrow = duelCardDeckView.DuelEntryButton.transform.position;
			balloonPositionArrow.z = z;
			balloonPositionArrow.y += 38;
			DuelEntryTutorialChanged (TutorialType.Arrow, null, balloonPositionArrow);

			text = TermDefinition.Instance.TutorialDuelEntryBalloonMessage;
			DuelEntryTutorialChanged (TutorialType.Goddess, text, TutorialViewModel.DefaultBalloonPosision (z));
		} else if (!deckUnitView.IsDeckSet ()) {
			text = TermDefinition.Instance.TutorialDuelEntryReadyBalloonMessage;
			DuelEntryTutorialChanged (TutorialType.Goddess, text, TutorialViewModel.DefaultBalloonPosision (z));
		}
	}

	public void OnChangeDeckIndex (Unit editingUnit, System.Action onSuccess) {
		//not support
	}

	public void OnChangeCardRole (Unit editingUnit, CardCharacter.Role nextCardRole) {
		//not support
	}	

	/// <summary>
	/// Returns false but still invokes onSuccess, so a caller waiting on that callback continues.
	/// </summary>
	public bool OnValidateAndSaveUnit (Unit editingUnit, System.Action onSuccess) {
		CustomDebug.Log (string.Format ("Warning: {0} doesn't support OnValidateAndSaveUnit. This just return false, yet call onSuccess", this.name));
		if (onSuccess != null) onSuccess ();
		return false;
	}
}
