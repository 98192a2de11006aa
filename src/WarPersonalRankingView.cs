/*
 * Shows the player's own war rank and score, plus a button that opens the personal ranking page in
 * a web view; Open and Close switch the whole object on or off.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;

public class WarPersonalRankingView : MonoBehaviour
{
    [SerializeField]
    private UIButton personalRankingButton;

    [SerializeField]
    private SpriteText personalRankingLabel;

    [SerializeField]
    private SpriteText personalRankingText;

    [SerializeField]
    private SpriteText scoreText;

    public void SetData(IWarModel model)
    {
        personalRankingButton.Text = TermDefinition.Instance.WarPersonalRanking;

        personalRankingLabel.Text = TermDefinition.Instance.WarAlliancePersonalScore;

        // The button is wired in SetData, so it gets its handler only once SetData has run.
        personalRankingButton.SetInputDelegate(this.OnPersonalRankingButton);
        
        var myRank = model.MyRank;

        // Without a MyRank entry, rank and score both show the Hyphen3 text through the same
        // format strings.
        if (myRank != null)
        {
            personalRankingText.Text = string.Format(TermDefinition.Instance.StrifePointRankingRank, myRank.Rank);

            scoreText.Text = string.Format(TermDefinition.Instance.StrifePointRankingPoint, myRank.Point);
        }
        else
        {
            personalRankingText.Text = string.Format(TermDefinition.Instance.StrifePointRankingRank, TermDefinition.Instance.Hyphen3);

            scoreText.Text = string.Format(TermDefinition.Instance.StrifePointRankingPoint, TermDefinition.Instance.Hyphen3);
        }
    }

    /// <summary>
    /// Virtual; only taps open the page.
    /// </summary>
    protected virtual void OnPersonalRankingButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebView.OpenWebViewWithCloseButton("/war/personal_ranking.php");
        }
    }

    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }
}
