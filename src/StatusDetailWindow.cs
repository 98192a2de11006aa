/*
 * Shows a card's status values, skills and assist ability before and after a union, either as a
 * confirmation step or as a result. OpenWindow is the entry point. It sets which buttons are
 * visible, has SetUnionParams fill statusDetail and statusHeader, then copies those rows into
 * eight reused StatusParameterColumn rows. It then rebuilds the skill and assist ability rows from
 * prefabs. Start wires the buttons: every close-type button hides the window, and the union button
 * hides it and then calls the delegate stored by SetUnionDelegate. UnionColumnValue turns raw card
 * numbers into display strings plus max and raised flags.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

using Solleren.TSS.Models;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using CardParameter = Solleren.TSS.RPC.CardCharacterMaster.CardParameter;

/// <summary>
/// 合成前後ステータス詳細ウィンドウ処理
/// </summary>
public class StatusDetailWindow : MonoBehaviour {
    /// <summary>
    /// メッセージ位置Y座標（アシストスキル列あり）
    /// </summary>
    private const float yPosOfMessageOfAssistColumn = -90.5f;
    /// <summary>
    /// メッセージ位置Y座標（デフォルト・アシストスキル列なし）
    /// </summary>
    private const float yPosOfMessageOfDefault = -76f;

    /// <summary>
    /// パネル背景
    /// </summary>
    [SerializeField]
    private CommonPanelBackground background;

    /// <summary>
    /// 閉じるボタン
    /// </summary>
    [SerializeField]
    private EZGUI.UIButton closeBtn;

    /// <summary>
    /// 合成するボタン
    /// </summary>
    [SerializeField]
    private EZGUI.UIButton unionButton;

    /// <summary>
    /// 戻るボタン
    /// </summary>
    [SerializeField]
    private EZGUI.UIButton backButton;

    /// <summary>
    /// 注意事項
    /// </summary>
    [SerializeField]
    private EZGUI.SpriteText message;

    /// <summary>
    /// この画面で利用するStatusColumnPrefab
    /// </summary>
    [SerializeField]
    private GameObject statusColumnPrefab;

    /// <summary>
    /// この画面で利用するSkillDetailColumnPrefab
    /// </summary>
    [SerializeField]
    private GameObject skillDetailColumnPrefab;

    /// <summary>
    /// この画面で利用するChangeSkillColumnPrefab
    /// </summary>
    [SerializeField]
    private GameObject skillChangeColumnPrefab;

    /// <summary>
    /// この画面で利用するAssistAbilityColumnPrefab
    /// </summary>
    [SerializeField]
    private GameObject assistAbilityColumnPrefab;

    /// <summary>
    /// ステータスヘッダー文言
    /// </summary>
    private string statusHeader = string.Empty;

    /// <summary>
    /// ステータスリスト
    /// </summary>
    private List<UnionColumnValue> statusDetail = new List<UnionColumnValue>();

    /// <summary>
    /// スキル詳細情報リスト
    /// </summary>
    private List<GameObject> skillList;

    /// <summary>
    /// ステータス情報リスト
    /// </summary>
    private List<StatusParameterColumn> statusList;

    /// <summary>
    /// アシストスキル情報リスト
    /// </summary>
    private List<GameObject> assistAbilityList;

    /// <summary>
    /// 合成して進化するボタンの関数
    /// </summary>
    private Action unionFunc;

    /// <summary>
    /// 初期化設定
    /// </summary>
    private void Start() {
        // The background close button, closeBtn and backButton all share OnClose, so each of them
        // only hides the window.
        background.CloseButton.SetInputDelegate(this.OnClose);
        closeBtn.SetInputDelegate(this.OnClose);
        closeBtn.Text = TermDefinition.Instance.Close;
        // Tapping this button does nothing until a delegate has been stored through
        // SetUnionDelegate.
        unionButton.SetInputDelegate(this.OnUnionButton);
        unionButton.Text = TermDefinition.Instance.Union;
        backButton.SetInputDelegate(this.OnClose);
        backButton.Text = TermDefinition.Instance.Back;
    }

    /// <summary>
    /// ステータスを初期化する
    /// </summary>
    private void InitStatusList() {
        // Rows start at y 122.5 and step down by 14, so the eight rows sit at 122.5, 108.5, … and
        // 24.5.
        var PosY = 122.5f;
        // Status rows are created only on the first open and are reused afterwards; later opens
        // only clear their text.
        if (this.statusList == null) {
            this.statusList = new List<StatusParameterColumn>();
            for (var i = 0; i < 8; i++) {
                var column = Instantiate(this.statusColumnPrefab);
                column.transform.parent = this.gameObject.transform;
                column.transform.localPosition = new Vector3(0f, PosY, -1f);
                var script = column.GetComponent<StatusParameterColumn>();
                this.statusList.Add(script);
                PosY -= 14f;
            }
        }
        // Clears all eight rows so that any row not filled from statusDetail shows empty text
        // rather than the previous card's values.
        for (var i = 0; i < 8; i++) {
            this.statusList[i].Reset();
        }
    }

    /// <summary>
    /// スキル詳細情報リストパラメータを設定する
    /// </summary>
    /// <param name="beforeSkills">変化前スキル</param>
    /// <param name="afterSkills">変化後スキル</param>
    private void SetSkillList(List<Skill> beforeSkills, List<Skill> afterSkills) {
        // Skill rows start at y -0.5 and step by 14: -0.5, -14.5, -28.5 and -42.5.
        var PosY = -0.5f;
        // Unlike status rows, skill rows are destroyed and rebuilt on each open, because a slot
        // can switch between a detail column and a change column.
        if (this.skillList != null) {
            foreach (var item in this.skillList) {
                Destroy(item);
            }
        }
        this.skillList = new List<GameObject>();
        // Always builds four rows. ElementAtOrDefault yields null past the end of a list, so a
        // card with two skills gets two blank rows.
        for (var i = 0; i < 4; i++) {
            var beforeSkill = beforeSkills.ElementAtOrDefault(i);
            var afterSkill = afterSkills.ElementAtOrDefault(i);
            // When both sides hold the same SkillId, the row shows gained exp and levels. When the
            // ids differ, the row shows both names. When either side is null, it is a reset change
            // column, so a skill present on only one side shows as a blank row.
            GameObject column = (beforeSkill == null || afterSkill == null || beforeSkill.SkillId != afterSkill.SkillId)
                ? this.GenerateSkillChangeColumn(beforeSkill, afterSkill)
                : this.GenerateSkillDetailColumn(beforeSkill, afterSkill);

            column.transform.parent = this.gameObject.transform;
            column.transform.localPosition = new Vector3(0f, PosY, -1f);
            this.skillList.Add(column);
            PosY -= 14f;
        }
    }

    /// <summary>
    /// アシストスキルリストパラメータを設定する
    /// </summary>
    /// <param name="beforeAssistAbilitys">変化前アシストスキル</param>
    /// <param name="afterAssistAbilitys">変化後アシストスキル</param>
    private bool SetAssistAbilityList(List<AssistAbility> beforeAssistAbilitys, List<AssistAbility> afterAssistAbilitys) {
        // Assist rows start at y -82 and step down by 14 for each row actually shown.
        var PosY = -82f;
        var haveAssistAbility = false;

        if (this.assistAbilityList != null) {
            foreach (var item in this.assistAbilityList) {
                Destroy(item);
            }
        }
        this.assistAbilityList = new List<GameObject>();
        var assistSetting = GameModel.Current.Master.SmallMasters.Data.AssistSettingMaster;
        // The loop runs up to the master's MaxAssistCardNum, but OpenWindow passes one-element
        // lists. Indices from 1 onward therefore give null and are skipped.
        for (var i = 0; i < assistSetting.MaxAssistCardNum; i++) {
            // アシストスキルは後から付け足します。
            // ただし、保持しているアシストスキルの数しか表示しません
            var beforeAssistAbility = beforeAssistAbilitys.ElementAtOrDefault(i);
            var afterAssistAbility = afterAssistAbilitys.ElementAtOrDefault(i);
            // A row is built only when both sides exist and share an AssistAbilityId; otherwise
            // column is null.
            GameObject column = (beforeAssistAbility == null || afterAssistAbility == null || beforeAssistAbility.AssistAbilityId != afterAssistAbility.AssistAbilityId)
                ? null
                : this.GenerateAssistAbilityDetailColumn(beforeAssistAbility, afterAssistAbility);
            // Skipped slots do not advance PosY, so the rows that are shown stay next to each
            // other.
            if (column == null) continue;
            column.transform.parent = this.gameObject.transform;
            column.transform.localPosition = new Vector3(0f, PosY, -1f);
            this.assistAbilityList.Add(column);
            PosY -= 14f;
            haveAssistAbility = true;
        }
        // Returns true if at least one row was shown; OpenWindow uses this to place the message.
        return haveAssistAbility;
    }

    /// <summary>
    /// ユニオンボタンの登録
    /// </summary>
    /// <param name="func">Func.</param>
    public void SetUnionDelegate(Action func) {
        // Replaces any earlier delegate. It must be set before the union button is tapped, or the
        // tap is ignored.
        this.unionFunc = func;
    }

    /// <summary>
    /// 画面表示
    /// </summary>
    public void OpenWindow (
    	CardCharacter beforeCard,
        CardCharacter card,
        bool isUnionResult)
    {
    	// The root is activated first, then each button is set per mode: result mode shows only
    	// closeBtn, and confirmation mode shows the union and back buttons.
    	Utility.SetActiveRecursively(this.gameObject, true);
        Utility.SetActiveRecursively(this.closeBtn.gameObject, isUnionResult);
        Utility.SetActiveRecursively(this.unionButton.gameObject, !isUnionResult);
        Utility.SetActiveRecursively(this.backButton.gameObject, !isUnionResult);

        var afterCard = card;
        // Must run before the title and status loop below, because it fills statusHeader and
        // statusDetail, which they read.
        SetUnionParams(beforeCard, afterCard);

        this.background.Title = this.statusHeader;

        if (isUnionResult) {
            this.message.Text = string.Empty;
        } else {
            // A different CardNumber before and after selects the arousal wording. The prefix is
            // the same color tag that StatusParameterColumn adds to raised values.
            var isArousal = beforeCard.CardNumber != afterCard.CardNumber;
            this.message.Text = "[#FF3C3C]" + (isArousal ? TermDefinition.Instance.UnionCalcConfirmArousal : TermDefinition.Instance.UnionCalcConfirm);
        }

        this.InitStatusList();
        // Row i of statusDetail goes to status row i. This relies on SetUnionParams adding no more
        // than the eight rows InitStatusList creates.
        for (var i = 0; i < this.statusDetail.Count; i++) {
            var info = this.statusDetail[i];
            this.statusList[i].SetData(info.name, info.before, info.after, info.isBeforeMax, info.isAfterMax, info.isParamUp);
        }

        this.SetSkillList(beforeCard.Skill, afterCard.Skill);

        // Each card has one AssistAbility, wrapped in one-element lists. A null value on either
        // side yields no assist row.
        var beforeAssistAbilitys = new List<AssistAbility>();
        var afterAssistAbilitys = new List<AssistAbility>();
        beforeAssistAbilitys.Add(beforeCard.AssistAbility);
        afterAssistAbilitys.Add(afterCard.AssistAbility);

        var haveAssistAbility = this.SetAssistAbilityList(beforeAssistAbilitys, afterAssistAbilitys);

        // localPosition returns a Vector3 struct copy, so the edited copy must be assigned back
        // for the move to take effect.
        var messagePosition = message.transform.localPosition;
        // The message sits lower, at -90.5, when an assist row occupies the space; otherwise it
        // sits at -76.
        if (haveAssistAbility) {
            messagePosition.y = yPosOfMessageOfAssistColumn;
        } else {
            messagePosition.y = yPosOfMessageOfDefault;
        }
        message.transform.localPosition = messagePosition;
    }

    /// <summary>
    /// ウィンドウを閉じる
    /// </summary>
    /// <param name="ptr">Ptr.</param>
    private void OnClose(ref EZGUI.POINTER_INFO ptr) {
        // Only a TAP hides the window; other pointer events reaching this handler are ignored.
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
            Utility.SetActiveRecursively(this.gameObject, false);
        }
    }

    /// <summary>
    /// 合成と進化をする
    /// </summary>
    /// <param name="ptr">Ptr.</param>
    private void OnUnionButton(ref EZGUI.POINTER_INFO ptr) {
        // The window is hidden before the delegate runs. Without a delegate, the tap is ignored
        // and the window stays open.
        if(this.unionFunc != null && ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
            Utility.SetActiveRecursively(this.gameObject, false);
            this.unionFunc();
        }
    }

    /// <summary>
    /// ユニオン前・後のカード情報から表示パラメータ情報を取得して設定する
    /// </summary>
    /// <param name="beforeCard">ユニオン対象前カード情報</param>
    /// <param name="afterCard">ユニオン対象後カード情報</param>
    private void SetUnionParams(CardCharacter beforeCard, CardCharacter afterCard) {
        // Each card is paired with its master record, so the constructors can read master data
        // such as LimitBreakEnabled and CharacterName.
        var before = new CardMasterPair(beforeCard, GameModel.Current.Master.GetCardMaster(beforeCard));
        var after = new CardMasterPair(afterCard, GameModel.Current.Master.GetCardMaster(afterCard));

    	// Clearing first keeps repeated opens from appending. The Add order fixes the row order:
    	// combat power, HP, MP, attack, speed, move, destroy, limit break, eight rows in all.
    	this.statusDetail.Clear();
        // Combat power uses the integer constructor, with each side's limit taken from that side's
        // card. The row name comes from the after card.
        this.statusDetail.Add(new UnionColumnValue(after.Card.CombatPowerName, beforeCard.BaseCombatPower, after.Card.BaseCombatPower, before.Card.GetLimitCombatPower(), after.Card.GetLimitCombatPower()));
        this.statusDetail.Add(new UnionColumnValue(after.Card.MaxHpName,  before, after, CardParameter.MAX_HP));
        this.statusDetail.Add(new UnionColumnValue(after.Card.MaxMpName, before, after, CardParameter.MAX_MP));
        this.statusDetail.Add(new UnionColumnValue(after.Card.AttackName, before, after, CardParameter.ATTACK));
        this.statusDetail.Add(new UnionColumnValue(after.Card.SpeedName, before, after, CardParameter.SPEED));
        this.statusDetail.Add(new UnionColumnValue(after.Card.MoveName, before, after, CardParameter.MOVE));
        this.statusDetail.Add(new UnionColumnValue(after.Card.DestroyName, before, after, CardParameter.DESTROY));
        // The limit break row uses the constructor that never sets max flags.
        this.statusDetail.Add(new UnionColumnValue(after.Card.LimitBreakName, before, after));

        // The window title is formatted with the after card's character name.
        statusHeader = string.Format(TermDefinition.Instance.UnionLevelUpCardStatusMessage, after.Master.CharacterName);
    }

    /// <summary>
    /// スキル詳細情報列のGameObjectを返す
    /// </summary>
    /// <returns>The skill detail column.</returns>
    /// <param name="before">Before skill.</param>
    /// <param name="after">After skill.</param>
    private GameObject GenerateSkillDetailColumn(Skill before, Skill after) {
        // SetSkillList calls this only for matching, non-null skills. The Reset branch covers null
        // input from other callers.
        var column = Instantiate(this.skillDetailColumnPrefab);
        var script = column.GetComponent<SkillDetailColumn>();
        if (before == null || after == null) {
            script.Reset();
        } else {
            // 経験値を端末から取るとズレるので合成結果から求める
            var getExp = after.SkillExp - before.SkillExp;
            if (getExp < 0) getExp = 0;

            // The name comes from the before skill's master; since both sides share the SkillId,
            // it names the same skill.
            script.SetData(before.GetSkillMaster().SkillName, getExp, before.SkillLevel, after.SkillLevel, before.HasEnchanted(), after.HasEnchanted());
        }

        return column;
    }

    /// <summary>
    /// スキルレベルが変化したスキル詳細情報列のGameObjectを返す
    /// </summary>
    /// <returns>The skill change column.</returns>
    /// <param name="before">Before skill.</param>
    /// <param name="after">After skill.</param>
    private GameObject GenerateSkillChangeColumn(Skill before, Skill after) {
        // Shows the old and new skill names with their levels. A null on either side gives a
        // blank, reset row.
        var column = Instantiate(this.skillChangeColumnPrefab);
        var script = column.GetComponent<SkillChangeColumn>();
        if (before == null || after == null) {
            script.Reset();
        } else {
            script.SetData(
                before.GetSkillMaster().SkillName,
                after.GetSkillMaster().SkillName,
                before.SkillLevel,
                after.SkillLevel);
        }

        return column;
    }

    /// <summary>
    /// アシストスキルレベルアップのColumnをインスタンス化する
    /// </summary>
    /// <param name="before">合成前アシストスキル</param>
    /// <param name="after">合成後アシストスキル</param>
    /// <returns>アシストスキルColumn</returns>
    private GameObject GenerateAssistAbilityDetailColumn(AssistAbility before, AssistAbility after) {
        // Built only for matching, non-null assist abilities when called from
        // SetAssistAbilityList.
        var column = Instantiate(this.assistAbilityColumnPrefab);
        var script = column.GetComponent<AssistAbilityDetailColumn>();
        if (before == null || after == null) {
            script.Reset();
        } else {
            // 経験値を端末から取るとズレるので合成結果から求める
            var getExp = after.AssistAbilityExp - before.AssistAbilityExp;
            // As with skills, a negative exp difference is clamped to 0, so the row never shows
            // negative gained exp.
            if (getExp < 0) getExp = 0;

            // The display name is looked up in the master by the before side's AssistAbilityId.
            var masterDatas = GameModel.Current.Master.GetAssistAbilityMaster(before.AssistAbilityId);
            script.SetData(masterDatas.AbilityName,
                getExp, before.AssistAbilityLevel, after.AssistAbilityLevel);
        }

        return column;
    }

    /// <summary>
    /// ステータス情報列のタプル
    /// </summary>
    internal class UnionColumnValue {
        /// <summary>
        /// ステータス名
        /// </summary>
        public string name;
        /// <summary>
        /// 変更前
        /// </summary>
        public string before;
        /// <summary>
        /// 変更後
        /// </summary>
        public string after;
        /// <summary>
        /// 変更前最大フラグ
        /// </summary>
        public bool isBeforeMax;
        /// <summary>
        /// 変更後最大フラグ
        /// </summary>
        public bool isAfterMax;
        /// <summary>
        /// 上昇フラグ
        /// </summary>
        public bool isParamUp;

        /// <summary>
        /// パラメータが整数のときのコンストラクタ
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="beforeValue">合成前の値</param>
        /// <param name="afterValue">合成後の値</param>
        /// <param name="beforeMaxValue">合成前の最大値</param>
        /// <param name="afterMaxValue">合成後の最大値</param>
        public UnionColumnValue(
            string name,
            int beforeValue,
            int afterValue,
            int beforeMaxValue,
            int afterMaxValue)
        {
            this.name = name;
            this.before = beforeValue.ToString();
            this.after = afterValue.ToString();
            // A value at or above its limit counts as max. With a limit of 1000, a value of 980
            // gives false and 1000 gives true.
            this.isBeforeMax = beforeMaxValue <= beforeValue;
            this.isAfterMax = afterMaxValue <= afterValue;
            // Only a strict increase counts as raised; an equal or lower value leaves isParamUp
            // false.
            this.isParamUp = (afterValue - beforeValue) > 0;
        }

        /// <summary>
        /// 限界突破レベルを表すときのコンストラクタ
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="beforeCard">合成前カード情報</param>
        /// <param name="afterCard">合成後カード情報</param>
        public UnionColumnValue(
            string name,
            CardMasterPair beforeCard,
            CardMasterPair afterCard)
        {
            this.name = name;
            // When the master does not enable limit break, the side shows Hyphen3 instead of a
            // level text.
            this.before = beforeCard.Master.LimitBreakEnabled ?
                GameModel.Current.Union.GetLimitBreakLevelText(beforeCard) : TermDefinition.Instance.Hyphen3;
            this.after = afterCard.Master.LimitBreakEnabled ?
                GameModel.Current.Union.GetLimitBreakLevelText(afterCard) : TermDefinition.Instance.Hyphen3;
            // Compares the raw LimitBreakLevel even when a side shows Hyphen3, so the after text
            // can be marked raised next to a hyphen.
            this.isParamUp = (beforeCard.Card.LimitBreakLevel < afterCard.Card.LimitBreakLevel);
            // No max icon is ever shown for the limit break row.
            this.isBeforeMax = this.isAfterMax = false;
        }

        /// <summary>
        /// パラメータが小数を含むときのコンストラクタ
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="beforeCard">合成前カード情報</param>
        /// <param name="afterCard">合成後カード情報</param>
        /// <param name="param">パラメータタイプ</param>
        public UnionColumnValue(
            string name,
            CardMasterPair beforeCard,
            CardMasterPair afterCard,
            CardParameter param)
        {
            this.name = name;

            var beforeValue = beforeCard.Card.GetBaseStatus(param);
            var afterValue = afterCard.Card.GetBaseStatus(param);
            // Both sides are rounded to two decimals before comparing, so a value of 12.4999
            // against a limit of 12.5 still counts as max.
            this.isBeforeMax = Math.Round(beforeCard.Card.GetLimitCardParameter(param), 2) <= Math.Round(beforeValue, 2);
            this.isAfterMax = Math.Round(afterCard.Card.GetLimitCardParameter(param), 2) <= Math.Round(afterValue, 2);
            // The raised flag uses the unrounded values. A move from 152.2 to 152.7 is marked
            // raised although both sides display "152".
            this.isParamUp = (afterValue - beforeValue) > 0;

            switch (param) {
                case CardParameter.MOVE:
                case CardParameter.DESTROY:
                    // MOVE and DESTROY are passed through Constants.ToRoundDown with one digit and
                    // always formatted with one decimal place.
                    this.before = Constants.ToRoundDown(beforeValue, 1).ToString("0.0");
                    this.after = Constants.ToRoundDown(afterValue, 1).ToString("0.0");
                    break;
                default:
                    // Other parameters are cast to int, which drops the fraction toward zero, so
                    // 152.9 displays as "152".
                    this.before = ((int)beforeValue).ToString();
                    this.after = ((int)afterValue).ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// 合成後スキル詳細情報
    /// </summary>
    internal class SkillAfterUnionDetail {
        /// <summary>
        /// スキル名
        /// </summary>
        public string Name;
        /// <summary>
        /// スキルNo.
        /// </summary>
        public int SkillNo;
        /// <summary>
        /// 獲得経験値
        /// </summary>
        public int GainedEXP;
        /// <summary>
        /// 合成前レベル
        /// </summary>
        public int PreviousLevel;
        /// <summary>
        /// 合成後（現在）レベル
        /// </summary>
        public int CurrentLevel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="skillName">Skill name.</param>
        /// <param name="skillNo">Skill no.</param>
        /// <param name="gainedExp">Gained exp.</param>
        /// <param name="previousLv">Previous lv.</param>
        /// <param name="currentLv">Current lv.</param>
        public SkillAfterUnionDetail(string skillName,int skillNo, int gainedExp, int previousLv, int currentLv)
        {
            // Values are stored exactly as given, with no range or sign checks.
            Name = skillName;
            SkillNo = skillNo;
            GainedEXP = gainedExp;
            PreviousLevel = previousLv;
            CurrentLevel = currentLv;
        }
    }
}
