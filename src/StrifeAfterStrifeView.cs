/*
 * Sets up the post-strife panel with a notification message, a match-info view created from a
 * prefab, and a personal ranking filled from the current strife model. Initialize must run before
 * RefreshView, because RefreshView moves and fills the match-info view that Initialize creates.
 */
using EZGUI;
using UnityEngine;
using System.Collections.Generic;

using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class StrifeAfterStrifeView : MonoBehaviour
{
    [SerializeField]
    private SpriteText notificationText;
    [SerializeField]
    private GameObject matchInfoViewPrefab;
	[SerializeField]
	private PrefabPlaceholder strifePersonalRanking;

    private StrifeMatchInfoView matchInfoView;

    private readonly Vector3 matchInfoPos = new Vector3(0, 23, -1);
    private readonly Vector3 matchInfoPosForAfterStrifeAndRewardReceived = new Vector3(0, 70, -1);

    public void Initialize()
    {
        notificationText.Text = TermDefinition.Instance.StrifeRewardReceivingMessage;
        InitMatchInfoView();
		strifePersonalRanking.Get<StrifePersonalRankingView>().SetData(GameModel.Current.Strife);
    }
    private void InitMatchInfoView()
    {
        // Created only once, so repeated Initialize calls reuse the same view and only
        // re-initialize it.
        if (matchInfoView == null)
        {
            matchInfoView = Utility.InstantiateGetComponent<StrifeMatchInfoView>(this.gameObject, matchInfoViewPrefab);
        }
        matchInfoView.Initialize();
    }

    public void RefreshView(StrifeModel.StrifeStates strifeState, List<StrifeTeamInfo> teamInfoList, WarResult warResult, bool hasFinished)
    {
        // A finished strife places the match info higher in local space, at y 70 instead of 23.
        matchInfoView.transform.localPosition = hasFinished ? matchInfoPosForAfterStrifeAndRewardReceived : matchInfoPos;

        matchInfoView.SetParams(strifeState, teamInfoList, warResult);
    }
}
