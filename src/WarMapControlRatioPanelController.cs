/*
 * Fetches control ratios for the village on a selected tile and shows them in a popup that is
 * built from a prefab under this object on first use and reused afterwards.
 */
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using UnityEngine;

public class WarMapControlRatioPanelController : MonoBehaviour {

	[SerializeField]
	GameObject controlRatioPanelPrefab;

	private WarMapControlRatioPanel controlRatioPanel;

	public void Display(MapTileDetailViewModel model)
	{
		var villageId = model.MapTile.Detail.SimpleVillage.VillageId;
		GameModel.Current.StartTask(
			GameModel.Current.Api.GetWarControlRatioAsync(villageId)
			.OnComplete(t =>
				{
					// A failed request shows nothing and creates no panel.
					if (t.Error != null)
					{
						return;
					}
					if (controlRatioPanel == null)
					{
						var prefab = controlRatioPanelPrefab;
						var go = GameObject.Instantiate(prefab) as GameObject;
						go.name = "ControlRatioPanel";
						go.transform.parent = transform;
						go.transform.localPosition = new Vector3(0f, 0f, -30f);
						controlRatioPanel = go.GetComponent<WarMapControlRatioPanel>();
					}

					var baseName = model.MapTile.Detail.SimpleVillage.VillageName;
					var point = model.TilePos;

					// The name and coordinates come from the view model passed to Display, not
					// from the response.
					controlRatioPanel.Display(t.Result.ControlRatio, baseName, point);
				})
			);

	}
}
