/*
 * Shows one card's ability. SetData first blanks every child text and hides the rank icon. It then
 * looks up the ability master by the card's ability id, and only after that fills the name, rank
 * icon, optional rank text and comment. An unknown id leaves the view blank, and subclasses can
 * override both steps.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using EZGUI;
using UnityEngine;

/// <summary>
/// カードスキル情報の表示
/// </summary>
public class AbilityDetail : MonoBehaviour
{
    [SerializeField]
    protected SpriteText abilityName;               //スキル名

    [SerializeField]
    protected SimpleSprite abilityRankSprite;       //スキルランク(スプライト)

    [SerializeField]
    protected SpriteText abilityRankText;           //スキルランク(文字列)

    [SerializeField]
    protected SpriteText comment;                   //解説文

    /// <summary>
    /// コンポーネントの初期設定
    /// </summary>
    public virtual void SetData(CardMasterPair pair)
    {
        Clear();
        var abilityMaster = Solleren.TSS.Models.GameModel.Current.Master.GetAbilityMaster(pair.Card.AbilityId);
        if (abilityMaster == null) return;
        // Maps the ability rank onto an icon index in pairs: ranks 1 and 2 give 0, 3 and 4 give 1,
        // and 5 gives 2.
        int rank = (abilityMaster.AbilityRank - 1) / 2;
        abilityRankSprite.SetUVs(Constants.AbilityRankIconUVs[rank]);
        Utility.SetActiveSelf(abilityRankSprite.gameObject, true);
        abilityName.Text = abilityMaster.AbilityName;

        // The rank text and comment fields are optional in the prefab, so they are filled only
        // when assigned.
        if (abilityRankText != null)
            abilityRankText.Text = string.Format(TermDefinition.Instance.AbilityRank, abilityMaster.AbilityRank);
        if (comment != null)
            comment.Text = abilityMaster.AbilityComment;
    }

    /// <summary>
    /// 表示内容をからにする
    /// </summary>
    protected virtual void Clear()
    {
        foreach (var txt in GetComponentsInChildren<SpriteText>())
        {
            txt.Text = string.Empty;
        }
        if (abilityRankSprite != null)
        {
            Utility.SetActiveSelf(abilityRankSprite.gameObject, false);
        }
    }
}
