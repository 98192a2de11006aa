/*
 * Lays out the screen shown after the user has entered a strife, with one of two arrangements. If
 * there is no entry team, it shows a card deck view beside a side info panel with the personal
 * rate. If there is a team, it shows a team member list beside the side panel with the team
 * average rate. Initialize creates the three views, and RefreshView picks the arrangement after
 * closing all of them.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class StrifeInEntryView : MonoBehaviour
{
	public enum ViewState
	{
		EntryFinishView,
		TeamMemberView,

		MaxViewState
	}

	[SerializeField] private GameObject strifeSideInfoViewPrefab;
	[SerializeField] private GameObject strifeCardDeckViewPrefab;
	[SerializeField] private Prefab strifeTeamMemberViewPrefab;

	private IStrifeViewEvent eventInterface;
	private StrifeSideInfoView strifeSideInfoView;
	private StrifeCardDeckView strifeCardDeckView;
	private StrifeTeamMemberView strifeTeamMemberView;

	/// <summary>
	/// The card deck view takes the same left-hand slot that the entry view uses on the pre-entry
	/// screen, and the side panel keeps the same right-hand offset.
	/// </summary>
	private readonly Vector3 strifeCardDeckViewPos = new Vector3(-52f, 44f, -0.1f);
	private readonly Vector3 strifeSideInfoViewPos = new Vector3(177.5f, 20f, -0.1f);

	public void Initialize(IStrifeViewEvent eventInterface)
	{
		this.eventInterface = eventInterface;

		InitCardDeckView();
		InitSideInfoView();
		InitTeamMemberView();
	}

	private void InitSideInfoView()
	{
		if (strifeSideInfoView == null)
		{
			strifeSideInfoView =
				Utility.InstantiateGetComponent<StrifeSideInfoView>(gameObject, strifeSideInfoViewPrefab);
			strifeSideInfoView.transform.localPosition = strifeSideInfoViewPos;
		}

		strifeSideInfoView.Initialize(eventInterface);
	}

	/// <summary>
	/// The deck view's own Initialize runs only when the view is created. The deck cards are
	/// requested from the current strife model on every call, and each result is passed to
	/// GenerateCardThumbnail.
	/// </summary>
	private void InitCardDeckView()
	{
		if (strifeCardDeckView == null)
		{
			strifeCardDeckView = Utility.InstantiateGetComponent<StrifeCardDeckView>(gameObject, strifeCardDeckViewPrefab);
			strifeCardDeckView.transform.localPosition = strifeCardDeckViewPos;
			strifeCardDeckView.Initialize();
		}

		var strife = GameModel.Current.Strife;
		strife.GetCardsToBuildDeck(model => { strifeCardDeckView.GenerateCardThumbnail(model); });
	}

	private void InitTeamMemberView()
	{
		if (strifeTeamMemberView == null)
		{
			strifeTeamMemberView = Utility.InstantiateGetComponent<StrifeTeamMemberView>(gameObject,
				strifeTeamMemberViewPrefab.gameObject);
			strifeTeamMemberView.Initialize();
		}
	}

	/// <summary>
	/// A non-null team info selects the team layout, where rate is read as a team average. A null
	/// team info selects the card deck layout, where rate is read as the user's own rate.
	/// </summary>
	public void RefreshView(StrifeModel.StrifeStates strifeState, int? rate, StrifeEntryTeamInfo entryTeamInfo)
	{
		if (entryTeamInfo != null)
		{
			OpenTeamMemberView(entryTeamInfo, rate, strifeState);
		}
		else
		{
			// エントリーまでの表示
			OpenEntryFinishView(strifeState, rate);
		}
	}

	private void OpenEntryFinishView(StrifeModel.StrifeStates state, int? userRate)
	{
		CloseAllView();
		InternalOpenEntryFinishView(state, userRate);
	}

	private void InternalOpenEntryFinishView(StrifeModel.StrifeStates state, int? userRate)
	{
		strifeCardDeckView.Open();

		strifeSideInfoView.Open();
		strifeSideInfoView.RefreshView(state, StrifeSideInfoView.ShowRateMode.PersonalRate, userRate);
	}

	public void OpenTeamMemberView(StrifeEntryTeamInfo teamInfo, int? rate, StrifeModel.StrifeStates state)
	{
		CloseAllView();
		InternalOpenTeamMemberView(teamInfo, rate, state);
	}

	private void InternalOpenTeamMemberView(StrifeEntryTeamInfo teamInfo, int? rate, StrifeModel.StrifeStates state)
	{
		strifeSideInfoView.Open();
		strifeSideInfoView.RefreshView(state, StrifeSideInfoView.ShowRateMode.TeamAverageRate, rate);
		strifeTeamMemberView.Open();
		// The member view is initialized again before SetData on every open, on top of the
		// Initialize it got when it was created.
		strifeTeamMemberView.Initialize();
		strifeTeamMemberView.SetData(teamInfo);
	}

	private void CloseAllView()
	{
		if (strifeCardDeckView)
		{
			strifeCardDeckView.Close();
		}

		if (strifeSideInfoView)
		{
			strifeSideInfoView.Close();
		}

		if (strifeTeamMemberView)
		{
			strifeTeamMemberView.Close();
		}
	}
}
