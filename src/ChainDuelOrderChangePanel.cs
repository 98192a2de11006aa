/*
 * Runs the chain duel order change dialog. Initialize wires text and buttons once, SetParams
 * refreshes the panel from the duel model each time it is shown, and Open and Close toggle it.
 * Edits reported by the order view set isConfirmNeeded, which makes closing ask before discarding
 * them. Submitting sends the order view's decks as a chain duel registration and moves to the
 * chain duel scene on success; the deck button leaves for the deck editing scene after
 * confirmation.
 */
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class ChainDuelOrderChangePanel : MonoBehaviour
{
    [SerializeField] private CommonPanelBackground background;
    [SerializeField] private SpriteText orderChangeMessage;
    [SerializeField] private SpriteText opponentName;
    [SerializeField] private CommonUIButton deckButton;
    [SerializeField] private CommonUIButton submitButton;
    [SerializeField] private CommonUIButton closeButton;
    [SerializeField] private ChainDuelOrderChangeFormationView chainDuelOrderChangeFormationView;
    [SerializeField] private ChainDuelOrderView chainDuelOrderView;

    private DuelModel duelModel;
    private bool isDeckView;
    /// <summary>
    /// Set by the order view's change callback, and reset on Initialize and on each SetParams.
    /// </summary>
    private bool isConfirmNeeded;
    /// <summary>
    /// Optional; invoked after a successful submit, before the result dialog.
    /// </summary>
    private Action onDeckSubmit;

    #region private
    private const float buttonPositionX = 40f;
    private const float buttonPositionXWide = 73f;
    #endregion
    
    public void Initialize(DuelModel duelModel, CardModelBase cardModel, bool isDeckView, Action onDeckSubmit)
    {
        this.duelModel = duelModel;
        this.isDeckView = isDeckView;
        this.isConfirmNeeded = false;
        this.onDeckSubmit = onDeckSubmit;

        // Initialize panel
        chainDuelOrderView.Initialize(duelModel, cardModel);

        // Initialize button & label
        background.Title = TermDefinition.Instance.ChainDuelOrderChangeLabel;
        orderChangeMessage.Text = TermDefinition.Instance.ChainDuelOrderChangeMessage;
        deckButton.Text = TermDefinition.Instance.ChainDuelOrderChangeDeckButton;
        deckButton.SetInputDelegate(OnDeckButton);
        submitButton.Text = TermDefinition.Instance.ChainDuelConfirmOrder;
        submitButton.SetInputDelegate(OnSubmitButton);
        closeButton.Text = TermDefinition.Instance.Back;
        closeButton.SetInputDelegate(OnCloseButton);
    }

    public void SetParams()
    {
        // With no chain duel the panel closes instead of filling.
        if (duelModel.ChainDuel == null)
        {
            Close();
            return;
        }
        isConfirmNeeded = false;
        // isDeckView true hides the deck button, which would otherwise change to the ChainDuelDeck
        // scene.
        HideDeckButton(isDeckView);
        Utility.SetActiveRecursively(chainDuelOrderChangeFormationView.gameObject, false);
        // Any change the order view reports marks the panel as needing confirmation before it
        // closes.
        chainDuelOrderView.SetParams(() => { isConfirmNeeded = true; });

        // With no next opponent the name label is cleared.
        opponentName.Text = duelModel.ChainDuel.NextOpponent != null ?
            string.Format(TermDefinition.Instance.ChainDuelOrderChangeOpponentName, duelModel.ChainDuel.NextOpponent.Name) :
            string.Empty;     
    }

    public void Open()
    {
        Utility.SetActive(gameObject, true);
        // The background's own close button is hidden, leaving closeButton as the way out, and
        // that button asks for confirmation when needed.
        background.CloseButton.Hide(true);
    }
    
    public void Close()
    {
        Utility.SetActive(gameObject, false);
    }

    /// <summary>
    /// With the deck button shown, close moves to x -73 and submit to 73. With it hidden, they use
    /// -40 and 40.
    /// </summary>
    private void HideDeckButton(bool hide)
    {
        Utility.SetActiveRecursively(deckButton.gameObject, !hide);
        closeButton.transform.localPosition = VecUtility.SetX(closeButton.transform.localPosition, !hide ? -73.0f : -40.0f);
        submitButton.transform.localPosition = VecUtility.SetX(closeButton.transform.localPosition, !hide ? ChainDuelOrderChangePanel.buttonPositionXWide : ChainDuelOrderChangePanel.buttonPositionX);
    }

    private void OnDeckButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Accepting closes the panel and changes to the ChainDuelDeck scene; declining keeps
            // the panel and its edits.
            GameModel.Current.Dialog.ShowAcceptDeclineDialog(TermDefinition.Instance.ChainDuelOrderChangeDestructionMessage,
                () =>
                {
                    Close();
                    GameModel.Current.SceneChanger.Change("ChainDuelDeck");
                });
        }
    }

    private void OnSubmitButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.Dialog.ShowAcceptDeclineDialog(TermDefinition.Instance.ChainDuelOrderChangeConfirmationMessage,
                () =>
                {
                    // Decks are read from the order view when the player accepts, not when the
                    // button was tapped.
                    List<DuelDeck> editingDecks = chainDuelOrderView.GetEditingDeck();
                    GameModel.Current.Duel.RegisterChainDuel(editingDecks)
                        .OnComplete(t =>
                        {
                            // On error nothing happens and the panel stays open.
                            if (t.Error == null)
                            {
                                if (onDeckSubmit != null)
                                {
                                    onDeckSubmit();
                                }
                                // Moving to the ChainDuel scene waits for the player's OK on the
                                // server message.
                                GameModel.Current.ShowOkDialog(t.Result.Message,
                                    () => GameModel.Current.SceneChanger.Change("ChainDuel"));
                            }
                        });
                });
        }
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Without changes the panel closes at once; with changes it closes only if the player
            // accepts discarding them.
            if (isConfirmNeeded)
            {
                GameModel.Current.Dialog.ShowAcceptDeclineDialog(TermDefinition.Instance.ChainDuelOrderChangeDestructionMessage, () => Close());
            }
            else
            {
                Close();
            }
        }
    }
}
