/*
 * Shows when the next chain duel takes place, or a finished message in a smaller font when there
 * is no next date, and opens the tournament table web page from its button.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using EZGUI;
using Solleren.TSS.Models;

public class ChainDuelNextDuelView : MonoBehaviour
{
    private const int normalNextDuelTimeCharacterSize = 16;
    private const int finishedNextDuelTimeCharacterSize = 12;

    [SerializeField]
    private SpriteText nextDuelTimeText;

    [SerializeField]
    private CommonUIButton playTableButton;

    public void Initialize()
    {
        playTableButton.Text = TermDefinition.Instance.DuelPlayTable;
        playTableButton.SetInputDelegate(OnPlayTableButton);
    }

    /// <summary>
    /// A null date means no further duel. For example, a date string d is shown as NextDuel, Colon,
    /// then d at size 16, while null shows FinishedNextChainDuel at size 12.
    /// </summary>
    public void SetParams(string nextDate)
    {
        if (nextDate == null)
        {
            nextDuelTimeText.SetCharacterSize(finishedNextDuelTimeCharacterSize);
            nextDuelTimeText.Text = TermDefinition.Instance.FinishedNextChainDuel;
        }
        else
        {
            nextDuelTimeText.SetCharacterSize(normalNextDuelTimeCharacterSize);
            nextDuelTimeText.Text = TermDefinition.Instance.NextDuel + TermDefinition.Instance.Colon + nextDate;
        }
    }

    void OnPlayTableButton(ref POINTER_INFO ptr)
    {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebView.OpenWebView("/chainduel/tournament.php");
        }
    }

}
