/*
 * Holds the views shown while a strife is running: match info, time, and a personal ranking panel
 * taken from a placeholder. Initialize creates the match info and time views once and fills the
 * ranking from the current strife model. RefreshView then updates only the match info and time
 * views.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class StrifeInStrifeView : MonoBehaviour
{
	[SerializeField] private GameObject matchInfoViewPrefab;
	[SerializeField] private GameObject timeViewPrefab;
	[SerializeField] private PrefabPlaceholder strifePersonalRanking;

	private StrifeMatchInfoView matchInfoView;
	private StrifeTimeView timeView;
	private readonly Vector3 matchInfoPos = new Vector3(0f, 46f, -1f);
	private readonly Vector3 timeViewPos = new Vector3(0f, 100.5f, -1f);

	public void Initialize()
	{
		InitMatchInfoView();
		InitTimeView();
		// The ranking is filled only here, so RefreshView does not update it; only a new
		// Initialize call reloads it from GameModel.Current.Strife.
		strifePersonalRanking.Get<StrifePersonalRankingView>().SetData(GameModel.Current.Strife);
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
