/*
 * Holds the match info and time views for the phase before a strife starts. Initialize creates
 * each view once at a fixed offset, and RefreshView passes the current StrifeModel to both.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class StrifeBeforeTheStartView : MonoBehaviour
{
	[SerializeField] private GameObject matchInfoViewPrefab;
	[SerializeField] private GameObject timeViewPrefab;

	private StrifeMatchInfoView matchInfoView;
	private StrifeTimeView timeView;
	private readonly Vector3 matchInfoPos = new Vector3(0f, 23f, -1f);
	private readonly Vector3 timeViewPos = new Vector3(0f, 100.5f, -1f);

	public void Initialize()
	{
		InitMatchInfoView();
		InitTimeView();
	}

	private void InitMatchInfoView()
	{
		if (matchInfoView == null)
		{
			matchInfoView = Utility.InstantiateGetComponent<StrifeMatchInfoView>(gameObject, matchInfoViewPrefab);
			matchInfoView.transform.localPosition = matchInfoPos;
		}

		matchInfoView.Initialize();
	}

	/// <summary>
	/// Unlike the match info view, the time view gets no Initialize call here; it is only created
	/// and positioned, and it receives the whole model in Display.
	/// </summary>
	private void InitTimeView()
	{
		if (timeView == null)
		{
			timeView = Utility.InstantiateGetComponent<StrifeTimeView>(gameObject, timeViewPrefab);
			timeView.transform.localPosition = timeViewPos;
		}
	}

	public void RefreshView(StrifeModel strifeModel)
	{
		Display(strifeModel);
	}

	private void Display(StrifeModel strifeModel)
	{
		// StrifeMatchInfoView ignores the team list while the state is BeforeEntry or InEntry, so
		// team data only shows once the strife has moved past entry.
		matchInfoView.SetParams(strifeModel.StrifeState, strifeModel.GetStrifeTeamList(), strifeModel.WarResult);

		timeView.SetParams(strifeModel);
	}
}
