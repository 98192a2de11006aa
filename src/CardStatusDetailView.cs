/*
 * Fills a card's status panel with combat power, HP, MP, attack, speed, move, destroy, union count
 * and limit break values, and keeps them fresh while enabled. Initialize stores the pair, model,
 * mode and view status, creates the HP gauge once, writes the labels and then the values; a
 * coroutine repeats UpdateParam every updateInterval seconds while a pair is set. Each value goes
 * through ParameterText and CreateVal, which pick a number by statusType and prefix a colour tag,
 * and then SetParam, which adjusts the text, its x position and the Max icon. statusType is shared
 * by every formatting step, and CardStatusView changes it through ChageStatusMode when its toggle
 * is tapped.
 */
using System;
using System.Collections;

using UnityEngine;

using EZGUI;

using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;

/// <summary>
/// Shows the detailed status parameters of a card.
/// </summary>
public class CardStatusDetailView : MonoBehaviour
{
    /// <summary>
    /// 虹色錬成による補正の文字カラー
    /// </summary>
    private const string AbilityBonusColor = "[#70FFA0]";

    /// <summary>
    /// 最大値表示時の値の表示位置
    /// </summary>
    private const float MaxParamPosX = 50f;

    /// <summary>
    /// 通常時の値の表示位置
    /// </summary>
    private const float NormalParamPosX = 70f;

    /// <summary>
    /// The HP gauge prefab.
    /// </summary>
    [SerializeField]
    private GameObject hpGaugePrefab;

    /// <summary>
    /// The HP recovery time.
    /// </summary>
    [SerializeField]
    private SpriteText hpRecoveryTime;

    /// <summary>
    /// The combat power rank sprite.
    /// </summary>
    [SerializeField]
    private SimpleSprite combatPowerRankSprite;

    /// <summary>
    /// The combat power.
    /// </summary>
    [SerializeField]
    private GameObject combatPower;

    /// <summary>
    /// The HP status.
    /// </summary>
    [SerializeField]
    private GameObject hpStatus;

    /// <summary>
    /// The MP status.
    /// </summary>
    [SerializeField]
    private GameObject mpStatus;

    /// <summary>
    /// The attack status.
    /// </summary>
    [SerializeField]
    private GameObject attackStatus;

    /// <summary>
    /// The speed status.
    /// </summary>
    [SerializeField]
    private GameObject speedStatus;

    /// <summary>
    /// The move status.
    /// </summary>
    [SerializeField]
    private GameObject moveStatus;

    /// <summary>
    /// The destroy status.
    /// </summary>
    [SerializeField]
    private GameObject destroyStatus;

    /// <summary>
    /// The union count.
    /// </summary>
    [SerializeField]
    private GameObject unionCount;

    /// <summary>
    /// The limit break level.
    /// </summary>
    [SerializeField]
    private GameObject limitBreakLevel;

    /// <summary>
    /// The card model.
    /// </summary>
    private CardModelBase cardModel;

    /// <summary>
    /// The card detail view status.
    /// </summary>
    private CardDetailViewStatus viewStatus;

    /// <summary>
    /// The GameModel CardMasterPair.
    /// </summary>
    private CardMasterPair pair;

    /// <summary>
    /// The HP gague.
    /// </summary>
    private UIProgressBar hpGague;

    /// <summary>
    /// データ表示モードのステータス(Normal/Assist/Bonus)
    /// </summary>
    private CardStatusView.CardStatusType statusType;

    /// <summary>
    /// 更新間隔(秒）更新しないときは０
    /// </summary>
    [SerializeField]
    private int updateInterval = 1;

    /// <summary>
    /// HP回復時間の文字サイズ
    /// </summary>
    private float hpRecoveryRemainingTimeCharacterSize = 15f;
    /// <summary>
    /// Character size used for the recovery text when the time display type is ArrivalTime; the
    /// field above is used for RemainingTime.
    /// </summary>
    private float hpRecoveryCompletionTimeCharacterSize = 12f;

    /// <summary>
    /// 余力ゲージの表示位置
    /// </summary>
    private static readonly Vector3 hpGaugePositon = new Vector3(0.0f, 91.0f, -0.1f);

    /// <summary>
    /// Starts the periodic status update.
    /// </summary>
    private void OnEnable()
    {
        // Started by string name so that the string form of StopCoroutine in OnDisable can stop
        // it; Unity's StopCoroutine(string) only stops coroutines started by name.
        this.StartCoroutine("UpdateStatus");
    }

    /// <summary>
    /// Stops the periodic status update.
    /// </summary>
    private void OnDisable()
    {
        this.StopCoroutine("UpdateStatus");
        // With pair cleared, a re-enabled component's restarted loop skips UpdateParam until
        // Initialize supplies a new pair.
        this.pair = null;
    }

    /// <summary>
    /// 表示モードをBonusに切り替えたかどうか
    /// </summary>
    /// <value><c>true</c> if is display bonus; otherwise, <c>false</c>.</value>
    public bool IsDisplayBonus
    {
        get
        {
            // True only in Bonus mode; SetParam and the colour choice pass this as their bonus
            // flag, so Normal and Assist both count as not bonus.
            return this.statusType == CardStatusView.CardStatusType.Bonus;
        }
    }

    /// <summary>
    /// Initialize the specified pair and statusType.
    /// </summary>
    /// <param name="pair">Pair.</param>
    /// <param name="cardModel">Card model.</param>
    /// <param name="statusType">PTタスクレイド用の判定.</param>
    /// <param name="viewStatus">Card detail view status.</param>
    public void Initialize(CardMasterPair pair, CardModelBase cardModel, CardStatusView.CardStatusType statusType, CardDetailViewStatus viewStatus = null)
    {
        // pair must not be null, since pair.Master is read below and UpdateParam reads pair.Card.
        this.pair = pair;

        // データ表示モード設定
        this.statusType = statusType;

        // カードモデル
        this.cardModel = cardModel;

        // 画面状態
        this.viewStatus = viewStatus;

        // 限界突破を有効化するかどうか
        if (!pair.Master.LimitBreakEnabled)
        {
            Utility.SetActiveRecursively(this.limitBreakLevel, false);
        }
        else
        {
            Utility.SetActiveRecursively(this.limitBreakLevel, true);
        }

        // Must run after viewStatus is assigned, because CreateGauges reads its ViewType, and
        // before UpdateParam, so the gauge exists when UpdateHpParameter fills it.
        this.CreateGauges();
        this.SetLabel();
        // CardStatusView calls Initialize on every SetDetail; the gauge check in CreateGauges
        // keeps one gauge across these repeated calls.
        this.UpdateParam();
    }

    /// <summary>
    /// 表示を切り替える 
    /// </summary>
    /// <param name="type">Type.</param>
    public void ChageStatusMode(CardStatusView.CardStatusType type)
    {
        this.statusType = type;
        // Redraws at once so the new mode shows without waiting for the next coroutine tick.
        this.UpdateParam();
    }

    /// <summary>
    /// ゲージの生成
    /// </summary>
    private void CreateGauges()
    {
        // Guard so repeated Initialize calls reuse the first gauge instead of instantiating
        // another.
        if (this.hpGague == null)
        {
            GameObject hpGaugeObject = Instantiate(this.hpGaugePrefab) as GameObject;

            // カードタッチ時のレイヤー入れ替え
            if ((GameModel.Current.IsCurrentSceneTower() && viewStatus.ViewType == CardDetailType.TowerDeck)
                || viewStatus.ViewType == CardDetailType.TowerNPC)
            {
                hpGaugeObject.layer = 10;
            }
            // Parented to this view and then given a fixed local position, so the gauge moves with
            // the panel.
            hpGaugeObject.transform.parent = this.transform;
            hpGaugeObject.transform.localPosition = hpGaugePositon;
            this.hpGague = hpGaugeObject.GetComponent<UIProgressBar>();
        }
    }

    /// <summary>
    /// ラベル設定
    /// </summary>
    private void SetLabel()
    {
        // The value objects are expected to hold a "UIText" child; SetLabel skips any that lack
        // it.
        this.SetLabel(this.combatPower, TermDefinition.Instance.CombatPower);
        this.SetLabel(this.hpStatus, TermDefinition.Instance.HP);
        this.SetLabel(this.mpStatus, TermDefinition.Instance.MP);
        this.SetLabel(this.attackStatus, TermDefinition.Instance.AttackPoint);
        this.SetLabel(this.speedStatus, TermDefinition.Instance.SpeedPoint);
        this.SetLabel(this.moveStatus, TermDefinition.Instance.MovePoint);
        this.SetLabel(this.destroyStatus, TermDefinition.Instance.DestroyPower);
        this.SetLabel(this.unionCount, TermDefinition.Instance.UnionCount);
        this.SetLabel(this.limitBreakLevel, TermDefinition.Instance.LimitBreak);
    }

    /// <summary>
    /// Update the status of the HP.
    /// </summary>
    /// <returns>The latest HP.</returns>
    private IEnumerator UpdateStatus()
    {
        while (true)
        {
            // With no model the loop waits one frame before going on to the pair check.
            if (this.cardModel == null)
            {
                yield return null;
            }

            // pair is null before Initialize and after OnDisable, so no refresh runs in those
            // states.
            if (this.pair != null)
            {
                this.UpdateParam();
            }

            // Waits updateInterval seconds between refreshes.
            yield return new WaitForSeconds(this.updateInterval);
        }
    }

    /// <summary>
    /// パラメータ更新
    /// </summary>
    public void UpdateParam()
    {
        // Reads this.pair throughout, so it needs a prior Initialize with a non-null pair.
        this.UpdateCombatPower();

        this.UpdateHpParameter();
        this.UpdateParameter(this.mpStatus, CardCharacterMaster.CardParameter.MAX_MP);
        this.UpdateParameter(this.attackStatus, CardCharacterMaster.CardParameter.ATTACK);
        this.UpdateParameter(this.speedStatus, CardCharacterMaster.CardParameter.SPEED);
        this.UpdateParameter(this.moveStatus, CardCharacterMaster.CardParameter.MOVE);
        this.UpdateParameter(this.destroyStatus, CardCharacterMaster.CardParameter.DESTROY);
        // Union count and limit break pass addColorTagForAssist as false, so in Assist mode they
        // get the plain tag, skip the assist format, and never get a Max-icon position shift.
        this.SetParam(this.unionCount, this.pair.Card.UnionCount.ToString(), false, false, false);
        this.SetParam(this.limitBreakLevel, GameModel.Current.Union.GetLimitBreakLevelText(this.pair), false, false, false);
    }
    
    /// <summary>
    /// Update the CombatPower.
    /// </summary>
    private void UpdateCombatPower()
    {
        // The false and true arguments select the value without and with bonus; the rank icon and
        // the limit check below use only the value without bonus.
        int baseCombatPower = this.pair.Card.GetCombatPower(false);
        int bonusCombatPower = this.pair.Card.GetCombatPower(true);
        int assistCombatPower = this.pair.Card.GetCombatPower(CardStatusView.CardStatusType.Assist);
        int limitCombatPower = this.pair.Card.GetLimitCombatPower();

        // 戦力ランクアイコン表示
        int rank = GameModel.Current.Master.GetCombatPowerRank(baseCombatPower);
        // Clamps the rank to the last icon entry; for example, with five icon UV sets a rank of 7
        // becomes index 4.
        if (rank >= Constants.CombatPowerRankIconUVs.Length)
        {
            rank = Constants.CombatPowerRankIconUVs.Length - 1;
        }

        this.combatPowerRankSprite.SetUVs(Constants.CombatPowerRankIconUVs[rank]);

        // 最大値表示を行うかどうか
        bool isWarTactics = this.pair.Card.IsWarTacticsEffectForCombatPower();
        // Plain integer comparison, unlike the rounded double check in IsLimitParameter; a base of
        // 5000 against a limit of 5000 counts as at the limit.
        bool isLimitParam = (baseCombatPower >= limitCombatPower);

        // The int values widen to double, and the assist value to double?, through the second
        // ParameterText overload, which never uses the rainbow-refinement colour.
        string val = this.ParameterText(
            baseCombatPower,
            bonusCombatPower,
            assistCombatPower,
            isWarTactics);

        this.SetParam(this.combatPower, val, this.IsDisplayBonus, isLimitParam, true);
    }

    /// <summary>
    /// HPを更新する 
    /// </summary>
    private void UpdateHpParameter()
    {
        // Refreshes the recovery text first; it reads the current and max HP from cardModel
        // independently of the text built below.
        this.UpdateHpRecoveryTime();

        string maxHpParameterText = this.ParameterText(CardCharacterMaster.CardParameter.MAX_HP);
        // cardModel builds the HP text itself, given the mode and the formatted max HP string.
        string statusText = this.cardModel.GetHpText(this.pair, this.IsDisplayBonus, maxHpParameterText);
        bool isLimitMaxHp = this.IsLimitParameter(CardCharacterMaster.CardParameter.MAX_HP);

        this.SetParam(this.hpStatus, statusText, this.IsDisplayBonus, isLimitMaxHp, true);

        // The gauge can be null only if Initialize has not run CreateGauges yet.
        if (this.hpGague != null)
        {
            this.hpGague.Value = this.cardModel.GetHpRate(this.pair, this.IsDisplayBonus);
            // Hidden when cardModel says so for the current mode; UpdateHpRecoveryTime uses the
            // same test to suppress the recovery text.
            this.hpGague.Hide(this.cardModel.IsHpGaugeHide(this.IsDisplayBonus));
        }
    }

    /// <summary>
    /// Updates the hp recovery time.
    /// </summary>
    public void UpdateHpRecoveryTime()
    {
        // Public so CardStatusView can refresh the recovery time alone, without redrawing every
        // value.
        int hp = this.cardModel.GetNowHp(this.pair.Card.CardId);
        int maxHp = this.cardModel.GetMaxHp(this.pair.Card.CardId);

        // hpの初期化　エディタの見栄えを考慮して表示する
        this.hpRecoveryTime.Text = string.Empty;

        // Text stays empty when HP is full or the gauge is hidden, because it was cleared just
        // above.
        if (hp < maxHp && !this.cardModel.IsHpGaugeHide(this.IsDisplayBonus))
        {
            // The prefix follows the player's chosen time display: remaining-time wording for
            // RemainingTime, completion-time wording otherwise.
            string prefix = (GameModel.Current.Card.TimeDisplayType == Constants.TimeDisplayType.RemainingTime) ? TermDefinition.Instance.RecoveryRemainingTime : TermDefinition.Instance.RecoveryCompletionTime;
            string warningPrefix = TermDefinition.Instance.RecoveryRemainingWarning;
            string status = this.cardModel.SetRecoveryTime(this.pair.Card.CardId, this.pair.Card.FullRecoveryHpDate, prefix, warningPrefix, this.pair.Card.IsBoostRecoveryHp, GameModel.Current.Card.TimeDisplayType);
            this.hpRecoveryTime.Text = status;
            // Size is chosen by the same display type used for the prefix.
            this.hpRecoveryTime.SetCharacterSize(GetHpRecoveryTimeCharacterSize(GameModel.Current.Card.TimeDisplayType));
        }
    }

    /// <summary>
    /// Maps the display type to a character size; any type other than the two listed gives 0.
    /// </summary>
    private float GetHpRecoveryTimeCharacterSize(Constants.TimeDisplayType type)
    {
        switch(type)
        {
            case Constants.TimeDisplayType.RemainingTime: return hpRecoveryRemainingTimeCharacterSize;
            case Constants.TimeDisplayType.ArrivalTime:   return hpRecoveryCompletionTimeCharacterSize;
        }

        return 0f;
    }

    /// <summary>
    /// 各パラメータを更新する 
    /// </summary>
    /// <param name="instance">Instance.</param>
    /// <param name="index">Index.</param>
    private void UpdateParameter(GameObject instance, CardCharacterMaster.CardParameter index)
    {
        // The limit check compares base values, so the Max icon reflects the base stat whatever
        // mode is shown.
        bool isLimit = this.IsLimitParameter(index);
        string text = this.ParameterText(index);
        this.SetParam(instance, text, this.IsDisplayBonus, isLimit, true);
    }

    /// <summary>
    /// 最大値かどうか
    /// </summary>
    /// <returns><c>true</c> if this instance is limit parameter the specified statusParameter; otherwise, <c>false</c>.</returns>
    /// <param name="statusParameter">Status parameter.</param>
    private bool IsLimitParameter(CardCharacterMaster.CardParameter statusParameter)
    {
        // Both values are rounded to two decimals before comparing, so 99.996 rounds to 100.00 and
        // counts as reaching a limit of 100.
        double nowStatus = this.pair.Card.GetBaseStatus(statusParameter);
        double limitStatus = this.pair.Card.GetLimitCardParameter(statusParameter);
        
        //最大値表示を行うかどうか
        bool isLimitParam = System.Math.Round(nowStatus, 2) >= System.Math.Round(limitStatus, 2);

        return isLimitParam;
    }

    /// <summary>
    ///  パラメータテキストを作る
    /// </summary>
    /// <returns>パラメータテキスト</returns>
    /// <param name="statusParameter">ステータスパラメータ</param>
    private string ParameterText(CardCharacterMaster.CardParameter statusParameter)
    {
        double baseStatus = this.pair.Card.GetBaseStatus(statusParameter);
        // When no bonus value exists, Bonus mode shows the base value instead; for example base
        // 120 with no bonus displays 120.
        double bonusStatus = this.pair.Card.GetBonusStatus(statusParameter) ?? baseStatus;
        double assistStatus = this.pair.Card.GetAssistStatus(statusParameter);
        // Only whether this value exists matters below; its amount is not used here.
        double? abilityBonus = this.pair.Card.GetAbilityBouns(statusParameter);
        bool isWarTactics = this.pair.Card.IsWarTacticsEffect(statusParameter);

        return this.CreateVal(
            baseStatus,
            bonusStatus, 
            assistStatus,
            abilityBonus.HasValue,
            isWarTactics,
            CardCharacterMaster.IsDouble(statusParameter));
    }

    /// <summary>
    /// 戦力用のパラメータテキストを作る
    /// </summary>
    /// <returns>パラメータテキスト</returns>
    /// <param name="val">戦力</param>
    /// <param name="troopBonus">PTボーナス</param>
    /// <param name="assistStatus">サポートスキル補正</param>
    /// <param name="warTacticsEffect"> Indicates whether invite war tactics effect.</param>
    private string ParameterText(double val, double troopBonus, double? assistStatus, bool warTacticsEffect)
    {
        // Combat power always passes false for rainbow refinement and false for decimal
        // formatting.
        return this.CreateVal(val, troopBonus, assistStatus, false, warTacticsEffect, false);
    }

    /// <summary>
    /// パラメータテキストを作る
    /// </summary>
    /// <returns>パラメータテキスト</returns>
    /// <param name="baseStatus">最低値。基礎値＋限界突破＋合成レベルによる上昇値</param>
    /// <param name="troopBonus">最高値。最低値＋PTボーナス</param>
    /// <param name="assistStatus">サポートスキル補正</param>
    /// <param name="abilityBonus">虹色錬成による補正</param>
    /// <param name="warTacticsEffect">戦術効果かどうか</param>
    /// <param name="isDouble">小数点含む数値かどうか</param>
    private string CreateVal(double baseStatus, double troopBonus, double? assistStatus, bool abilityBonus, bool warTacticsEffect, bool isDouble)
    {
        // The colour tag is chosen independently of the number; both depend on the current
        // statusType.
        string colorTag = this.GetColorTagForStatusParameter(abilityBonus, warTacticsEffect);
        double status = this.GetStatusParameter(baseStatus, troopBonus, assistStatus);
        // Decimal stats are rounded down to one place and printed with "0.0", others rounded down
        // to a whole number.
        string statusText = isDouble ? Constants.ToRoundDown(status, 1).ToString("0.0") : Constants.ToRoundDown(status, 0).ToString();
        
        // The tag is a markup prefix read by the text component, not part of the number.
        return colorTag + statusText;
    }

    /// <summary>
    /// ステータスパラメータ取得
    /// </summary>
    /// <returns>補正したステータスパラメータ</returns>
    /// <param name="baseStatus">最低値。基礎値＋限界突破＋合成レベルによる上昇値</param>
    /// <param name="troopBonus">最高値。最低値＋PTボーナス</param>
    /// <param name="assistStatus">サポートスキル補正</param>
    private double GetStatusParameter(double baseStatus, double troopBonus, double? assistStatus)
    {
        // Picks which of the three values to show; for example base 120, bonus 150 and no assist
        // value show 120 in Normal, 150 in Bonus and 0 in Assist.
        switch (this.statusType)
        {
            case CardStatusView.CardStatusType.Normal:
            {
                return baseStatus;
            }

            case CardStatusView.CardStatusType.Assist:
            {
                // A null assist value displays as 0.
                return assistStatus ?? 0.0;
            }

            case CardStatusView.CardStatusType.Bonus:
            {
                return troopBonus;
            }
        }
        
        // Reached only for values outside the three listed modes, such as CardStatusTypeMax.
        return baseStatus;
    }

    /// <summary>
    /// ステータスパラメータ補正を取得
    /// </summary>
    /// <returns>文字カラータグ</returns>
    /// <param name="abilityBonus">虹色錬成による補正</param>
    /// <param name="warTacticsEffect">戦術効果かどうか</param>
    private string GetColorTagForStatusParameter(bool abilityBonus, bool warTacticsEffect)
    {
        switch (this.statusType)
        {
            case CardStatusView.CardStatusType.Normal:
            {
                // In Normal mode IsDisplayBonus is false, so this yields the rainbow-refinement
                // colour or the plain tag.
                return this.IsDisplayBonus ? (warTacticsEffect ? "[#F0FF00]" : "[#E495FF]") : (abilityBonus ? AbilityBonusColor : "[#FFFFFF]");
            }

            case CardStatusView.CardStatusType.Assist:
            {
                // No tag here because SetParam adds its own assist colour tag in Assist mode.
                return string.Empty;
            }

            case CardStatusView.CardStatusType.Bonus:
            {
                // In Bonus mode IsDisplayBonus is true, so this yields one of two tags chosen by
                // whether a war tactics effect applies.
                return this.IsDisplayBonus ? (warTacticsEffect ? "[#F0FF00]" : "[#E495FF]") : (abilityBonus ? AbilityBonusColor : "[#FFFFFF]");
            }
        }

        return this.IsDisplayBonus ? (warTacticsEffect ? "[#F0FF00]" : "[#E495FF]") : (abilityBonus ? AbilityBonusColor : "[#FFFFFF]");
    }

    /// <summary>
    /// ラベルを設定する 
    /// </summary>
    /// <param name="target">Target.</param>
    /// <param name="text">Text.</param>
    private void SetLabel(GameObject target, string text)
    {
        // Label text lives on a child named "UIText"; a missing child is skipped without error.
        Transform labelTransform = target.transform.FindChild("UIText");
        if (labelTransform != null)
        {
            labelTransform.GetComponent<SpriteText>().Text = text;
        }
    }

    /// <summary>
    /// 値を設定する 
    /// </summary>
    /// <param name="target">Target.</param>
    /// <param name="text">Text.</param>
    /// <param name="bonus">If set to <c>true</c> bonus.</param>
    /// <param name="isLimit">If set to <c>true</c> is limit.</param>
    /// <param name="addColorTagForAssist">If set to <c>true</c> is assistText.</param>
    private void SetParam(GameObject target, string text, bool bonus, bool isLimit, bool addColorTagForAssist)
    {
        // Unlike the label and Max lookups, a missing "AlphamericText" child is not checked here.
        SpriteText valueLabel = target.transform.FindChild("AlphamericText").GetComponent<SpriteText>();
        // Stays empty for any mode other than the three handled below, so the value label is then
        // blanked.
        string status = string.Empty;

        // 表示位置
        Vector3 pos = valueLabel.transform.localPosition;

        switch (this.statusType)
        {
            case CardStatusView.CardStatusType.Normal:
            case CardStatusView.CardStatusType.Bonus:
            {
                status = text;
                // Values at their limit outside Bonus mode move left to x 50 to make room for the
                // Max icon; in every other case they sit at x 70.
                pos.x = bonus ? NormalParamPosX : (isLimit ? MaxParamPosX : NormalParamPosX);

                // 上限突破＋Bonusの場合はMaxを表示する
                this.SetMaxIcon(target, (bonus || !isLimit));

                break;
            }

            case CardStatusView.CardStatusType.Assist:
            {
                if (this.statusType == CardStatusView.CardStatusType.Assist)
                {
                    string colorTag = addColorTagForAssist ? "[#F78B52]" : "[#FFFFFF]";
                    // The value is wrapped in the assist format string only for entries that ask
                    // for it, which excludes union count and limit break.
                    string formatText = addColorTagForAssist ? string.Format(TermDefinition.Instance.AssistParameterFormat, text) : text;
                    status = colorTag + formatText;
                    pos.x = NormalParamPosX;
                    // The Max icon is always hidden in Assist mode.
                    this.SetMaxIcon(target, true);
                }

                break;
            }
        }

        // Position is applied before the text, and both are set on every call, so a mode switch
        // fully overwrites the previous layout.
        valueLabel.transform.localPosition = pos;
        valueLabel.Text = status;
    }

    /// <summary>
    /// 最大値アイコンの表示を制御する 
    /// </summary>
    /// <param name="target">Target.</param>
    /// <param name="hide">If set to <c>true</c> hide.</param>
    private void SetMaxIcon(GameObject target, bool hide)
    {
        // The Max icon is an optional child named "Max"; objects without it are skipped.
        Transform maxTransform = target.transform.FindChild("Max");
        if (maxTransform != null)
        {
            maxTransform.GetComponent<SimpleSprite>().Hide(hide);
        }
    }
}
