/*
 * Builds the player's own editable team order: one draggable member row and one match header per
 * match info, both stacked 50 units apart. Each row gets three callbacks that share the isDraging
 * flag. When a drag ends with two indices, OnSwitchMember swaps the two members in the model's
 * match infos and in the members list, swaps their Index values and then calls onChangeMember.
 * Rows and headers for finished matches are marked finished and show win or lose text.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class LeagueDuelTeamMemberOrderView : MonoBehaviour 
{
    [SerializeField] GameObject          memberObjectRoot;
    [SerializeField] GameObject          headerObjectRoot;
    [SerializeField] EZGUI.SpriteText    viewHeaderText;
    [SerializeField] EZGUI.SpriteText    viewNavigationText;
    [SerializeField] GameObject          leagueDuelMatchColumnPrefab;
    [SerializeField] GameObject          leagueDuelMemberPrefab;

    /// <summary>
    /// Kept so that swaps write straight into the model's LeagueDuelMatchInfos.
    /// </summary>
    DuelModel        model;
    /// <summary>
    /// Shared drag flag that rows read through GetDragState to tell whether any drag is in
    /// progress.
    /// </summary>
    bool       isDraging = false;
    Action     onChangeMember;

    /// <summary>
    /// Kept in the same order as the model's match infos; OnSwitchMember swaps both in step.
    /// </summary>
    List<LeagueDuelMemberDragItem> members = new List<LeagueDuelMemberDragItem>();

    // -----------------------------------------------------------------
    // public

    public void Initialize()
    {
        viewNavigationText.Text = TermDefinition.Instance.LeagueDuelOrderChangeNavigation;
    }

    /// <summary>
    /// メンバーと他人目線の対戦結果を表示
    /// </summary>
    public void SetParams(DuelModel model, Action onChangeMember)
    {
        this.model = model;
        this.onChangeMember = onChangeMember;

        viewHeaderText.Text = model.LeagueDuel.TeamName;
        // メンバー表示
        for (int i = 0; i < model.LeagueDuelMatchInfos.Count; i++)
        {
            var member = Utility.InstantiateGetComponent<LeagueDuelMemberDragItem>(memberObjectRoot, leagueDuelMemberPrefab);
            member.transform.localPosition  = Vector3.zero;
            member.transform.localPosition  = member.transform.localPosition.SetY( i * -50);
            member.Initialize();
            member.SetParams(i, GetDragState, OnDragStart, GetDragFinish);
            member.UpdateTeamMember(model.LeagueDuelMatchInfos[i].Member);
            member.SetLeaderIcon(model.LeagueDuelMatchInfos[i].Member.IsLeader);

            // Rows for matches already played are marked finished.
            if(i < model.FinishedMatchCount)
            {
                member.FinishedMatch();
            }
            
            members.Add(member);
        }

        // 対戦表示
        for (int i = 0; i < model.LeagueDuelMatchInfos.Count; i++)
        {
            var match = Utility.InstantiateGetComponent<LeagueDuelMatchItem>(headerObjectRoot, leagueDuelMatchColumnPrefab);
            string resultText = string.Empty;
            match.transform.localPosition  = Vector3.zero;
            match.transform.localPosition  = match.transform.localPosition.SetY(i * -50);
            match.Initialize();

            if (i < model.FinishedMatchCount)
            {
                members[i].FinishedMatch();
                resultText = GetMatchResultText(model.LeagueDuelMatchInfos[i].IsMemberWin);
            }

            // Headers use a 1-based order number, so the first row gets GetDuelOrder(1).
            // Unfinished matches get empty result text.
            match.SetParams(TermDefinition.Instance.GetDuelOrder(i + 1), resultText);
        }
    }

    // ------------------------------------------------------
    // private

    string GetMatchResultText(bool? isMemberWin)
    {
        string result = string.Empty;

        // A null result gives empty text.
        if (isMemberWin != null)
        {
            result =  isMemberWin.Value ? TermDefinition.Instance.LeagueDuelMatchWin : TermDefinition.Instance.LeagueDuelMatchLose;
        }

        return result;
    }

    void OnSwitchMember(int memberIndex1, int memberIndex2)
    {
        // 配列更新
        var tmp1 = model.LeagueDuelMatchInfos[memberIndex1].Member;
        var tmp2 = model.LeagueDuelMatchInfos[memberIndex2].Member;

        // Swaps the members inside the model so the new order stays in the model.
        model.LeagueDuelMatchInfos[memberIndex1].Member = tmp2;
        model.LeagueDuelMatchInfos[memberIndex2].Member = tmp1;

        // リストビュー更新
        var tmp3 = members[memberIndex1];
        var tmp4 = members[memberIndex2];

        // Only the list slots are swapped here; row transforms are not moved by this method.
        members[memberIndex1] = tmp4;
        members[memberIndex2] = tmp3;

        // The two rows' Index values are swapped along with their list slots.
        var tmpIndex = tmp3.Index;
        tmp3.Index = tmp4.Index;
        tmp4.Index = tmpIndex;

        // Tells the owner the order changed.
        if (onChangeMember != null) onChangeMember();
    }

    bool GetDragState()
    {
        return isDraging;
    }

    void OnDragStart()
    {
        isDraging = true;       
    }

    void GetDragFinish(int? index1, int? index2)     
    {
        // The drag flag is cleared on every finish, even when an index is null and no swap
        // happens.
        isDraging = false;

        if (index1 != null && index2 != null)
        {
            OnSwitchMember(index1.Value, index2.Value);
        }
    }
}
