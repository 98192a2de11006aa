/*
 * Button that opens the coordinate input panel prefilled with the map position the camera is over.
 * Initialize must run first: it stores the map objects, sets up the search panel and its mini map,
 * and wires the tap. Opening converts the camera position back to map coordinates and passes it to
 * both the panel and the mini map.
 */
using EZGUI;
using UnityEngine;

public class InputCoordinatesButton : MonoBehaviour
{
    [SerializeField]
    private CommonUIButton villagePanelButton;
	
    private UIBistateInteractivePanel inputAxisPanel;
    private MapWholeView mapWholeView;
    private MapControllerBase mapController;
    private UIPanelManager uiPanelManager;
	
	private MapSearchAxisPanel  mapSearchAxisPanel;

    public void Initialize(MapControllerBase mapController, UIPanelManager uiPanelManager, MapWholeView mapWholeView, UIBistateInteractivePanel inputAxisPanel)
    {
        this.mapController = mapController;
        this.uiPanelManager = uiPanelManager;
        this.mapWholeView = mapWholeView;
        this.inputAxisPanel = inputAxisPanel;
		
		mapSearchAxisPanel = inputAxisPanel.GetComponent<MapSearchAxisPanel>();
		// The search panel closes itself through the panel manager's Dismiss.
		mapSearchAxisPanel.Initialize(mapController, uiPanelManager.Dismiss);
		mapSearchAxisPanel.MiniMap.GetComponent<MiniMapView>().Initialize(mapController);
		
        villagePanelButton.SetInputDelegate(OnPressPosition);
        villagePanelButton.Text = TermDefinition.Instance.WarInputCoordinates;
    }

    private void OnPressPosition(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            OpenPositionPanel();
        }
    }

    private void OpenPositionPanel()
    {
        uiPanelManager.BringIn(inputAxisPanel);
        // Converts the main camera's world X and Y back to a map point.
        Solleren.TSS.Models.Point position = mapWholeView.Coordinate.ConvertBack(Camera.main.transform.position.x, Camera.main.transform.position.y);
		mapSearchAxisPanel.SetAxisData(mapMaxIndex(), position.X, position.Y);
		mapSearchAxisPanel.MiniMap.GetComponent<MiniMapView>().SetCurrentPosition(position);
    }
	
	/// <summary>
	/// Half the map size, truncated; a size of 400 or 401 both give 200.
	/// </summary>
	private int mapMaxIndex()
	{
		return (int)(mapController.GetMapSize() * 0.5f);
	}
}
