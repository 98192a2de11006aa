/*
 * Opens the territory management page, for the village whose id is stored, if there is one.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;

public class ManageTerritoryController : EventDrivenBehavior
{
	[SerializeField]
	private GameObject reloadPrefab;

	void Start()
	{
		GameModel.Current.Errored += ErrorResponsed;
		AddDisposable(GameModel.Current, x =>
		{
			x.Errored -= ErrorResponsed;
		});

        int? id = GameModel.Current.HtmlData.VillageIdByManageTerritory;
        // With no id the page is opened without extra arguments.
        string args = id == null ? null : "&v=" + id;

		GameModel.Current.OpenPage("/manage/territory_status", args);

		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	}

	private void ErrorResponsed()
	{
		Instantiate(reloadPrefab);
	}
}
