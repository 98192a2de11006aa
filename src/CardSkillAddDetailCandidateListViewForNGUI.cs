/*
 * Shows one skill in detail together with up to three skills that can be added to it, each with a
 * success rate, and optionally an enchant row whose button opens a separate enchant operation
 * controller. Open must run before any SetParams overload, because the first Open instantiates the
 * skill column, the optional enchant column and the three candidate columns into the table. Each
 * SetParams overload fills the skill column, passes a learn master to SetAddableSkill and ends
 * with ResetPosition to lay the table out again. Close hides the view, runs and clears the Open
 * callback, and destroys any enchant controller.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// スキル追加候補スキル表示ビュー
/// </summary>
public class CardSkillAddDetailCandidateListViewForNGUI : MonoBehaviour
{
    #region Serialize

    /// <summary>
    /// 閉じるボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton closeButton;

    /// <summary>
    /// タイトルラベル.
    /// </summary>
    [SerializeField]
    private UILabel titleLabel;

    /// <summary>
    /// スキルタイトルラベル.
    /// </summary>
    [SerializeField]
    private UILabel skillTitleLabel;

    /// <summary>
    /// ScrollView.
    /// </summary>
    [SerializeField]
    private UIScrollView scrollView;

    /// <summary>
    /// Table.
    /// </summary>
    [SerializeField]
    private UITable table;

    /// <summary>
    /// スキル一覧欄.
    /// </summary>
    [SerializeField]
    private GameObject cardSkillListPanelColumnPrefab;

    /// <summary>
    /// エンチャント欄.
    /// </summary>
    [SerializeField]
    private GameObject cardSkillEnchantDetailColumnPrefab;
    
    /// <summary>
    /// スキル欄.
    /// </summary>
    [SerializeField]
    private GameObject cardSkillAddCandidateColumnPrefab;

    /// <summary>
    /// エンチャント操作のプレファブ.
    /// </summary>
    [SerializeField]
    private GameObject enchantOperatePrefab;
    
    #endregion //Serialize

    /// <summary>
    /// スキルカラム.
    /// </summary>
    private CardSkillListColumnViewForNGUI cardSkillListColumnView;

    /// <summary>
    /// スキルエンチャントカラム.
    /// </summary>
    private CardSkillEnchantDetailColumnForNGUI cardSkillEnchantDetailColumn;
    
    /// <summary>
    /// スキル追加候補カラム一覧.
    /// </summary>
    private List<CardSkillAddCandidateColumnForNGUI> cardSkillAddCandidateColumns;

    /// <summary>
    /// 初期化済みフラグ.
    /// </summary>
    private bool initialized;

    /// <summary>
    /// OnClose時のコールバック.
    /// </summary>
    private System.Action onClose;

    /// <summary>
    /// エンチャント削除時のコールバック.
    /// </summary>
    private System.Action onEnchantDeleted;

    /// <summary>
    /// エンチャント操作.
    /// </summary>
    private SkillEnchantOperateController enchantOperateController;

    /// <summary>
    /// 指定されたスキルでパラメータを設定する.
    /// </summary>
    /// <param name="skill"></param>
    public void SetParams(Skill skill)
    {
        // Uses the owned skill's own level and exp, and looks up candidates by the skill's id.
        this.cardSkillListColumnView.SetParams(skill, false);
        this.SetAddableSkill(GameModel.Current.Master.GetSkillLearnMaster(skill.SkillId));
        this.ResetPosition();
    }

    /// <summary>
    /// 指定されたカードとレベルでパラメータを設定する.
    /// </summary>
    /// <param name="cardNumber"></param>
    /// <param name="skillLevel"></param>
    public void SetParams(int cardNumber, int? skillLevel)
    {
        // Shows the card's base skill from master data; a null skillLevel is read as level 1 by
        // the column, so a level-less preview still renders.
        var card = GameModel.Current.Master.GetCardMaster(cardNumber);
        this.cardSkillListColumnView.SetParams(
            GameModel.Current.Master.GetSkillMaster(card.SkillId),
            skillLevel, false);
        this.SetAddableSkill(GameModel.Current.Master.GetSkillLearnMaster(card.SkillId));
        this.ResetPosition();
    }

    /// <summary>
    /// Fills the view for an owned card's selected skill and wires the enchant row. The skill
    /// column is passed false for its enchant lines because this view shows the enchant in its own
    /// column instead. Candidates come from the card master's skill id in pair, not from
    /// selectedSkill.
    /// </summary>
    public void SetParams(
        CardModelBase cardModel,
        int index,
        CardMasterPair pair,
        Skill selectedSkill,
        System.Action onEnchantDeleted)
    {
        this.onEnchantDeleted = onEnchantDeleted;
        var hasEnchanted = selectedSkill.HasEnchanted();

        this.cardSkillListColumnView.SetParams(selectedSkill, false, false);
        this.SetAddableSkill(GameModel.Current.Master.GetSkillLearnMaster(pair.Master.SkillId));
        if (hasEnchanted)
        {
            this.cardSkillEnchantDetailColumn.gameObject.SetActive(true);
            var master = selectedSkill.GetSkillEnchantMaster();
            // The enchant button creates the operate controller on the overlay camera on its first
            // press and reuses it afterwards. Each press initializes it again with the current
            // card, index, pair and skill before opening it.
            this.cardSkillEnchantDetailColumn.SetParams(
                master.NameWithLevel(selectedSkill.EnchantLevel),
                master.Comment(selectedSkill.EnchantLevel),
                () =>
                {
                    // Unity's overloaded truth test also reports a destroyed controller as
                    // missing, so a controller destroyed by Close is recreated here.
                    if (!this.enchantOperateController)
                    {
                        this.enchantOperateController = EZGUIOverlayCamera.InstantiateGetComponent<SkillEnchantOperateController>(this.enchantOperatePrefab, true);
                    }

                    // The callback receives the updated skill and redraws the skill column with
                    // it. The enchant column is hidden, the table is laid out again and the caller
                    // is notified only when a delete callback was supplied.
                    this.enchantOperateController.Initialize(cardModel, index, pair, selectedSkill, s =>
                    {
                        this.cardSkillListColumnView.SetParams(s, false, false);
                        if (onEnchantDeleted != null)
                        {
                            this.cardSkillEnchantDetailColumn.gameObject.SetActive(false);
                            this.ResetPosition();
                            onEnchantDeleted();
                        }
                    });
                    this.enchantOperateController.Open();
                });
        }
        else
        {
            // Hidden for a skill with no enchant, so an enchant set for an earlier skill does not
            // stay on screen.
            this.cardSkillEnchantDetailColumn.gameObject.SetActive(false);
        }
        this.ResetPosition();
    }

    /// <summary>
    /// Fills the three candidate columns in order. Column i gets the label formatted with i + 1.
    /// When the learn master has an i-th addable skill, the column shows that skill's name, its
    /// level-1 MP and detail text, and its probability formatted as the success rate; otherwise it
    /// is set empty. For example, two addable skills fill columns 1 and 2 and leave column 3 empty,
    /// and a null learn master empties all three.
    /// </summary>
    private void SetAddableSkill(SkillLearnMaster learnMaster)
    {
        for (var i = 0; i < this.cardSkillAddCandidateColumns.Count; i++)
        {
            var skillTypeString = string.Format(TermDefinition.Instance.SkillDetailAddCandidate, i + 1);
            if (learnMaster != null &&
                i < learnMaster.AddableSkills.Count)
            {
                var skillMaster = GameModel.Current.Master.GetSkillMaster(learnMaster.AddableSkills[i].SkillId);
                var skillName = skillMaster.SkillName;
                var completeRate = string.Format(TermDefinition.Instance.SkillDetailSuccessRate, learnMaster.AddableSkills[i].Probability);
                this.cardSkillAddCandidateColumns[i].SetParams(
                    skillTypeString, 
                    skillName, 
                    skillMaster.GetMp(1),
                    completeRate,
                    skillMaster.GetSkillDetailText(1));
            }
            else
            {
                this.cardSkillAddCandidateColumns[i].SetEmptyParams(skillTypeString);
            }
        }
    }

    /// <summary>
    /// このビューを開く.
    /// </summary>
    /// <param name="onClose">閉じた時のコールバック</param>
    public void Open(System.Action onClose, bool showEnchantOperator = false)
    {
        Utility.SetActiveRecursively(this.gameObject, true);
        // Columns are built only on the first Open. The enchant column exists only if that first
        // call passed showEnchantOperator, so later calls with a different flag neither add nor
        // remove it.
        if (!this.initialized)
        {
            this.titleLabel.text = TermDefinition.Instance.SkillDetail;
            this.skillTitleLabel.text = TermDefinition.Instance.Skill;
            this.cardSkillListColumnView = NGUIUtility.InstantiateGetComponent<CardSkillListColumnViewForNGUI>(this.table.gameObject, cardSkillListPanelColumnPrefab);
            if (showEnchantOperator)
            {
                this.cardSkillEnchantDetailColumn = NGUIUtility.InstantiateGetComponent<CardSkillEnchantDetailColumnForNGUI>(this.table.gameObject, cardSkillEnchantDetailColumnPrefab);
            }
            this.cardSkillAddCandidateColumns = new List<CardSkillAddCandidateColumnForNGUI>();
            for (var i = 0; i < 3; i++)
            {
                this.cardSkillAddCandidateColumns.Add(NGUIUtility.InstantiateGetComponent<CardSkillAddCandidateColumnForNGUI>(this.table.gameObject, cardSkillAddCandidateColumnPrefab));
            }
            this.closeButton.SetOnClickDelegate(this.OnCloseButton);
            this.initialized = true;
        }
        // Replaced on every Open, so only the latest caller's callback runs on Close.
        this.onClose = onClose;
        this.GetComponent<NGUIRootHandler>().SetForceFullScreen(true);
        
        // In these scenes the panel and scroll panel get fixed depths one step above the 210/211
        // used by the skill list view, so this detail view draws over the list. Both are tagged
        // with the constant-depth tag.
        if (GameModel.Current.IsCurrentSceneLot() ||
            GameModel.Current.IsCurrentSceneDungeonRewards() ||
            GameModel.Current.IsCurrentSceneTower())
        {
            var panel = this.GetComponentInChildren<UIPanel>();
            if (panel != null)
            {
                panel.depth = 220;
                panel.gameObject.tag = Solleren.TSS.Constant.Constants.NGUIConstantDepthTag;
                this.scrollView.panel.depth = 221;
                this.scrollView.gameObject.tag = Solleren.TSS.Constant.Constants.NGUIConstantDepthTag;
            }
        }
    }

    /// <summary>
    /// Call after any column changes size or visibility. It forces draw calls so widget sizes are
    /// current, repositions the table, returns the scroll view to its start and marks the scroll
    /// panel dirty so the new layout is drawn.
    /// </summary>
    private void ResetPosition()
    {
        NGUITools.ImmediatelyCreateDrawCalls(this.gameObject);
        table.Reposition();
        scrollView.ResetPosition();
        this.scrollView.gameObject.GetComponent<UIPanel>().SetDirty();
    }

    private void OnCloseButton(NGUIButton button)
    {
        this.Close();
    }

    public void Close()
    {
        // Force full screen is set back to false on close, undoing what Open set. The parent list view sets
        // its own flag back when it closes.
        Utility.SetActiveRecursively(this.gameObject, false);
        this.GetComponent<NGUIRootHandler>().SetForceFullScreen(false);
        // Cleared after use, so a second Close does not fire the callback again.
        if (this.onClose != null)
        {
            this.onClose();
            this.onClose = null;
        }
        // Destroying the controller here means the next enchant button press builds a fresh one.
        if (this.enchantOperateController)
        {
            Destroy(this.enchantOperateController.gameObject);
        }
    }
}
