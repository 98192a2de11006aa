/*
 * Shows the two teams of a strife side by side, the user's own team on the left and the opponent
 * on the right. The two item views are created once under matchInfoPositionRoot. SetParams fills
 * them only after the entry phases.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;
using static Solleren.TSS.Models.StrifeModel;

public class StrifeMatchInfoView : MonoBehaviour
{
	[SerializeField] private GameObject ownTeamMatchInfoItemViewPrefab;
	[SerializeField] private GameObject opponentTeamMatchInfoItemViewPrefab;
	[SerializeField] private GameObject matchInfoPositionRoot;

	private MatchInfoItemView ownMatchInfoItemView;
	private MatchInfoItemView opponentMatchInfoItemView;
	private readonly Vector3 ownMatchInfoItemViewPos = new Vector3(-120f, 0f, -0.1f);
	private readonly Vector3 opponentMatchInfoItemViewPos = new Vector3(120f, 0f, -0.1f);

	public virtual void Initialize()
	{
		InitTeamMatchInfoItemView();
	}

	private void InitTeamMatchInfoItemView()
	{
		if (ownMatchInfoItemView == null)
		{
			ownMatchInfoItemView = Utility.InstantiateGetComponent<MatchInfoItemView>(matchInfoPositionRoot.gameObject,
				ownTeamMatchInfoItemViewPrefab);
			ownMatchInfoItemView.transform.localPosition = ownMatchInfoItemViewPos;
		}

		if (opponentMatchInfoItemView == null)
		{
			opponentMatchInfoItemView = Utility.InstantiateGetComponent<MatchInfoItemView>(
				matchInfoPositionRoot.gameObject, opponentTeamMatchInfoItemViewPrefab);
			opponentMatchInfoItemView.transform.localPosition = opponentMatchInfoItemViewPos;
		}
	}

	public virtual void SetParams(StrifeStates strifeState, List<StrifeTeamInfo> teamInfoList, WarResult warResult)
	{
		// In BeforeEntry and InEntry nothing is set and the item views keep their previous
		// content; every other state fills them from the team list.
		switch (strifeState)
		{
			case StrifeStates.BeforeEntry:
			case StrifeStates.InEntry:
				break;
			default:
				SetMatchData(teamInfoList, warResult);
				break;
		}
	}

	private void SetMatchData(List<StrifeTeamInfo> teamInfoList, WarResult warResult)
	{
		// OrderByDescending on the bool puts IsOwn true before false and keeps the original order
		// otherwise. For example, [opponent, own] becomes [own, opponent]. The list needs at least
		// two entries or the indexing below throws, and any entries after the second are ignored.
		var orderedTeamInfoList = teamInfoList.OrderByDescending(team => team.IsOwn).ToList();

		ownMatchInfoItemView.SetDataForStrife(orderedTeamInfoList[0], warResult);
		opponentMatchInfoItemView.SetDataForStrife(orderedTeamInfoList[1], warResult);
	}
}
