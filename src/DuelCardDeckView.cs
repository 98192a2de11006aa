/*
 * Drives the duel deck screen's buttons. Initialize fills the labels from TermDefinition, binds a
 * tap handler to each button, and enables entry and cancel from the duel model's state. It must
 * run before any tap, and it also looks up the DeckView that the filter button uses. Every handler
 * except filter only raises a public event and leaves the reaction to subscribers.
 */
using UnityEngine;

using EZGUI;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class DuelCardDeckView : MonoBehaviour {

				[SerializeField]
				private UIButton exitButton;

				[SerializeField]
				private UIButton sortButton;

				[SerializeField]
				private UIButton filterButton;

				[SerializeField]
				private GameObject deckViewGameObject;

				private DeckView deckView;

				[SerializeField]
				private UIPanelManager panelManager;

				[SerializeField]
				private SpriteText titleDeck;

				public event System.Action OnDuelEntryButtonPressed;

				public event System.Action OnDuelCancelButtonPressed;

				public event System.Action OnSortButtonPressed;

				public event System.Action OnExitButtonPressed;

				[SerializeField]
				private UIButton duelEntryButton;

				[SerializeField]
				private UIButton duelCancelButton;

				public UIButton DuelEntryButton {
								get {
												return this.duelEntryButton;
								}
				}

				#region Private Methods

				private void OnDestroy()
				{
								this.exitButton = null;
								this.deckViewGameObject = null;
								this.panelManager = null;
								this.duelEntryButton = null;
								this.duelCancelButton = null;
								this.titleDeck = null;
								this.deckView = null;
				}

				/// <summary>
				/// Sets default labels. Initialize later overwrites the title and the exit text, so
				/// the values set there are the ones shown.
				/// </summary>
				private void InitializeUI()
				{
								this.exitButton.Text = TermDefinition.Instance.Done;
								this.sortButton.Text = TermDefinition.Instance.Sort;
								this.filterButton.Text = TermDefinition.Instance.Filter;
								this.titleDeck.Text = TermDefinition.Instance.Title_Deck;

								this.deckView = this.deckViewGameObject.GetComponent<DeckView>();
				}

				#endregion

				#region Public Methods

				public virtual void Initialize()
				{
								this.InitializeUI();

								/// Sort
								this.sortButton.SetInputDelegate(OnPressSortButton);

								/// Filter
								this.filterButton.SetInputDelegate(OnPressFilterButton);

								this.titleDeck.Text = TermDefinition.Instance.Title_DuelDeck;

								this.duelEntryButton.Text = TermDefinition.Instance.DuelEntryButton;
								this.duelEntryButton.SetInputDelegate(OnRegisterButton);
								// Entry is possible only while the duel model allows it. Cancel
								// also needs an existing registration, so when CanEntry is false
								// both buttons are disabled.
								this.duelEntryButton.controlIsEnabled = GameModel.Current.Duel.CanEntry;

								this.duelCancelButton.Text = TermDefinition.Instance.DuelCancelButton;
								this.duelCancelButton.SetInputDelegate(OnDuelCancelButton);
								this.duelCancelButton.controlIsEnabled = GameModel.Current.Duel.CanEntry && GameModel.Current.Duel.IsRegistered();

								/// Return
								this.exitButton.Text = TermDefinition.Instance.Back;
								this.exitButton.SetInputDelegate(OnDuelReturnButton);
				}
				#endregion

				#region Input Methods

				private void OnPressSortButton(ref POINTER_INFO ptr)
				{
								// Only taps count; other pointer events reaching the delegate are
								// ignored, as in every handler below.
								if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
												return;

								// An event with no subscribers is null, so raising it without this
								// check would throw.
								if (this.OnSortButtonPressed != null)
												this.OnSortButtonPressed();
				}

				private void OnPressFilterButton(ref POINTER_INFO ptr)
				{
								if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
												return;

								// The filter dialog is opened directly rather than through an
								// event, so this needs the DeckView found in InitializeUI.
								this.deckView.CreateFilterDialog(null);
				}

				private void OnDuelReturnButton(ref POINTER_INFO ptr)
				{
								if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
												return;

								if (this.OnExitButtonPressed != null)
												this.OnExitButtonPressed();
				}

				private void OnRegisterButton(ref POINTER_INFO ptr)
				{
								if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
												return;

								if (this.OnDuelEntryButtonPressed != null)
												this.OnDuelEntryButtonPressed();
				}

				private void OnDuelCancelButton(ref POINTER_INFO ptr)
				{
								if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
												return;

								if (this.OnDuelCancelButtonPressed != null)
												this.OnDuelCancelButtonPressed();
				}
				#endregion
}
