/*
 * Shows the chain duel record and opens the duel history web page when the report button is
 * tapped.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using EZGUI;
using Solleren.TSS.Models;

public class ChainDuelResultView : MonoBehaviour
{
    [SerializeField]
    private SpriteText resultLabel;

    [SerializeField]
    private SpriteText winLossText;

    [SerializeField]
    private CommonUIButton reportButton;

    public void Initialize()
    {
        resultLabel.Text = TermDefinition.Instance.DuelResult;
        reportButton.Text = TermDefinition.Instance.DuelHistory;
        reportButton.SetInputDelegate(OnReportButton);
    }

    public void SetParams(int winCount, int loseCount)
    {
        // The format receives the total first, then wins, then losses. For example, 5 wins and 3
        // losses pass 8, 5, 3.
        winLossText.Text = string.Format(TermDefinition.Instance.TotalWinLoseFormat, winCount + loseCount, winCount, loseCount);
    }

    private void OnReportButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
 	        GameModel.Current.WebView.OpenWebView("/chainduel/list.php");
        }
    }
}
