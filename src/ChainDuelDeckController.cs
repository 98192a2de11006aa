/*
 * Drives the chain duel deck editing screen. It binds the chain duel and card models into the
 * shared deck, unit and chain duel views, keeps each editing deck's attack cards in the model as
 * the player edits, and turns those decks into registration or dissolve requests. Initialize wires
 * callbacks before the views start, and the views call back into CheckEntry,
 * UpdateCardListDeckSetStatus and the IDeckViewEvent methods. Most paths first copy the on-screen
 * unit's attack-role card ids into the current editing deck with SetEditingDeckCards, so later
 * checks see the latest edits. Confirm dialogs wrap each server call, and successful calls end
 * with SceneChanger.Back.
 */
using EZGUI;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

public class ChainDuelDeckController : DuelDeckControllerBase, IDeckViewEvent
{
    #region Custom Variables

    [SerializeField]
    public ChainDuelDeckView chainDuelDeckView;

    #endregion

    /// <summary>
    /// Read on each access, so it follows whatever chain duel the current game model holds.
    /// </summary>
    private ChainDuel chainDuel { get { return GameModel.Current.Duel.ChainDuel; } }

    /// <summary>
    /// Supplies the models for this screen: the chain duel card collection, the world map, and a
    /// detail status of the duel type.
    /// </summary>
    protected override void SetModels()
    {
        CardModel = GameModel.Current.ChainDuelCard;
        MapModel = GameModel.Current.WorldMap;
        CardDetailViewStatus = new CardDetailViewStatus(Solleren.TSS.Models.Card.CardDetailType.Duel);
    }

    protected override void Initialize()
    {
        base.Initialize();

        // Update Units' move type
        CardModel.Units.UpdateMoveType(CardModel.BattleQueue);

        // For displaying saved deck when change editing deck index
        GameModel.Current.Duel.ChainDuel.OnChangeEditingDeckIndex = OnChangedEditingDeckIndex;
        // Registers a disposal that clears the handler, so the chain duel model stops calling into
        // this controller once the controller's disposables are disposed.
        this.AddDisposable(GameModel.Current.Duel.ChainDuel, x => x.OnChangeEditingDeckIndex = null);

        // Editing decks are cleared before any view is built, so no view sees edits left from an
        // earlier visit.
        GameModel.Current.Duel.ChainDuel.ClearEditingDecks();
        IsVillageDeckController = false;

        // The sort config is set before BeginDeckView, so the first card list it builds already
        // uses it.
        deckView.SortConf = CreateDuelDeckSortConfig();
        deckView.BeginDeckView(DeckView.DeckType.CHAIN_DUEL, CardModel, null, OnTapCardCallBack);
        // Passes UpdateCardListDeckSetStatus and CheckEntry as delegates, so the order change
        // button reruns the same sync and validation as this screen.
        chainDuelDeckView.Initialize(GameModel.Current.Duel, CardModel, UpdateCardListDeckSetStatus, CheckEntry);
        deckUnitView.Initialize(this, this, deckView, false, true);
        // The cost limit comes from the duel, which is the same value DuelCostCheck compares
        // against.
        deckUnitView.DeckCostLimit = GameModel.Current.Duel.MaxCost;
        // Runs once now, so card locks match the current deck before any input.
        UpdateCardListDeckSetStatus();

        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    /// <summary>
    /// Maps an editing deck index to the card model's current unit. An index past the editing deck
    /// count falls back to 0: with 3 editing decks, index 2 selects unit 2 and index 3 selects unit
    /// 0.
    /// </summary>
    private void OnChangedEditingDeckIndex(int index)
    {
        if (index < GameModel.Current.Duel.ChainDuel.GetEditingDecks().Count)
        {
            CardModel.CurrentUnitId = index;
        }
        else
        {
            CardModel.CurrentUnitId = 0;
        }
    }

    protected override void OnSortButtonPressed()
    {
        deckView.CreateSortDialog();
    }

    /// <summary>
    /// A total equal to MaxCost passes. With MaxCost 100, cards costing 60 and 40 give 100 and are
    /// allowed, while a total of 101 fails.
    /// </summary>
    private bool DuelCostCheck(IEnumerable<int?> ids)
    {
        return CardModel.GetTotalCost(ids) <= GameModel.Current.Duel.MaxCost;
    }

    /// <summary>
    /// True when at least one editing deck exceeds the duel's cost, not only the current one.
    /// </summary>
    private bool IsEditingDeckCostOver()
    {
        return chainDuel.GetEditingDecks().Any(d => !DuelCostCheck(d.CardId));
    }

    /// <summary>
    /// Syncs the on-screen deck first, then checks cost before emptiness, so decks with both
    /// problems report the cost message. errorMessage is null only on success.
    /// </summary>
    protected override bool CheckEntry(out string errorMessage)
    {
        chainDuel.SetEditingDeckCards(
            deckUnitView.GetEditingUnitOnDeck()
                .GetCardIds(CardCharacter.Role.ATTACK).ToList());

        if (IsEditingDeckCostOver())
        {
            errorMessage = TermDefinition.Instance.DuelCardCostOverMessage;
            return false;
        }

        else if (chainDuel.HasEmptyEditingDeck())
        {
            errorMessage = TermDefinition.Instance.CantHaveEmptyChainDuelDeck;
            return false;
        }
        errorMessage = null;
        return true;
    }

    /// <summary>
    /// Syncs the on-screen deck and the chain duel units, then refreshes card locks. Every card in
    /// any editing deck is passed to LockCard with false, and afterwards the cards of the current
    /// deck get true.
    /// </summary>
    public void UpdateCardListDeckSetStatus()
    {
        chainDuel.SetEditingDeckCards(
            deckUnitView.GetEditingUnitOnDeck()
                .GetCardIds(CardCharacter.Role.ATTACK).ToList());
        chainDuel.UpdateChainDuelUnits();

        List<DuelDeck> decks = chainDuel.GetEditingDecks();
        foreach (DuelDeck deck in decks)
        {
            foreach (CardCharacter card in deck.GetDeckCards(CardModel.Cards))
            {
                deckView.CardList.LockCard(card.CardId, false);
            }
        }

        // This pass runs after the unlock pass, so a card present in both the current deck and
        // another editing deck ends with true.
        var currentDeck = chainDuel.GetCurrentEditingDeck();
        foreach (CardCharacter card in currentDeck.GetDeckCards(CardModel.Cards))
        {
            deckView.CardList.LockCard(card.CardId, true);
        }
        deckView.UpdateCardList();
    }

    protected override bool IsDeckChanged()
    {
        return chainDuel.IsEditingDecksChanged();
    }

    protected override void RegisterDuel()
    {
        List<DuelDeck> decks = chainDuel.GetEditingDecks();
        // The change-cards wording is used only when the duel is already entered and the decks
        // differ; a first entry or unchanged decks use the plain entry text.
        var message = chainDuel.IsEntry() && chainDuel.IsEditingDecksChanged() ? TermDefinition.Instance.DuelEntryChangeCardDialogMessage : TermDefinition.Instance.DuelEntryDialogMessage;

        if (chainDuel.HasIncompleteDeck())
        {
            // The bracketed hex value is a colour tag, so the incomplete-deck warning shows in a
            // different colour from the rest of the message.
            message += "\n\n[#FF3C3C]" + TermDefinition.Instance.HasIncompleteChainDuelDeck;
        }

        if (chainDuel.IsCollaboBonusEnabled)
        {
            message += "\n\n" + chainDuel.GetCollaboBonusMessage(decks);
        }

        GameModel.Current.ShowConfirmDialog(
            message,
            () =>
            {
                // decks was read before the dialog opened, and that same list is what is sent
                // here.
                GameModel.Current.Duel.RegisterChainDuel(decks)
                    .OnComplete(r =>
                    {
                        // On error nothing further happens: the editing decks stay unapplied and
                        // the screen stays open.
                        if (r.Error == null)
                        {
                            // Checked before ApplyEditingDecks, so it still compares the edits
                            // with the decks as they stood before this registration.
                            if (chainDuel.IsEditingDecksChanged())
                            {
                                CardModel.Cards.Invalidate(); // Update card's level and status
                            }
                            chainDuel.ApplyEditingDecks();
                            // A server message, when present, is shown first, and going back waits
                            // for its OK.
                            if (r.Result.Message != null)
                            {
                                GameModel.Current.ShowOkDialog(r.Result.Message, () => GameModel.Current.SceneChanger.Back());
                            }
                            else
                            {
                                GameModel.Current.SceneChanger.Back();
                            }
                        }
                    });
            },
            TermDefinition.Instance.Back
            );
    }


    /// <summary>
    /// Asks for confirmation, dissolves the chain duel, and only on success shows a completion
    /// dialog whose OK goes back.
    /// </summary>
    protected override void DissolveDuel()
    {
        GameModel.Current.ShowConfirmDialog(
            TermDefinition.Instance.DuelCancelDialogMessage,
            () =>
            {
                GameModel.Current.Duel.DissolveChainDuel()
                    .OnComplete(r =>
                    {
                        if (r.Error == null)
                            GameModel.Current.ShowOkDialog(
                                TermDefinition.Instance.DuelCancelDialogCompleteMessage,
                                () => GameModel.Current.SceneChanger.Back()
                                );
                    });
            },
            TermDefinition.Instance.Back);
    }

    #region IDeckViewEvent
    /// <summary>
    /// Saves the unit being edited into the current editing deck and moves to the next deck only if
    /// no editing deck is over cost. Otherwise it shows the cost message, stays on the same deck
    /// and does not call onSuccess.
    /// </summary>
    public void OnChangeDeckIndex(Unit editingUnit, Action onSuccess)
    {
        chainDuel.SetEditingDeckCards(editingUnit
            .GetCardIds(CardCharacter.Role.ATTACK)
            .ToList());
        if (!IsEditingDeckCostOver())
        {
            // Runs before the move, while the deck just edited is still current, so that deck's
            // cards are synced again from the unit view.
            UpdateCardListDeckSetStatus();
            chainDuel.MoveToNextEditingDeck();
            // After the move, the unit view shows the saved unit for the new current unit id and
            // the formation of the newly current deck.
            deckUnitView.RefreshDeck(GetSavedUnitByCurrentUnitId());
            deckUnitView.UpdateFormation(GameModel.Current.Master.GetFormationMasterFindOrFirst(chainDuel.GetCurrentEditingDeck().FormationId));
            deckView.UpdateCardList();
            if (onSuccess != null)
            {
                onSuccess();
            }
        }
        else
        {
            GameModel.Current.ShowOkDialog(TermDefinition.Instance.DuelCardCostOverMessage);
        }
    }
    public void OnChangeCardRole(Unit editingUnit, CardCharacter.Role cardRole)
    {
        // not implemented
    }
    /// <summary>
    /// Does not validate or save. It logs, still calls onSuccess, and returns false, so callers see
    /// a failure result even though their success action ran.
    /// </summary>
    public bool OnValidateAndSaveUnit(Unit editingUnit, Action onSuccess)
    {
        CustomDebug.Log($"Warning: {name} doesn't support OnValidateAndSaveUnit. This just return false, yet call onSuccess");
        if (onSuccess != null)
        {
            onSuccess();
        }
        return false;
    }
    #endregion IDeckViewEvent
}
