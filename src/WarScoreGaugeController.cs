/*
 * Drives the war score bar that compares the own and opposing sides' scores, plus the two alliance
 * name labels. Initialize hooks the war model's member-info event to refresh names and the map
 * model's fetch-completed event to refresh scores, then fills the names once. Every UpdateView
 * overload reduces its input to two integers, turns them into the own side's share of the total,
 * and starts a 15-step animation that Update advances once per frame, interpolating the gauge
 * width and both score texts. When an animation finishes, the optional end callback is invoked
 * once.
 */
using UnityEngine;

using System.Collections.Generic;

using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class WarScoreGaugeController : EventDrivenBehavior
{
    /// <summary>
    /// Called with no arguments after an animation's last step, and set through
    /// SetAnimationEndDelegate.
    /// </summary>
    public delegate void AnimationEndDelegate();

    /// <summary>
    /// 自陣連合名テキスト
    /// </summary>
    [SerializeField] private EZGUI.SpriteText warAllianceNameOwn;
    
    /// <summary>
    /// 敵の連合名テキスト
    /// </summary>
    [SerializeField] private EZGUI.SpriteText warAllianceNameOpponent;
    
    /// <summary>
    /// 自陣スコアテキスト
    /// </summary>
    [SerializeField] private EZGUI.SpriteText warAllianceScoreOwn;
    
    /// <summary>
    /// 敵のスコアテキスト
    /// </summary>
    [SerializeField] private EZGUI.SpriteText warAllianceScoreOpponent;

    /// <summary>
    /// 自陣のスコアゲージ
    /// </summary>
    [SerializeField] private EZGUI.SimpleSprite warAllianceScoreGaugeOwn;

    /// <summary>
    /// 自陣のスコアゲージ(影)
    /// </summary>
    [SerializeField] private EZGUI.SimpleSprite warAllianceScoreGaugeOwnShadow;

    /// <summary>
    /// 戦争モデル
    /// </summary>
    private WarModel warModel
    {
        get;
        set;
    }

    /// <summary>
    /// マップモデル
    /// </summary>
    private WarMapModel mapModel
    {
        get;
        set;
    }

    /// <summary>
    /// アニメーション中フラグ
    /// </summary>
    private bool isAnimating
    {
        get;
        set;
    }

    /// <summary>
    /// アニメーションの経過フレーム数
    /// </summary>
    private float animationFrameCount
    {
        get;
        set;
    }

    /// <summary>
    /// 現在の自陣スコア
    /// </summary>
    private int currentOwnScore;
    
    /// <summary>
    /// 現在の敵スコア
    /// </summary>
    private int currentOpponentScore;

    /// <summary>
    /// 変化後のスケールX値アニメーションカーブ
    /// </summary>
    private AnimationCurve curveScaleX
    {
        get;
        set;
    }
    
    /// <summary>
    /// 変化後の自陣スコアアニメーションカーブ
    /// </summary>
    private AnimationCurve curveOwnScore
    {
        get;
        set;
    }
    
    /// <summary>
    /// 変化後の敵スコアアニメーションカーブ
    /// </summary>
    private AnimationCurve curveOpponentScore
    {
        get;
        set;
    }

    /// <summary>
    /// アニメーション終了デリゲート
    /// </summary>
    private AnimationEndDelegate animationEndDel
    {
        get;
        set;
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    public void Initialize()
    {
        // Must run before any event can reach this view, since UpdateAllianceInfo and OnMapUpdated
        // read the warModel and mapModel set here.
        this.warModel = GameModel.Current.War;
        this.mapModel = this.warModel.MapModel;
        this.warModel.OnMemberInfoUpdated += this.UpdateAllianceInfo;
        // Each subscription is paired with a lambda given to AddDisposable that removes it again,
        // so both handlers are detached together with this behaviour's other disposables.
        this.AddDisposable(
            this.warModel,
            x => { x.OnMemberInfoUpdated -= this.UpdateAllianceInfo; }
            );
        this.mapModel.GetMapCompleted += this.OnMapUpdated;
        this.AddDisposable(
            this.mapModel,
            x => { x.GetMapCompleted -= this.OnMapUpdated; }
            );

        this.UpdateAllianceInfo();
    }

    /// <summary>
    /// 連合情報更新
    /// </summary>
    private void UpdateAllianceInfo()
    {
        // Without a list the labels keep whatever text they showed before.
        if (this.warModel.AllianceWarList == null) { return; }
        foreach (var info in this.warModel.AllianceWarList)
        {
            // The entry whose id equals WarGroupId is treated as own; every other entry overwrites
            // the opponent label, so with several such entries the last one wins. The null checks
            // let this run with either label unassigned.
            if (info.AllianceId == GameModel.Current.War.WarGroupId
                && this.warAllianceNameOwn != null)
            {
                this.warAllianceNameOwn.Text = info.AllianceName;
                // The member count is appended only when AllyNum has a value, formatted through
                // WarUserNum after the alliance name.
                if (this.warModel.AllyNum != null)
                {
                    this.warAllianceNameOwn.Text
                        += string.Format(TermDefinition.Instance.WarUserNum, this.warModel.AllyNum);
                }
            }
            else
            {
                if (this.warAllianceNameOpponent != null)
                {
                    this.warAllianceNameOpponent.Text = info.AllianceName;
                    if (this.warModel.OpponentNum != null)
                    {
                        this.warAllianceNameOpponent.Text
                            += string.Format(TermDefinition.Instance.WarUserNum, this.warModel.OpponentNum);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// フレーム更新
    /// </summary>
    private void Update()
    {
        // Runs only between StartAnimation and the step that ends it, so idle frames do no work.
        if (this.isAnimating)
        {
            this.UpdateAnimation();
        }
    }

    /// <summary>
    /// アニメーション更新
    /// </summary>
    private void UpdateAnimation()
    {
        // Steps count Update calls, not seconds, so the duration depends on frame rate: counts 0
        // through 15 are drawn (16 frames), and the 17th call ends the animation and fires the
        // callback.
        if (this.animationFrameCount <= 15.0f)
        {
            var newValue = curveScaleX.Evaluate(animationFrameCount);
            this.warAllianceScoreGaugeOwn.gameObject.transform.localScale = new Vector3(newValue, 1.0f, 1.0f);
            // The shadow's X scale is 0.5 divided by the gauge's, keeping their product at 0.5; a
            // gauge of 0.25 gives a shadow of 2.0. A gauge of exactly 0 uses 1.0 instead of
            // dividing by zero, and ResetView's pair (0.5, 1.0) follows the same rule.
            this.warAllianceScoreGaugeOwnShadow.gameObject.transform.localScale = new Vector3(newValue != 0.0f ? 0.5f / newValue : 1.0f, 1.0f, 1.0f);
            // The cast truncates interpolated scores toward zero, so 12.9 shows as 12.
            int score = (int)curveOwnScore.Evaluate(animationFrameCount);
            this.warAllianceScoreOwn.Text = score.ToString();
            score = (int)curveOpponentScore.Evaluate(animationFrameCount);
            this.warAllianceScoreOpponent.Text = score.ToString();

            this.animationFrameCount += 1.0f;
        }
        else
        {
            this.isAnimating = false;
            if (this.animationEndDel != null) { this.animationEndDel(); }
        }
    }

    /// <summary>
    /// アニメーション開始
    /// </summary>
    /// <param name="newScaleX">変化後のX値</param>
    private void StartAnimation(float newScaleX, int ownScore, int opponentScore)
    {
        // The gauge curve starts from the bar's actual current scale, so a restart during an
        // animation continues from wherever the bar is.
        var scale = this.warAllianceScoreGaugeOwn.gameObject.transform.localScale;
        // Keyframe(time, value) leaves both tangents at zero, so each curve eases in and out
        // between its two keys over times 0 to 15.
        this.curveScaleX = new AnimationCurve(
            new Keyframe(0, scale.x),
            new Keyframe(15.0f, newScaleX));
        
        this.curveOwnScore = new AnimationCurve(
            new Keyframe(0, this.currentOwnScore),
            new Keyframe(15.0f, ownScore));

        this.curveOpponentScore = new AnimationCurve(
            new Keyframe(0, this.currentOpponentScore),
            new Keyframe(15.0f, opponentScore));

        // The targets are stored at once rather than at the end, so a new call during an animation
        // starts its score curves from the previous targets while the gauge continues from its
        // partly moved scale.
        this.currentOwnScore = ownScore;
        this.currentOpponentScore = opponentScore;
        this.isAnimating = true;
        // Resetting the counter restarts the timeline, and the curves replaced above take effect
        // on the next Update.
        this.animationFrameCount = 0.0f;
    }

    /// <summary>
    /// マップを取得した際のコールバック
    /// </summary>
    private void OnMapUpdated(bool isSuccess)
    {
        // A failed map fetch leaves the gauge and scores unchanged.
        if (!isSuccess) { return; }

        this.UpdateView(this.mapModel.AllianceWarScoreList);
    }
    
    /// <summary>
    /// アニメーション終了デリゲートのセット
    /// </summary>
    /// <param name="del"></param>
    public void SetAnimationEndDelegate(AnimationEndDelegate del)
    {
        this.animationEndDel = del;
    }

    /// <summary>
    /// 表示リセット
    /// </summary>
    public void ResetView()
    {
        // Sets the display directly without animating and clears the stored scores, so the next
        // UpdateView animates up from 0.
        this.currentOwnScore = 0;
        this.currentOpponentScore = 0;
        this.warAllianceScoreOwn.Text = "0";
        this.warAllianceScoreOpponent.Text = "0";
        this.warAllianceScoreGaugeOwn.gameObject.transform.localScale = new Vector3(0.5f, 1.0f, 1.0f);
        this.warAllianceScoreGaugeOwnShadow.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// 表示更新
    /// </summary>
    /// <param name="ownScore">自陣スコア</param>
    /// <param name="opponentScore">敵陣営スコア</param>
    public void UpdateView(int ownScore, int opponentScore)
    {
        int totalScore = ownScore + opponentScore;
        // The gauge value is the own side's share of the total: own 30 and opponent 10 give 30 /
        // 40 = 0.75, and a total of 0 or less puts the bar at the neutral 0.5.
        float newValue = totalScore <= 0 ? 0.5f : (float)ownScore / (float)totalScore;
        this.StartAnimation(newValue, ownScore, opponentScore);
    }

    /// <summary>
    /// 表示更新
    /// </summary>
    /// <param name="allianceWarScoreList"></param>
    public void UpdateView(List<AllianceWarScore> allianceWarScoreList)
    {
        if (allianceWarScoreList == null) { return; }
        int ownScore = 0;
        int opponentScore = 0;
        // As with the name labels, the own id selects one entry and any other entry overwrites
        // opponentScore, so the last non-own entry counts; a side with no entry stays at 0.
        foreach (var score in allianceWarScoreList)
        {
            if (score.AllianceId == GameModel.Current.War.WarGroupId)
            {
                ownScore = score.AllianceScore;
            }
            else
            {
                opponentScore = score.AllianceScore;
            }
        }
        
        this.UpdateView(ownScore, opponentScore);
    }

    /// <summary>
    /// 表示更新
    /// </summary>
    /// <param name="allianceWarInfoList"></param>
    public void UpdateView(List<AllianceWarInfo> allianceWarInfoList)
    {
        int ownScore = 0;
        int opponentScore = 0;
        foreach (var info in allianceWarInfoList)
        {
            if (info.AllianceId == GameModel.Current.War.WarGroupId)
            {
                // A null AllianceScore counts as 0.
                ownScore = info.AllianceScore ?? 0;
            }
            else
            {
                opponentScore = info.AllianceScore ?? 0;
            }
        }
        
        this.UpdateView(ownScore, opponentScore);
    }

    /// <summary>
    /// 表示更新
    /// </summary>
    /// <param name="result"></param>
    public void UpdateView(WarResult result)
    {
        // Null side scores count as 0, so a result with both scores null animates the bar toward
        // the 0.5 midpoint.
        int ownScore = result.OwnSideScore ?? 0;
        int opponentScore = result.EnemySideScore ?? 0;
        this.UpdateView(ownScore, opponentScore);
    }
}
