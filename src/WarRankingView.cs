/*
 * Shows one of three war rankings (point, defence, attack) in a panel whose tabs are three
 * buttons. Start fills the fixed labels, hooks the war model's member-info update event to
 * UpdateInfo and then draws once, and OnEnable redraws on each later activation. Each redraw reads
 * the selected type, disables that type's button so it stands apart from the others, and pushes
 * the matching ranking from the war model into four player rows. A tab tap changes the selected
 * type and redraws, while a close tap runs whatever action Initialize stored.
 */
using System;
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class WarRankingView : GameEventDrivenBehavior
{
    /// <summary>
    /// ランキングの種類
    /// </summary>
    private enum RankingType
    {
        /// <summary>
        /// As the first member, Point is the enum's default value, so a newly created view starts
        /// on the point ranking.
        /// </summary>
        Point,
        Defence,
        Attack,
    }

    [SerializeField] private CommonPanelBackground   background;            // パネル背景
    [SerializeField] private EZGUI.UIButton          pointRankingButton;     // ポイントランキングボタン
    [SerializeField] private EZGUI.UIButton          defenceRankingButton;   // 防衛ランキングボタン
    [SerializeField] private EZGUI.UIButton          attackRankingButton;    // 攻撃ランキングボタン
    [SerializeField] private EZGUI.SpriteText        rankListHeader;         // 順位リストのヘッダ
    [SerializeField] private EZGUI.SpriteText        nameListHeader;         // 名前リストのヘッダ
    [SerializeField] private EZGUI.SpriteText        allianceListHeader;     // 連合名リストのヘッダ
    [SerializeField] private EZGUI.SpriteText        pointListHeader;        // 獲得ポイントリストのヘッダ
    [SerializeField] private EZGUI.SpriteText        notice;                 // 注意書き
    [SerializeField] private WarRankingPlayerView    topPlayer;              // ランキング1位のプレイヤー
    [SerializeField] private WarRankingPlayerView    ownPlayer;              // 自分のプレイヤー
    [SerializeField] private WarRankingPlayerView    highRankPlayer;         // 自分の1つ上の順位のプレイヤー
    [SerializeField] private WarRankingPlayerView    lowRankPlayer;          // 自分の1つ下の順位のプレイヤー

    /// <summary>
    /// パネル全体を閉じるための処理
    /// </summary>
    private Action dismissPanelAction;

    /// <summary>
    /// 現在選択されているランキングの種類
    /// </summary>
    private RankingType currentRankingType;

    /// <summary>
    /// 初期化処理が完了しているか
    /// </summary>
    private bool isInitialize;

    /// <summary>
    /// モデルとの購読処理
    /// </summary>
    /// <param name="model"></param>
    protected override void SubscribeModel(GameModel.ChildModels model)
    { }

    /// <summary>
    /// モデルとの購読解除処理
    /// </summary>
    /// <param name="model"></param>
    protected override void UnsubscribeModel(GameModel.ChildModels model)
    { }

    /// <summary>
    /// Start処理、初期化
    /// </summary>
    private void Start()
    {
        // Titles, header texts and button delegates are set only here; later redraws touch only
        // the ranking rows and the value-column header.
        background.Title = TermDefinition.Instance.Ranking;
        background.CloseButton.SetInputDelegate(OnCloseButton);

        pointRankingButton.SetInputDelegate(OnPointRankingButton);
        defenceRankingButton.SetInputDelegate(OnDefenceRankingButton);
        attackRankingButton.SetInputDelegate(OnAttackRankingButton);
        pointRankingButton.Text = TermDefinition.Instance.WarPointRanking;
        defenceRankingButton.Text = TermDefinition.Instance.WarDefenceRanking;
        attackRankingButton.Text = TermDefinition.Instance.WarAttackRanking;

        rankListHeader.Text = TermDefinition.Instance.Rank;
        nameListHeader.Text = TermDefinition.Instance.Name;

        // IsStrife is read once at Start, so this header is not re-evaluated when the view is
        // re-enabled or the ranking refreshes.
        allianceListHeader.Text = GameModel.Current.War.IsStrife
            ? TermDefinition.Instance.Team
            : TermDefinition.Instance.WarAllianceName;
            
        notice.Text = TermDefinition.Instance.WarRankingNotice;

        // The handler is added here, and AddDisposable is handed a lambda that removes it again,
        // so the view stops redrawing on model events once that disposal runs.
        GameModel.Current.War.OnMemberInfoUpdated += this.UpdateInfo;
        this.AddDisposable(
            GameModel.Current.War,
            x => { x.OnMemberInfoUpdated -= this.UpdateInfo; }
            );

        // The flag is set before the first draw so OnEnable can tell that Start has run; Unity
        // calls OnEnable before Start on the first activation, when the delegates and model hook
        // are not yet in place.
        isInitialize = true;
        this.UpdateInfo();
    }

    private void OnEnable()
    {
        // Skips the first activation, which Start handles, and redraws on every later one so data
        // that changed while the panel was hidden is shown.
        if (isInitialize)
        {
            this.UpdateInfo();
        }
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="dismissPanelAction"></param>
    public void Initialize(Action dismissPanelAction)
    {
        this.dismissPanelAction = dismissPanelAction;
    }

    /// <summary>
    /// 情報を更新する
    /// </summary>
    private void UpdateInfo()
    {
        var warModel = GameModel.Current.War;
        // All three buttons are re-enabled first and only the current type's button is then
        // disabled, so exactly one tab is non-interactive after each redraw.
        this.EnableRankingButtons();
        switch (this.currentRankingType)
        {
            case RankingType.Point:
                this.pointRankingButton.controlIsEnabled = false;
                this.SetData(warModel.PointRanking, TermDefinition.Instance.WarScore);
                break;
            case RankingType.Defence:
                this.defenceRankingButton.controlIsEnabled = false;
                // The defence and attack rankings share the WarWins header, while the point
                // ranking uses WarScore.
                this.SetData(warModel.DefenceRanking, TermDefinition.Instance.WarWins);
                break;
            case RankingType.Attack:
                this.attackRankingButton.controlIsEnabled = false;
                this.SetData(warModel.AttackRanking, TermDefinition.Instance.WarWins);
                break;
        }
    }

    /// <summary>
    /// ボタンを有効にする
    /// </summary>
    private void EnableRankingButtons()
    {
        this.attackRankingButton.controlIsEnabled  = true;
        this.defenceRankingButton.controlIsEnabled = true;
        this.pointRankingButton.controlIsEnabled   = true;
    }

    /// <summary>
    /// 選択されているランキングを切り替える
    /// </summary>
    /// <param name="type"></param>
    private void SwitchRanking(RankingType type)
    {
        this.currentRankingType = type;
        this.UpdateInfo();
    }

    /// <summary>
    /// ランキングデータのセット
    /// </summary>
    /// <param name="data"></param>
    /// <param name="label"></param>
    private void SetData(WarRanking data, string label)
    {
        // The value-column header is set even when data is null.
        this.pointListHeader.Text = label;
        if (data != null)
        {
            // TopPlayer fills its own row apart from the list, and list entries map by position:
            // index 0 to highRankPlayer, 1 to ownPlayer and 2 to lowRankPlayer. With Count 2, for
            // example, the first two of these rows are filled and lowRankPlayer is emptied.
            this.topPlayer.SetData(data.TopPlayer);

            // With fewer than three entries the missing rows are cleared, so they do not keep
            // whatever the previously shown ranking put there.
            if (data.WarRankingPlayers.Count >= 1)
            {
                this.highRankPlayer.SetData(data.WarRankingPlayers[0]);
            }
            else
            {
                this.highRankPlayer.Clear();
            }

            if (data.WarRankingPlayers.Count >= 2)
            {
                this.ownPlayer.SetData(data.WarRankingPlayers[1]);
            }
            else
            {
                this.ownPlayer.Clear();
            }

            if (data.WarRankingPlayers.Count >= 3)
            {
                this.lowRankPlayer.SetData(data.WarRankingPlayers[2]);
            }
            else
            {
                this.lowRankPlayer.Clear();
            }
        }
        else
        {
            // A missing ranking empties all four rows, including the top-player row that the
            // non-null branch always fills.
            this.topPlayer.Clear();
            this.highRankPlayer.Clear();
            this.ownPlayer.Clear();
            this.lowRankPlayer.Clear();
        }
    }

    /// <summary>
    /// パネル全体を閉じる
    /// </summary>
    private void DismissPanels()
    {
        // Without a prior Initialize call the action is null and the close button does nothing.
        if (this.dismissPanelAction != null)
        {
            this.dismissPanelAction();
        }
    }

    /// <summary>
    /// 閉じるボタンが押された際の呼びだし
    /// </summary>
    /// <param name="ptr"></param>
    private void OnCloseButton(ref EZGUI.POINTER_INFO ptr)
    {
        // Only TAP events act; any other pointer event passed to this delegate is ignored, and the
        // three tab handlers below follow the same rule.
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.DismissPanels();
        }
    }

    /// <summary>
    /// ポイントランキングボタンが押された際の呼びだし
    /// </summary>
    /// <param name="ptr"></param>
    private void OnPointRankingButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // SwitchRanking calls UpdateInfo at once, so the new ranking shows without waiting for
            // a model event.
            this.SwitchRanking(RankingType.Point);
        }
    }

    /// <summary>
    /// 防衛ランキングボタンが押された際の呼びだし
    /// </summary>
    /// <param name="ptr"></param>
    private void OnDefenceRankingButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.SwitchRanking(RankingType.Defence);
        }
    }

    /// <summary>
    /// 攻撃ランキングボタンが押された際の呼びだし
    /// </summary>
    /// <param name="ptr"></param>
    private void OnAttackRankingButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.SwitchRanking(RankingType.Attack);
        }
    }
}
