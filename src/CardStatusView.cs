using UnityEngine;

using EZGUI;

using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;

/// <summary>
/// Header and toggle button for the card stats panel; it holds the selected mode and passes it to
/// CardStatusDetailView.
/// </summary>
public class CardStatusView : GameEventDrivenBehavior
{
    /// <summary>
    /// The status type.
    /// </summary>
    public enum CardStatusType : int
    {
        /// <summary>
        /// Normal
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Assist
        /// </summary>
        Assist = 1,
        
        /// <summary>
        /// Bonus
        /// </summary>
        Bonus = 2,

        /// <summary>
        /// Max
        /// </summary>
        CardStatusTypeMax,
    }

    /// <summary>
    /// The header.
    /// </summary>
    [SerializeField]
    private SpriteText header;

    /// <summary>
    /// The detail view.
    /// </summary>
    [SerializeField]
    private CardStatusDetailView detailView;

    /// <summary>
    /// The toggle param button.
    /// </summary>
    [SerializeField]
    private CommonUIButton toggleParamButton;

    /// <summary>
    /// The GameModel CardMasterPair.
    /// </summary>
    private CardMasterPair pair;

    /// <summary>
    /// The card model.
    /// </summary>
    private CardModelBase cardModel;

    /// <summary>
    /// The card detail view status.
    /// </summary>
    private CardDetailViewStatus viewStatus;

    /// <summary>
    /// データ表示モードのステータス(Normal/Assist/Bonus)
    /// </summary>
    private CardStatusView.CardStatusType statusType = CardStatusView.CardStatusType.Bonus;

    /// <summary>
    /// 初期化
    /// </summary>
    private void Awake()
    {
        this.header.Text = TermDefinition.Instance.Parameter;
        this.toggleParamButton.SetInputDelegate(this.OnToggleParamButton);
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    private void Start()
    {
        this.SetGame(GameModel.Current);
    }

    #region Model

    /// <summary>
    /// モデルの購読・解除
    /// </summary>
    /// <param name="model"></param>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        model.SkillStock.OnUpdateCard += OnUpdateCard;
    }
    /// <summary>
    /// モデルの購読・解除
    /// </summary>
    /// <param name="model"></param>
    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.SkillStock.OnUpdateCard -= OnUpdateCard;
    }

    /// <summary>
    /// Update the cards.
    /// </summary>
    private void OnUpdateCard()
    {
        if (pair == null)
        {
            return;
        }

        // The pair is fetched again by card id so the panel shows the updated card rather than the
        // stale instance.
        this.pair = this.cardModel.Cards.GetCardAndMaster(pair.Card.CardId);

        this.UpdateParams();
    }

    #endregion

    /// <summary>
    /// In the case of disable.
    /// </summary>
    public void OnDisable()
    {
        // Every time the panel is re-enabled it starts again in Bonus mode, matching the field's
        // initial value.
        this.statusType = CardStatusView.CardStatusType.Bonus;
    }

    /// <summary>
    /// 更新
    /// </summary>
    /// <param name="pair">Pair.</param>
    /// <param name="cardModel">Card model.</param>
    /// <param name="viewStatus">View status.</param>
    public void SetDetail(CardMasterPair pair, CardModelBase cardModel, CardDetailViewStatus viewStatus)
    {
        this.pair = pair;
        this.cardModel = cardModel;
        this.viewStatus = viewStatus;

        this.detailView.Initialize(pair, cardModel, this.statusType, viewStatus);
        // Passing the current type re-syncs the button text and the detail view after Initialize
        // has already been given the same type.
        this.ChangeStatusType(this.statusType);
    }

    /// <summary>
    /// パラメータ情報の更新 
    /// </summary>
    public void UpdateParams()
    {
        // SetDetail already calls UpdateParam through ChageStatusMode, so this refreshes the
        // parameters twice.
        this.SetDetail(this.pair, this.cardModel, this.viewStatus);
        this.detailView.UpdateParam();
    }

    /// <summary>
    /// パラメータ切替ボタン押下
    /// </summary>
    /// <param name="ptr">Ptr.</param>
    private void OnToggleParamButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.statusType = this.NextStatusType();
            this.ChangeStatusType(this.statusType);
        }
    }

    /// <summary>
    /// 次の状態を取得し、状態遷移無効時は次以降の状態に進める
    /// </summary>
    /// <returns>状態</returns>
    private CardStatusType NextStatusType()
    {
        int type = (int)this.statusType + 1;

        // Assist is skipped when viewStatus disallows it, so the cycle becomes Normal and Bonus
        // only; otherwise it runs Normal, Assist, Bonus.
        if (type == (int)CardStatusType.Assist && !this.viewStatus.ParameterAssist)
        {
            type++;
        }

        // Wraps Bonus (2) back to Normal: 3 % 3 = 0.
        int nextType = type % ((int)CardStatusType.CardStatusTypeMax);
        return (CardStatusType)nextType;
    }

    /// <summary>
    /// 状態遷移を行う
    /// </summary>
    /// <param name="nextType">状態。</param>
    private void ChangeStatusType(CardStatusView.CardStatusType nextType)
    {
        this.toggleParamButton.Text = this.GetToggleParamButtonText(nextType);
        // The detail view is updated before the field is stored, but both receive the same value,
        // so the order has no effect.
        this.detailView.ChageStatusMode(nextType);
        this.statusType = nextType;
    }

    /// <summary>
    /// 状態によって適切なテキストを返す
    /// </summary>
    /// <returns>テキスト</returns>
    /// <param name="type">状態</param>
    private string GetToggleParamButtonText(CardStatusView.CardStatusType type)
    {
        var term = TermDefinition.Instance;
        switch (type)
        {
            case CardStatusView.CardStatusType.Normal:
            {
                return term.DisplayOnlyBaseParameter;
            }

            case CardStatusView.CardStatusType.Assist:
            {
                return term.Assist;
            }

            case CardStatusView.CardStatusType.Bonus:
            {
                return term.DisplayIncludingBonusParameter;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Updates the hp recovery time.
    /// </summary>
    public void UpdateHpRecoveryTime()
    {
        this.detailView.UpdateHpRecoveryTime();
    }
}
