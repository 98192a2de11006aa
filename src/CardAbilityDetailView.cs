/*
 * Shows one ability detail popup, either for a card's normal ability or for its support ability.
 * Each SetDetail overload runs the same order. InitializeUI picks up the panel, hides both detail
 * columns, sets the title and wires the close button. CreateColumn then shows or creates the
 * column for the state, and finally the column is filled. Columns are created once under the
 * ability background and reused, so only the column for the last state stays active.
 */
using EZGUI;
using Solleren.TSS.Models;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;

public class CardAbilityDetailView : MonoBehaviour
{
    [SerializeField]
    private CommonPanelBackground background;                  //共通背景
    [SerializeField]
    private GameObject abilityDetailItemPrefab;                 //通常カードアビリティ詳細
    [SerializeField]
    private GameObject assistDetailPrefab;                      //サポートカードアビリティ詳細
    [SerializeField]
    private UISlicedSprite abilityBackground;                   //背景

    private AbilityDetail abilityDetail;                        //通常カードアビリティ詳細のプレハブのオブジェクト
    private AssistDetail assistDetail;                          //サポートカードアビリティ詳細のプレハブのオブジェクト
    private UIPanel panel;                                      //Panelの参照

    public enum AbilityDetailViewState
    {
        Ability,
        Assist,
    }

    /// <summary>
    /// Local position of each detail column within the ability background.
    /// </summary>
    private static readonly Vector3 commonDetailPosition = new Vector3(0, -40, -0.2f);//ビューにかぶらせるときのポジション

    private void InitializeUI(AbilityDetailViewState state)
    {
        // Fetched on every setup; Open and Close do nothing until this has run.
        panel = GetComponent<UIPanel>();
        Clear();
        background.Title = GetTitleText(state);
        background.CloseButton.SetInputDelegate(OnCloseButton);
    }

    private string GetTitleText(AbilityDetailViewState state)
    {
        switch (state)
        {
            case AbilityDetailViewState.Ability:    return TermDefinition.Instance.Ability;
            case AbilityDetailViewState.Assist:     return TermDefinition.Instance.AssistAbility;
            default:
                break;
        }

        // Any state without a case gets an empty title.
        return string.Empty;
    }

    private void CreateColumn(AbilityDetailViewState state)
    {
        switch (state)
        {
            case AbilityDetailViewState.Ability:
                // An existing column is only reactivated; it keeps the position set when it was
                // created, so the early return skips repositioning.
                if (abilityDetail != null)
                {
                    Utility.SetActiveSelf(abilityDetail.gameObject, true);
                    return;
                }
                abilityDetail = Utility.InstantiateGetComponent<AbilityDetail>(abilityBackground.gameObject, abilityDetailItemPrefab);
                abilityDetail.transform.localPosition = commonDetailPosition;
                break;
            case AbilityDetailViewState.Assist:
                if (assistDetail != null)
                {
                    Utility.SetActiveSelf(assistDetail.gameObject, true);
                    return;
                }
                assistDetail = Utility.InstantiateGetComponent<AssistDetail>(abilityBackground.gameObject, assistDetailPrefab);
                assistDetail.transform.localPosition = commonDetailPosition;
                break;
        }
    }

    /// <summary>
    /// Relies on CreateColumn having run for the same state, which makes sure the matching column
    /// exists.
    /// </summary>
    private void SetDataColumn(CardMasterPair pair, AbilityDetailViewState state)
    {
        switch (state)
        {
            case AbilityDetailViewState.Ability:
                abilityDetail.SetData(pair);
                break;
            case AbilityDetailViewState.Assist:
                assistDetail.SetData(pair);
                break;
        }
    }

    public void SetDetail(CardMasterPair pair, AbilityDetailViewState state)
    {
        InitializeUI(state);
        CreateColumn(state);
        SetDataColumn(pair, state);
    }

    public void SetDetail(CardCharacterMaster master, AbilityDetailViewState state)
    {
        InitializeUI(state);
        CreateColumn(state);
        // Fills the support column from a character master rather than from a card pair.
        assistDetail.SetData(master);
    }

    public void SetDetail(int assistAbilityId, int assistAbilityLevel, AbilityDetailViewState state)
    {
        InitializeUI(state);
        CreateColumn(state);
        // Fills the support column from a raw ability id and level.
        assistDetail.SetData(assistAbilityId, assistAbilityLevel);
    }

    private void Clear()
    {
        // Hides both columns so that only the one CreateColumn reactivates is visible.
        if (assistDetail != null)
        {
            Utility.SetActiveSelf(assistDetail.gameObject, false);
        }
        if(abilityDetail != null)
        {
            Utility.SetActiveSelf(abilityDetail.gameObject, false);
        }
    }

    
    public void Open()
    {
        // Unity null check: skipped while no panel has been fetched or after it was destroyed.
        if(panel)
        {
            panel.BringIn();
        }
    }

    public void Close()
    {
        if (panel)
        {
            panel.Dismiss();
        }
    }

    #region EVENT
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        // Closes on pointer release only.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            Close();
        }
    }
    #endregion
}
