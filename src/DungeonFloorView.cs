/*
 * Creates the draggable tile panel on the first Initialize call and reuses it afterwards, and
 * creates the header widget the same way. Both are reinitialized with the model on every call.
 */
using System;
using System.Linq;
using Solleren.Extensions;
using Solleren.TSS.Models;
using Cutscenes.Extensions;
using UnityEngine;

internal class DungeonFloorView : MonoBehaviour {
	[SerializeField]
	private GameObject floorPrefab;
	[SerializeField]
	private GameObject headerPrefab;
	
	private DungeonDraggableTilesView areasView;
	private DungeonHeaderWidget header;

	public void Initialize(DungeonFloorModel model, IAreaDungeonAction actionInterface, Action<Point> onFloorClicked) {
		if (areasView == null) {
			#region Hack: Dungeon is not be interractable when the floorView deactivate and activate again.
			var root = NGUIUtility.Root;
			var rootCameras = root.GetComponentsInChildren<Camera>();
			var newPanel = NGUIUtility.PushBackChildPanelIncludedCamera<DungeonDraggableTilesView>(root, floorPrefab);
			var newCam = newPanel.GetComponentInChildren<Camera>();
			if (newCam == null) {
				Utility.SafeDelete(newPanel.gameObject);
				areasView = null;
			} else {
				// Places the tile camera behind every root camera's far plane. For example, a root
				// camera at z 0 with far 1000 and a new camera with near -10 gives z = 1000 -
				// (-10) + 1 = 1011, putting its near plane at 1001.
				var organizedMinClipPos = Mathf.Min(newCam.nearClipPlane, 0);
				var maxClipRootCameras = rootCameras.Select(c => c.transform.position.z + c.farClipPlane).Max();
				var areasCamZPos = maxClipRootCameras - organizedMinClipPos + 1;
				newPanel.transform.position = newPanel.transform.position.SetZ(areasCamZPos);
				var minCamDepth = rootCameras.Select(c => c.depth).Min();
				// One below the lowest root camera depth, so the tiles render before every other
				// UI camera.
				newCam.depth = minCamDepth - 1;
				areasView = newPanel;
			}
			#endregion
		}
		areasView.Initialize(model, actionInterface, onFloorClicked);
		
		#region Hack: Header widget is not be interactable when the floorView deactivate and activate again.
		header = header ?? NGUIUtility.PushFrontChildWidget<DungeonHeaderWidget>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), headerPrefab);
		header.Initialize(model, actionInterface);
		#endregion
	}
}
