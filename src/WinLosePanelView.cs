/*
 * Shows a duel's result panel: a win or lose sprite with its animation and particle effect, a
 * message with rank-point changes, a log button and a next button. SetData loads a report and
 * shows the panel. It leaves the next button disabled and the message hidden until the caller
 * invokes SetNextButtonState(true) and ShowWinLoseMessage. The stored report decides whether the
 * result counts as league, chain or normal. That choice sets the button label, the message
 * contents and the detail page the log button opens in the web view.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

/// <summary>
/// [WEBView]WinLosePanel.PanelPrefabのビュー
/// </summary>
public class WinLosePanelView : MonoBehaviour
{
    /// <summary>
    /// 戦いの結果の画像
    /// </summary>
    [SerializeField]
    private SimpleSprite winLoseSprite;

    /// <summary>
    /// 戦いの結果のテキスト
    /// </summary>
    [SerializeField]
    private SpriteText winLoseMessage;

    /// <summary>
    /// ログボタン
    /// </summary>
    [SerializeField]
    private UIButton logButton;

    /// <summary>
    /// 次へボタン
    /// </summary>
    [SerializeField]
    private UIButton nextButton;

    /// <summary>
    /// 勝利エフェクト
    /// </summary>
    [SerializeField]
    private GameObject winEffect;

    /// <summary>
    /// 次へボタン選択時イベント
    /// </summary>
    public Action OnNextClick;

    /// <summary>
    /// Kept so the button handlers can build the detail request and pick its path after SetData.
    /// </summary>
    private DuelReport _duelReport;
    private UIPanel winLosePanel;

    /// <summary>
    /// 勝利時のスプライトの切り取る範囲
    /// </summary>
    private static readonly Rect winSpriteUVs = new Rect(0.0f, 0.62109375f, 0.5f, 0.19921875f);

    /// <summary>
    /// 負け時のスプライトの切り取る範囲
    /// </summary>
    private static readonly Rect loseSpriteUVs = new Rect(0.5f, 0.62109375f, 0.5f, 0.19921875f);

    private bool IsChainDuelResult
    {
        get { return _duelReport.chainDuelReport != null; }
    }

    private bool IsLeagueDuelResult
    {
        get { return _duelReport.LeagueDuelReport != null; }
    }

    private void Awake()
    {
        this.logButton.SetInputDelegate(this.OnLogButton);
        this.nextButton.SetInputDelegate(this.OnNextButton);
    }

    public void SetData(DuelReport duelReport, bool isShowLog)
    {
        _duelReport = duelReport;

        // The UIPanel component is looked up on first use and cached.
        if (!winLosePanel) { winLosePanel = GetComponent<UIPanel>(); }
        winLosePanel.BringIn();

        // The duel id is attached to the log button. Its enabled state comes straight from
        // isShowLog.
        logButton.data = duelReport.DuelId;
        logButton.controlIsEnabled = isShowLog;

        this.SetNextButtonState(false);

        this.winLoseMessage.Hide(true);

        this.logButton.Text = TermDefinition.Instance.DuelDetailLog;

        // The button reads Close only for the last report, with no rank change and no league
        // report. Any other combination reads Next.
        if (duelReport.IsLastReport &&
            duelReport.IsRankUpOrDown == null &&
            !IsLeagueDuelResult)
        {
            this.nextButton.Text = TermDefinition.Instance.Close;
        }
        else
        {
            this.nextButton.Text = TermDefinition.Instance.Next;
        }

        // Worked example: a present message "Gift" on a normal duel gives "Gift", a line break,
        // then the point-change text. A league result with no present message leaves the message
        // empty.
        string resultMessage = string.Empty;
        if (!string.IsNullOrEmpty(duelReport.PresentMessage))
        {
            resultMessage = resultMessage + duelReport.PresentMessage + TermDefinition.Instance.LineBreak;
        }

        // League results carry no point line. Chain results use the chain rate label in place of
        // the rank-point label.
        if (!IsLeagueDuelResult)
        {
            resultMessage +=
                string.Format(
                    TermDefinition.Instance.DuelPointChangeResult,
                    IsChainDuelResult ? TermDefinition.Instance.ChainDuelRateLabel : TermDefinition.Instance.DuelRankPoint,
                    duelReport.BeforeRankPoint,
                    duelReport.AfterRankPoint);
        }

        this.winLoseMessage.Text = resultMessage;

        SetWinLoseSprite(duelReport.IsVictory);
    }

    public void SetNextButtonState(bool isEnabled)
    {
        this.nextButton.controlIsEnabled = isEnabled;
    }

    public void ShowWinLoseMessage()
    {
        winLoseMessage.Hide(false);
    }

    /// <summary>
    /// 戦いの結果のスプライトを勝利か敗北かで表示を切り替えます
    /// </summary>
    /// <param name="isVictory">true:勝利</param>
    private void SetWinLoseSprite(bool isVictory)
    {
        if (isVictory)
        {
            this.winLoseSprite.SetUVs(winSpriteUVs);
            this.winLoseSprite.GetComponent<Animation>().Play("DuelWin");

            // Particles are cleared in both branches, so a lose result never shows leftovers from
            // an earlier win.
            this.winEffect.GetComponent<ParticleSystem>().Clear();
            this.winEffect.GetComponent<ParticleSystem>().Play();
        }
        else
        {
            this.winLoseSprite.SetUVs(loseSpriteUVs);
            this.winLoseSprite.GetComponent<Animation>().Play("DuelLose");

            this.winEffect.GetComponent<ParticleSystem>().Clear();
            this.winEffect.GetComponent<ParticleSystem>().Stop();
        }
    }

    /// <summary>
    /// ログボタン選択時に処理す
    /// </summary>
    /// <param name="ptr">ポインターの情報</param>
    private void OnLogButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The log button is disabled on the first tap and stays disabled until the next
            // SetData call sets it again.
            this.logButton.controlIsEnabled = false;

            Dictionary<string, string> formData = new Dictionary<string, string>()
            {
                {"id", _duelReport.DuelId.ToString()},
                {"from_unity", "true"}
            };

            // League takes precedence over chain. A report with neither opens the normal PvP
            // detail page.
            var htmlDuelPath = IsLeagueDuelResult ? "/pvp_league/detail.php"
                                                  : IsChainDuelResult
                                                        ? "/chainduel/detail.php"
                                                        : "/pvp/detail.php";
            GameModel.Current.WebView.OpenWebView(htmlDuelPath, formData, null);
        }
    }

    /// <summary>
    /// 次へボタン選択時に処理す
    /// </summary>
    /// <param name="ptr">ポインターの情報</param>
    private void OnNextButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The panel is dismissed before the optional OnNextClick callback runs.
            winLosePanel.Dismiss();
            if (OnNextClick != null) { OnNextClick(); }
        }
    }
}
