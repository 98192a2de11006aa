/*
 * Shows the next matching message and, through SetParams, the next match time.
 */
using Solleren.TSS.Models;
using EZGUI;
using UnityEngine;

public class ChainDuelNextMatchingView : MonoBehaviour
{
    [SerializeField] private SpriteText matchingMessage;
    [SerializeField] private SpriteText matchingTime;

    private DuelModel duelModel;

    public void Initialize(DuelModel duelModel)
    {
        this.duelModel = duelModel;
        matchingMessage.Text = TermDefinition.Instance.ChainDuelOrderChangeMatchingMessage;
    }

    /// <summary>
    /// Needs Initialize first, since it reads the stored duel model's next match time.
    /// </summary>
    public void SetParams()
    {
        matchingTime.Text = TermDefinition.Instance.ChainDuelOrderChangeMatchingLabel + duelModel.ChainDuel.NextMatchTime;
    }
}
