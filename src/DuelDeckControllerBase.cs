/*
 * Adds duel entry handling to the generic deck controller. Initialize wires the duel card deck
 * view's entry, cancel, sort and exit events to handlers that defer to abstract checks and actions
 * a subclass supplies. Entry runs CheckEntry, then either RegisterDuel or an error dialog. Cancel
 * dissolves only when the duel model allows it. Exit asks for confirmation only when IsDeckChanged
 * reports a change, and otherwise goes back directly.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;

public abstract class DuelDeckControllerBase : DeckControllerBase {
	[SerializeField]
	public DuelCardDeckView duelCardDeckView;

	protected abstract void OnSortButtonPressed ();
	protected abstract bool CheckEntry (out string errorMessage);
	protected abstract bool IsDeckChanged ();
	protected abstract void RegisterDuel ();
	protected abstract void DissolveDuel ();

	/// <summary>
	/// Subclasses overriding Initialize must call this so the view is initialized and its four
	/// events are subscribed.
	/// </summary>
	protected override void Initialize () {
		base.Initialize ();
		this.duelCardDeckView.Initialize ();
		this.duelCardDeckView.OnDuelEntryButtonPressed += OnDuelEntryButtonPressed;
		this.duelCardDeckView.OnDuelCancelButtonPressed += OnDuelCancelButtonPressed;
		this.duelCardDeckView.OnSortButtonPressed += OnSortButtonPressed;
		this.duelCardDeckView.OnExitButtonPressed += OnExitButtonPressed;
	}

	/// <summary>
	/// Card validity here rests only on the inherited card type check.
	/// </summary>
	public override bool IsUnitValid(int cardId, out string message) {
		return CheckCardType (cardId, out message);
	}

	void OnDuelEntryButtonPressed () {
		string errorMessage;
		if (CheckEntry (out errorMessage)) {
			RegisterDuel ();
		} else {
			GameModel.Current.ShowOkDialog (errorMessage);
		}
	}

	void OnDuelCancelButtonPressed () {
		if (GameModel.Current.Duel.IsDissolveDuel ()) {
			DissolveDuel ();
		} else {
			GameModel.Current.ShowOkDialog (TermDefinition.Instance.DuelNotDissolveMessage);
		}
	}

	public void OnExitButtonPressed () {
		if (IsDeckChanged ()) {
			GameModel.Current.ShowConfirmDialog (
				TermDefinition.Instance.DuelReturnWarningDialogMessage, 
				() => {
					GameModel.Current.SceneChanger.Back ();
				});
		} else {
			GameModel.Current.SceneChanger.Back ();
		}
	}

	/// <summary>
	/// Six sort entries are stored under the SortDuel key; their Type values are passed as they
	/// stand, in this order.
	/// </summary>
	protected SortConfig CreateDuelDeckSortConfig () {
		return new SortConfig() { 
			ProfKey = "SortDuel", 
			OrderList = new OrderSetting[] {
				new OrderSetting () { Type = 0 },
				new OrderSetting () { Type = 15 },
				new OrderSetting () { Type = 7 },
				new OrderSetting () { Type = 20 },
				new OrderSetting () { Type = 19 },
				new OrderSetting () { Type = 3 },
			}
		};
	}
}
