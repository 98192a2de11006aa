/*
 * Shows the player's chain duel rank through a format string, and opens the ranking web page when
 * its button is tapped.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;

public class ChainDuelRankingView : MonoBehaviour
{
    [SerializeField]
    private SpriteText rankingLabel;

    [SerializeField]
    private SpriteText rankingText;

    [SerializeField]
    private CommonUIButton rankingButton;

    public void Initialize()
    {
        rankingLabel.Text = TermDefinition.Instance.DuelRanking;
        rankingButton.Text = TermDefinition.Instance.DuelRanking;
        rankingButton.SetInputDelegate(OnRankingButton);
    }

    public void SetParams(int rank)
    {
        rankingText.Text = string.Format(TermDefinition.Instance.DuelRankOrder, rank);
    }

    private void OnRankingButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebView.OpenWebView("/chainduel/ranking.php");
        }
    }
}
