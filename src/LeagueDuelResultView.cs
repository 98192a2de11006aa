/*
 * Shows one league duel round's result panel: a title with the round number, the team score, one
 * row per member match, then a timed reveal ending in a victory or defeat banner. SetData brings
 * the panel in, fills the text, disables Next and starts the reveal coroutine. Next stays disabled
 * until something calls SetNextButtonState(true), such as LeagueDuelResultAnimation. Next
 * dismisses the panel and raises OnNextClick. The close button asks for confirmation, then raises
 * OnCloseClick followed by OnNextClick. The log button opens the duel's detail page in a web view.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class LeagueDuelResultView : MonoBehaviour
{
    [SerializeField]
    private EZGUI.SpriteText leagueTitle;
    [SerializeField]
    private EZGUI.UIButton logButton;
    [SerializeField]
    private EZGUI.UIButton nextButton;
    [SerializeField]
    private List<GameObject> memberResults;
    [SerializeField]
    private LeagueTeamResultView teamResult;
    [SerializeField]
    private Animation resultAnimation;
    [SerializeField]
    private Animation victoryAnimation;
    [SerializeField]
    private Animation defeatedAnimation;
    [SerializeField]
    private EZGUI.UIButton panelCloseButton;

    /// <summary>
    /// Fetched on the first SetData. The Next and close handlers dismiss it, so they depend on
    /// SetData having run first.
    /// </summary>
    private EZGUI.UIPanel leagueResultPanel;

    public Action OnNextClick;
    public Action OnCloseClick;

    private void Awake()
    {
        logButton.SetInputDelegate(OnLogButton);
        nextButton.SetInputDelegate(OnNextButton);
        panelCloseButton.SetInputDelegate(OnCloseButton);
    }

    // Reset materials to original
    private void OnDisable()
    {
        // Sets the tint alpha of both banner texts to 0, so the next showing starts with the
        // banners hidden.
        var victory = victoryAnimation.transform.FindChild("Text");
        victory.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.0f));
        var defeated = defeatedAnimation.transform.FindChild("Text");
        defeated.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.0f));
    }

    public void SetData(DuelReport duelReport, bool isShowLog)
    {
        if (! leagueResultPanel)
        {
            leagueResultPanel = GetComponent<EZGUI.UIPanel>();
        }
        leagueResultPanel.BringIn();

        // The duel id is stored on the button, and OnLogButton reads it back as the report id.
        logButton.data = duelReport.DuelId;
        logButton.controlIsEnabled = isShowLog;

        SetNextButtonState(false);
        logButton.Text = TermDefinition.Instance.DuelDetailLog;
        // Next reads Close only for the last report whose league results are null or empty. In
        // every other case it reads Next.
        if (duelReport.IsLastReport && (duelReport.LeagueDuelReport.LeagueResults == null || duelReport.LeagueDuelReport.LeagueResults.Count == 0))
        {
            nextButton.Text = TermDefinition.Instance.Close;
        }
        else
        {
            nextButton.Text = TermDefinition.Instance.Next;
        }

        var report = duelReport.LeagueDuelReport;
        this.leagueTitle.Text = report.LeagueTitle + "  " + string.Format(TermDefinition.Instance.DuelRoundFormat, report.RoundNumber);

        SetTeamResultData(teamResult, report.OwnTeamName, report.OpponentTeamName, report.WinCount.ToString(), report.LoseCount.ToString());
        SetMemberResults(duelReport.LeagueDuelReport.MatchResults);

        // A tie, where WinCount equals LoseCount, does not count as a victory, so it plays the
        // defeat animation.
        StartCoroutine(StartAnimation(report.WinCount > report.LoseCount));
    }

    /// <summary>
    /// Writes into memberResults by index, so results[i] goes to the i-th row. Each match shows a
    /// nought for the side that won and a cross for the other.
    /// </summary>
    private void SetMemberResults(List<MatchResult> results)
    {
        for (int i = 0; i < results.Count; i++)
        {
            var result = memberResults[i].GetComponent<LeagueTeamResultView>();

            var match = results[i];
            string myResult = match.IsWin ? TermDefinition.Instance.Nought : TermDefinition.Instance.Cross;
            string foeResult = match.IsWin ? TermDefinition.Instance.Cross : TermDefinition.Instance.Nought;

            SetTeamResultData(result, match.OwnTeamMember, match.OpponentTeamMember, myResult, foeResult);
        }
    }

    private void SetTeamResultData(LeagueTeamResultView view, string allyName, string foeName, string allyScore, string foeScore)
    {
        string scoreStr = allyScore + " - " + foeScore;
        view.SetData(allyName, foeName, scoreStr);
    }

    /// <summary>
    /// Rows are revealed 0.4 s apart. The team result follows 0.5 s after the last row, and the
    /// banner 0.5 s after that. With three rows, the team result plays at 1.7 s and the banner at
    /// 2.2 s. The loop covers every entry in memberResults, not only those filled by
    /// SetMemberResults.
    /// </summary>
    private IEnumerator StartAnimation(bool isVictory)
    {
        foreach (var obj in memberResults)
        {
            yield return new WaitForSeconds(0.4f);
            obj.GetComponent<Animation>().Play();
        }
        yield return new WaitForSeconds(0.5f);
        resultAnimation.Play();

        yield return new WaitForSeconds(0.5f);
        if (isVictory)
        {
            victoryAnimation.Play();
        }
        else
        {
            defeatedAnimation.Play();
        }
    }

    public void SetNextButtonState(bool isEnabled)
    {
        nextButton.controlIsEnabled = isEnabled;
    }

    private void OnLogButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
            return;

        // Disabled as soon as the tap is handled, so further taps on the log button do nothing.
        logButton.controlIsEnabled = false;

        var reportId = (int)ptr.targetObj.Data;
        var param = new Dictionary<string, string>
        {
            { "id", reportId.ToString() },
            { "from_unity", "true" }
        };

        // Closes the current web view before opening the detail page. The parameters pass the
        // report id as id and set from_unity to true.
        GameModel.Current.WebViewController.Close();
        GameModel.Current.WebView.OpenWebView("/pvp_league/detail.php", param, null);
    }

    private void OnNextButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
            return;

        leagueResultPanel.Dismiss();

        if (OnNextClick != null)
        {
            OnNextClick.Invoke();
        }
    }

    private void OnCloseButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
            return;

        // 全てのリザルトを閉じるかの確認ダイアログを表示
        GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.DuelConfirmCloseAllReport, CloseAllLeagueDuelReport);
    }

    /// <summary>
    /// Runs as the confirm dialog's callback. It raises OnCloseClick before OnNextClick, and skips
    /// either one if it is unset.
    /// </summary>
    private void CloseAllLeagueDuelReport()
    {
        leagueResultPanel.Dismiss();

        if (OnCloseClick != null)
        {
            OnCloseClick.Invoke();
        }
        if (OnNextClick != null)
        {
            OnNextClick.Invoke();
        }
    }
}
