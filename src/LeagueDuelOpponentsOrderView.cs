/*
 * Builds the opposing team's order list. SetParams creates one member item per match info, stacked
 * 50 units apart downward, and fills it with that match's opponent. It then marks the first
 * FinishedMatchCount items as finished. Items are appended to opponents, so each call adds more
 * rows.
 */
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class LeagueDuelOpponentsOrderView : MonoBehaviour 
{
    [SerializeField] GameObject          memberObjectRoot;
    [SerializeField] EZGUI.SpriteText    viewHeaderText;
    [SerializeField] EZGUI.SpriteText    viewNavigationText;
    [SerializeField] GameObject          LeagueDuelOpponentPrefab;

    List<LeagueDuelMemberItem> opponents = new List<LeagueDuelMemberItem>();
    
    // -----------------------------------------------------------------
    // public

    public void Initialize()
    {
        viewNavigationText.Text = TermDefinition.Instance.LeagueDuelOpponentDeck;
    }

    /// <summary>
    /// メンバーと他人目線の対戦結果を表示
    /// </summary>
    public void SetParams(DuelModel model)
    {
        viewHeaderText.Text = model.OpponentTeamName;
        
        // メンバー表示
        for (int i = 0; i < model.LeagueDuelMatchInfos.Count; i++)
        {
            var opponent = Utility.InstantiateGetComponent<LeagueDuelMemberItem>(memberObjectRoot, LeagueDuelOpponentPrefab);
            opponent.transform.localPosition = Vector3.zero;
            // Row i sits at y = -50 * i; for example, the third row (i = 2) is at -100.
            opponent.transform.localPosition = opponent.transform.localPosition.SetY( i * -50);
            opponent.Initialize();
            opponent.SetParams(i);
            opponent.UpdateTeamMember(model.LeagueDuelMatchInfos[i].Opponent);

            opponents.Add(opponent);
        }

        // 対戦結果表示
        for (int i = 0; i < model.FinishedMatchCount; i++)
        {
            // FinishedMatchCount must not exceed the number of match infos, or the index goes out
            // of range.
            opponents[i].FinishedMatch();
        }
    }
}
