/*
 * Lists a card's skills in up to four rows, with a detail button on the first row that opens the
 * candidate view for that skill. Open must come before SetParams: the first Open creates the rows,
 * and every Open blanks them, so SetParams fills only the rows it has data for. The view stores
 * the parent's full-screen flag on Open and restores it on Close, after closing any candidate view
 * it opened.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class CardSkillListViewForNGUI : MonoBehaviour
{
    #region Serialize

    /// <summary>
    /// 閉じるボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton closeButton;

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
    /// タイトルラベル.
    /// </summary>
    [SerializeField]
    private UILabel titleLabel;

    /// <summary>
    /// カードスキル1行.
    /// </summary>
    [SerializeField]
    private GameObject cardSkillListPanelColumnViewPrefab;

    /// <summary>
    /// スキルの詳細候補一覧のビュー.
    /// </summary>
    [SerializeField]
    private GameObject cardSkillAddDetailCandidateListPanelPrefab;

    #endregion //Serialize

    /// <summary>
    /// スキルカラム一覧.
    /// </summary>
    private List<CardSkillListColumnViewForNGUI> columns;

    /// <summary>
    /// スキル追加候補一覧ビュー.
    /// </summary>
    private CardSkillAddDetailCandidateListViewForNGUI candidateListView;

    /// <summary>
    /// 初期化済みフラグ.
    /// </summary>
    private bool initialized;

    /// <summary>
    /// 主スキル.
    /// </summary>
    private Skill primarySkill;

    /// <summary>
    /// カード番号.
    /// </summary>
    private int cardNumber;

    /// <summary>
    /// 親ビューがフルスクリーン指定かどうか.
    /// </summary>
    private bool isParentFullScreen;
    
    /// <summary>
    /// スキルレベル.
    /// </summary>
    private int skillLevel = 1;

    /// <summary>
    /// 指定されたカードでパラメータを設定する.
    /// </summary>
    /// <param name="cardNumber">カード番号</param>
    /// <param name="skillLevel">スキルレベル</param>
    /// <param name="skills">所持スキル一覧</param>
    public void SetParams(int cardNumber, int? skillLevel, List<Skill> skills)
    {
        this.cardNumber = cardNumber;
        // Stored for the detail button, which shows the card's base skill at this level when there
        // is no owned primary skill.
        this.skillLevel = skillLevel ?? 1;

        var master = GameModel.Current.Master.GetCardMaster(cardNumber);
        // Reset on every call, so the detail button falls back to the card's base skill unless
        // this call supplies one.
        this.primarySkill = null;
        // With no owned skills, row 0 shows the card master's skill at the given level with its
        // detail button visible.
        if (skills == null || skills.Count == 0)
        {
            var sm = GameModel.Current.Master.GetSkillMaster(master.SkillId);
            this.columns[0].SetParams(sm, skillLevel, true);
        }
        else
        {
            // The first entry counts as the primary skill even when it is null. A null first entry
            // is drawn from the card master, while null later entries keep the blank state from
            // Open. For example, skills [A, null, B] give A on row 0 with the button, blank rows 1
            // and 3, and B on row 2.
            this.primarySkill = skills[0];
            for (var i = 0; i < skills.Count; i++)
            {
                if (skills[i] == null)
                {
                    if (i == 0)
                    {
                        var skillMaster = GameModel.Current.Master.GetSkillMaster(master.SkillId);
                        this.columns[i].SetParams(skillMaster, skillLevel, true);
                    }
                }
                else
                {
                    this.columns[i].SetParams(skills[i], i == 0);
                }
            }
        }

        // Refreshes the layout after rows change height: draw calls first so sizes are current,
        // then the table and the scroll view, then the panel is marked dirty.
        NGUITools.ImmediatelyCreateDrawCalls(this.gameObject);
        table.Reposition();
        scrollView.ResetPosition();
        this.gameObject.GetComponentInChildren<UIPanel>().SetDirty();
    }

    /// <summary>
    /// このビューを開く.
    /// </summary>
    /// <param name="isParentFullScreen">親ビューのFullScreenがONの場合はtrueを指定</param>
    public void Open(bool isParentFullScreen)
    {
        this.isParentFullScreen = isParentFullScreen;
        
        if (!this.initialized)
        {
            this.titleLabel.text = TermDefinition.Instance.Skill;

            this.columns = new List<CardSkillListColumnViewForNGUI>();
            // Four rows are made once. Only row 0's detail button gets a click handler, which
            // matches SetParams showing the button on row 0 alone.
            for (var i = 0; i < 4; i++)
            {
                this.columns.Add(NGUIUtility.InstantiateGetComponent<CardSkillListColumnViewForNGUI>(this.table.gameObject, cardSkillListPanelColumnViewPrefab));
            }
            this.columns[0].DetailButton.SetOnClickDelegate(this.OnDetailButton);
            this.closeButton.SetOnClickDelegate(this.OnCloseButton);
            this.initialized = true;
        }
        Utility.SetActiveRecursively(this.gameObject, true);

        // Blanks every row on each Open, so rows the next SetParams does not fill show the empty
        // state.
        this.columns.ForEach(c => c.SetEmptyParams());
        
        this.GetComponent<NGUIRootHandler>().SetForceFullScreen(true);

        // UIロビーでも使用するため、UI全体のDepthは変えずに、このViewだけ手前に表示する.
        if (GameModel.Current.IsCurrentSceneLot() ||
            GameModel.Current.IsCurrentSceneDungeonRewards() ||
            GameModel.Current.IsCurrentSceneTower())
        {
            var panel = this.GetComponentInChildren<UIPanel>();
            if (panel != null)
            {
                panel.depth = 210;
                panel.gameObject.tag = Solleren.TSS.Constant.Constants.NGUIConstantDepthTag;
                this.scrollView.panel.depth = 211;
                this.scrollView.gameObject.tag = Solleren.TSS.Constant.Constants.NGUIConstantDepthTag;
            }
        }
    }

    /// <summary>
    /// 詳細ボタンが押された時に呼ばれるメソッド.
    /// </summary>
    /// <param name="button"></param>
    private void OnDetailButton(NGUIButton button)
    {
        // The candidate view is created once under the NGUI root and reused. Its close callback
        // marks the scroll panel dirty so the list redraws after the view closes.
        if (this.candidateListView == null)
        {
            this.candidateListView = NGUIRoot.InstantiateGetComponent<CardSkillAddDetailCandidateListViewForNGUI>(
                this.cardSkillAddDetailCandidateListPanelPrefab);
        }
        
        this.candidateListView.Open(() =>
        {
            var p = this.scrollView.gameObject.GetComponent<UIPanel>();
            if (p == null)
            {
                // 閉じたタイミングでnullになることがある
                return;
            }
            p.SetDirty();
        });
        // The candidate view is opened before SetParams because it builds its columns on its first
        // Open. Without an owned primary skill, it shows the card's base skill at the stored
        // level.
        if (primarySkill == null)
        {
            this.candidateListView.SetParams(this.cardNumber, this.skillLevel);
        }
        else
        {
            this.candidateListView.SetParams(primarySkill);
        }
    }

    private void OnCloseButton(NGUIButton button)
    {
        this.Close();
    }

    public void Close()
    {
        // Closing the list also closes any candidate view, which runs that view's own close
        // callback.
        if (this.candidateListView != null)
        {
            this.candidateListView.Close();
        }
        Utility.SetActiveRecursively(this.gameObject, false);
        this.primarySkill = null;
        // Restores the flag the parent passed to Open instead of clearing it, so a full-screen
        // parent stays full screen.
        this.GetComponent<NGUIRootHandler>().SetForceFullScreen(this.isParentFullScreen);
    }
}
