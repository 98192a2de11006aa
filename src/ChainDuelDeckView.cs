/*
 * Hosts the order change button on the chain duel deck screen and opens the order change panel
 * when the chain duel state allows it. Initialize stores the controller's unit sync and entry
 * check delegates, which the button handler runs before the panel is filled and opened.
 */
using System;
using Solleren.TSS.Models;
using EZGUI;
using UnityEngine;

public class ChainDuelDeckView : MonoBehaviour
{
    [SerializeField] private ChainDuelOrderChangePanel chainDuelOrderChangePanel;
    [SerializeField] private CommonUIButton changeOrderButton;

    private DuelModel duelModel;
    private Action updateUnits;
    private CheckEntry checkEntry;

    public void Initialize(DuelModel duelModel, CardModelBase cardModel, Action updateUnits, CheckEntry checkEntry)
    {
        this.duelModel = duelModel;
        this.updateUnits = updateUnits;
        this.checkEntry = checkEntry;
        changeOrderButton.Text = TermDefinition.Instance.ChainDuelOrderChange;
        changeOrderButton.SetInputDelegate(OnChangeOrderButton);
        Utility.SetActiveRecursively(gameObject, duelModel.ChainDuel != null);
        // The panel is hidden after the recursive activation, which would otherwise turn it on
        // along with its parent.
        Utility.SetActive(chainDuelOrderChangePanel.gameObject, false);
        
        // Passes true as the deck view flag, so the panel hides its own deck button, and passes no
        // submit callback.
        chainDuelOrderChangePanel.Initialize(duelModel, cardModel, true, null);
    }

    private void OnChangeOrderButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The finished check comes first, then the entry check, then the controller's
            // validation; each failure shows its own message and leaves the panel closed.
            if (GameModel.Current.Duel.ChainDuel.IsChainDuelFinished())
            {
                GameModel.Current.ShowOkDialog(TermDefinition.Instance.ChainDuelChangeOrderAfterPeriodMessage);
            }
            else if (!duelModel.ChainDuel.IsEntry())
            {
                GameModel.Current.ShowOkDialog(TermDefinition.Instance.ChainDuelOrderChangeErrorMessage);
            }
            else
            {
                // Initialized because a null checkEntry skips the call that would assign it.
                string errorMessage = string.Empty;
                bool canChange = checkEntry == null ? true : checkEntry(out errorMessage);
                if (canChange)
                {
                    if (updateUnits != null)
                    {
                        // Unit sync runs before SetParams, so the panel reads the latest editing
                        // decks.
                        updateUnits();
                    }
                    chainDuelOrderChangePanel.SetParams();
                    chainDuelOrderChangePanel.Open();
                }
                else
                {
                    GameModel.Current.ShowOkDialog(errorMessage);
                }
            }
        }
    }

    public delegate bool CheckEntry(out string errorMessage);
}
