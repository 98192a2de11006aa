/*
 * Holds the match info and time views for the strife preparation phase. Initialize creates each
 * view once at a fixed offset, and RefreshView passes the current StrifeModel to both.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class StrifePreparationView : MonoBehaviour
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

	private void InitTimeView()
	{
		if (timeView == null)
		{
			timeView = Utility.InstantiateGetComponent<StrifeTimeView>(gameObject, timeViewPrefab);
			timeView.transform.localPosition = timeViewPos;
		}
	}

	/// <summary>
	/// Requires Initialize first, since Display uses both views without a null check.
	/// </summary>
	public void RefreshView(StrifeModel strifeModel)
	{
		Display(strifeModel);
	}

	private void Display(StrifeModel strifeModel)
	{
		matchInfoView.SetParams(strifeModel.StrifeState, strifeModel.GetStrifeTeamList(), strifeModel.WarResult);

		timeView.SetParams(strifeModel);
	}
}
