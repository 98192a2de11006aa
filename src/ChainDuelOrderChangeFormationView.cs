/*
 * Fills formation labels for the player's first chain duel deck and the next opponent's first
 * deck, using each deck's formation master data. SetParams drives both halves, skips whichever
 * source is missing, and then turns both root objects off.
 */
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class ChainDuelOrderChangeFormationView : MonoBehaviour
{
    [SerializeField] private FormationLabelView ownCard1;
    [SerializeField] private FormationLabelView ownCard2;
    [SerializeField] private FormationLabelView ownCard3;
    [SerializeField] private FormationLabelView opponentCard1;
    [SerializeField] private FormationLabelView opponentCard2;
    [SerializeField] private FormationLabelView opponentCard3;
    [SerializeField] private GameObject ownRoot;
    [SerializeField] private GameObject opponentRoot;

    public void SetParams(DuelModel duelModel)
    {
        if (duelModel.ChainDuel == null)
        {
            return;
        }

        // Only the first deck of each side is shown; a non-null but empty list fails at index 0.
        List<DuelDeck> ownDecks = duelModel.ChainDuel.Decks;
        if (ownDecks != null)
        {
            SetOwnDeckFormation(ownDecks[0]);
        }
        ChainDuelOpponent opponent = duelModel.ChainDuel.NextOpponent;
        if (opponent != null)
        {
            SetOpponentDeckFormation(opponent.Decks[0]);
        }
        // Both roots are deactivated after the labels are set, whatever data was found.
        Utility.SetActiveRecursively(ownRoot, false);
        Utility.SetActiveRecursively(opponentRoot, false);
    }

    /// <summary>
    /// Maps the first three positions of the deck's formation, in order, to the three own labels,
    /// so the master must list at least three positions. Each PositionId is cast to
    /// FormationPositionType, so the two must share numbering.
    /// </summary>
    private void SetOwnDeckFormation(DuelDeck deck)
    {
        if (deck == null)
        {
            return;
        }

        FormationPosition formationPosition = null;
        FormationMaster masterData = GameModel.Current.Master.GetFormationMasterFindOrFirst(deck.FormationId);
        formationPosition = masterData.FormationPositions[0];
        ownCard1.SetParams((DuelModel.FormationPositionType)formationPosition.PositionId);
        formationPosition = masterData.FormationPositions[1];
        ownCard2.SetParams((DuelModel.FormationPositionType)formationPosition.PositionId);
        formationPosition = masterData.FormationPositions[2];
        ownCard3.SetParams((DuelModel.FormationPositionType)formationPosition.PositionId);
    }

    /// <summary>
    /// Same mapping as the own side, applied to the opponent deck type and the opponent labels.
    /// </summary>
    private void SetOpponentDeckFormation(OpponentDuelDeck deck)
    {
        if (deck == null)
        {
            return;
        }

        FormationPosition formationPosition = null;
        FormationMaster masterData = GameModel.Current.Master.GetFormationMasterFindOrFirst(deck.FormationId);
        formationPosition = masterData.FormationPositions[0];
        opponentCard1.SetParams((DuelModel.FormationPositionType)formationPosition.PositionId);
        formationPosition = masterData.FormationPositions[1];
        opponentCard2.SetParams((DuelModel.FormationPositionType)formationPosition.PositionId);
        formationPosition = masterData.FormationPositions[2];
        opponentCard3.SetParams((DuelModel.FormationPositionType)formationPosition.PositionId);
    }
}
