/*
 * Creates and switches the sub-views of the screen shown before entering a strife. The entry view
 * and side info view are created in Initialize and shown by RefreshView. The entry-method
 * selection, appointment, team select and team name input dialogs are created the first time they
 * are opened. Every view receives the same IStrifeViewEvent stored at Initialize, so Initialize
 * must run before any open or refresh call. RefreshView and OpenTeamSelectView first close every
 * view, while the other openers lay a dialog over whatever is already showing.
 */
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class StrifeBeforeEntryView : MonoBehaviour
{
	[SerializeField] private GameObject strifeSideInfoViewPrefab;

	[SerializeField] private GameObject strifeEntryViewPrefab;
	[SerializeField] private GameObject strifeEntryAppointmentDialogPrefab;
	[SerializeField] private Prefab strifeEntryMethodSelectionViewPrefab;
	[SerializeField] private Prefab strifeTeamSelectViewPrefab;
	[SerializeField] private Prefab strifeTeamNameInputViewPrefab;

	private IStrifeViewEvent eventInterface;
	private StrifeEntryView strifeEntryView;
	private StrifeSideInfoView strifeSideInfoView;
	private StrifeEntryAppointmentView strifeEntryAppointmentView;
	private StrifeEntryMethodSelectionView strifeEntryMethodSelectionView;
	private StrifeTeamSelectView strifeTeamSelectView;
	private StrifeTeamNameInputView strifeTeamNameInputView;

	/// <summary>
	/// Local offsets applied only when each view is first created. The entry view sits at x -52 and
	/// the side info view at x 177.5, so the two appear side by side under this object.
	/// </summary>
	private readonly Vector3 strifeEntryViewPos = new Vector3(-52f, 44f, -0.1f);
	private readonly Vector3 strifeSideInfoViewPos = new Vector3(177.5f, 20f, -0.1f);

	/// <summary>
	/// Must run before RefreshView, because DisplayView uses the entry and side info views without
	/// a null check. Calling it again reuses views that still exist and only re-initializes them
	/// with the new event interface.
	/// </summary>
	public void Initialize(IStrifeViewEvent eventInterface)
	{
		this.eventInterface = eventInterface;

		InitSideInfoView();
		InitEntryView();
	}

	private void InitSideInfoView()
	{
		// Unity's implicit bool on Object is false both for an unassigned field and for a
		// destroyed view, so a destroyed view is created again here.
		if (!strifeSideInfoView)
		{
			strifeSideInfoView =
				Utility.InstantiateGetComponent<StrifeSideInfoView>(gameObject, strifeSideInfoViewPrefab);
			strifeSideInfoView.transform.localPosition = strifeSideInfoViewPos;
		}

		strifeSideInfoView.Initialize(eventInterface);
	}

	private void InitEntryView()
	{
		if (!strifeEntryView)
		{
			strifeEntryView = Utility.InstantiateGetComponent<StrifeEntryView>(gameObject, strifeEntryViewPrefab);
			strifeEntryView.transform.localPosition = strifeEntryViewPos;
		}

		strifeEntryView.Initialize(eventInterface);
	}

	/// <summary>
	/// Closing first hides any dialog or team select view left open, so only the entry and side
	/// info views remain visible afterwards.
	/// </summary>
	public void RefreshView(StrifeModel.StrifeStates strifeState, int? userRate)
	{
		CloseAllView();
		DisplayView(strifeState, userRate);
	}

	private void CloseAllView()
	{
		if (strifeEntryView != null)
		{
			strifeEntryView.Close();
		}

		if (strifeSideInfoView != null)
		{
			strifeSideInfoView.Close();
		}

		if (strifeEntryAppointmentView != null)
		{
			strifeEntryAppointmentView.Close();
		}

		if (strifeEntryMethodSelectionView != null)
		{
			strifeEntryMethodSelectionView.Close();
		}

		if (strifeTeamSelectView != null)
		{
			strifeTeamSelectView.Close();
		}

		if (strifeTeamNameInputView != null)
		{
			strifeTeamNameInputView.Close();
		}
	}

	private void DisplayView(StrifeModel.StrifeStates strifeState, int? userRate)
	{
		strifeEntryView.RefreshView(strifeState);
		strifeEntryView.Open();

		// The side panel shows the user's personal rate here; userRate may be null and is passed
		// on unchanged.
		strifeSideInfoView.RefreshView(strifeState, StrifeSideInfoView.ShowRateMode.PersonalRate, userRate);
		strifeSideInfoView.Open();
	}

	/// <summary>
	/// Unlike the dialog openers below, this hides every other view, including the entry and side
	/// info views, before showing team selection.
	/// </summary>
	public void OpenTeamSelectView(WarMatch warMatch, List<StrifeEntryTeamInfo> entryTeamInfos, int maxTeamMemberNum)
	{
		CloseAllView();
		InternalOpenTeamSelectView(warMatch, entryTeamInfos, maxTeamMemberNum);
	}

	private void InternalOpenTeamSelectView(WarMatch warMatch, List<StrifeEntryTeamInfo> entryTeamInfos,
		int maxTeamMemberNum)
	{
		if (strifeTeamSelectView == null)
		{
			strifeTeamSelectView = Utility.InstantiateGetComponent<StrifeTeamSelectView>(gameObject,
				strifeTeamSelectViewPrefab.gameObject);
		}

		// StartTime is parsed with DateTime.Parse under the current culture and cut down to a
		// 24-hour hour:minute label. For example, a start time of 7:05 in the evening becomes
		// "19:05". A string that cannot be parsed throws FormatException.
		var startTime = System.DateTime.Parse(warMatch.StartTime).ToString(@"HH:mm");
		strifeTeamSelectView.Open();
		strifeTeamSelectView.Initialize(eventInterface);
		strifeTeamSelectView.SetParams(warMatch.ScheduleId, startTime, entryTeamInfos, maxTeamMemberNum);
	}

	/// <summary>
	/// Opens on top of the current views without closing them. The instance is created on first
	/// use, then re-initialized and refilled with the match list and entry method on every call.
	/// </summary>
	public void OpenStrifeAppointmentView(List<WarMatch> warMatches, StrifeModel.EntryMethods entryMethod)
	{
		if (strifeEntryAppointmentView == null)
		{
			strifeEntryAppointmentView =
				Utility.InstantiateGetComponent<StrifeEntryAppointmentView>(gameObject,
					strifeEntryAppointmentDialogPrefab);
		}

		strifeEntryAppointmentView.Open();
		strifeEntryAppointmentView.Initialize(eventInterface);
		strifeEntryAppointmentView.SetData(warMatches, entryMethod);
	}

	/// <summary>
	/// canTeamEntry only enables or disables the create-team and select-team buttons; this call
	/// leaves the solo entry button as it is.
	/// </summary>
	public void OpenStrifeEntryMethodSelectionView(bool canTeamEntry)
	{
		if (!strifeEntryMethodSelectionView)
		{
			strifeEntryMethodSelectionView = Utility.InstantiateGetComponent<StrifeEntryMethodSelectionView>(gameObject,
				strifeEntryMethodSelectionViewPrefab.gameObject);
		}

		strifeEntryMethodSelectionView.Open();
		strifeEntryMethodSelectionView.Initialize(eventInterface);
		strifeEntryMethodSelectionView.SetButtonEnabled(canTeamEntry);
	}

	public void OpenStrifeCreateTeamNameInputView(WarMatch selectWarMatch)
	{
		if (!strifeTeamNameInputView)
		{
			strifeTeamNameInputView =
				Utility.InstantiateGetComponent<StrifeTeamNameInputView>(gameObject,
					strifeTeamNameInputViewPrefab.gameObject);
		}

		strifeTeamNameInputView.Open();
		strifeTeamNameInputView.Initialize(selectWarMatch, eventInterface);
	}

	/// <summary>
	/// Destroys the GameObject of each child view that still exists and clears its reference.
	/// </summary>
	private void OnDestroy()
	{
		if (strifeEntryView != null)
		{
			Destroy(strifeEntryView.gameObject);
			strifeEntryView = null;
		}

		if (strifeSideInfoView != null)
		{
			Destroy(strifeSideInfoView.gameObject);
			strifeSideInfoView = null;
		}

		if (strifeEntryMethodSelectionView != null)
		{
			Destroy(strifeEntryMethodSelectionView.gameObject);
			strifeEntryMethodSelectionView = null;
		}

		if (strifeEntryAppointmentView != null)
		{
			Destroy(strifeEntryAppointmentView.gameObject);
			strifeEntryAppointmentView = null;
		}

		if (strifeTeamSelectView != null)
		{
			Destroy(strifeTeamSelectView.gameObject);
			strifeTeamSelectView = null;
		}

		if (strifeTeamNameInputView != null)
		{
			Destroy(strifeTeamNameInputView.gameObject);
			strifeTeamNameInputView = null;
		}
	}
}
