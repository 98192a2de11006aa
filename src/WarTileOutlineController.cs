/*
 * Manages the outline and description popups for war map tiles around a shared
 * MapTileDetailViewModel. Showing an outline loads the tapped tile into the view model, builds the
 * outline panel from its prefab on first use and displays it. The description panel opens only
 * while the outline is showing. Map detail updates refresh the view model's tile, but only while
 * the detail panel exists and is active.
 */
using UnityEngine;
using System.Linq;
using System;

public class WarTileOutlineController : Solleren.TSS.Infrastructure.EventDrivenBehavior
{
    [SerializeField]
    protected WarMapController mapController;
    [SerializeField]
    protected WarSortieController sortieController;

    [SerializeField]
    private GameObject mapTileOutlinePanelPrefab;
    [SerializeField]
    private GameObject mapTileDescriptionPanelPrefab;

    protected GameObject mapTileOutlinePanel;
    protected GameObject mapTileDescriptionPanel;
    protected GameObject mapTileDetailPanel;

    protected MapTileDetailViewModel viewModel;
    public MapTileDetailViewModel ViewModel { get { return viewModel; } }

    protected System.Action closeFunc;

    private WarMapTileOutlineView outlineView;
    private WarMapTileDescriptionView descriptionView;

    public void Initialize(System.Action closeFunc)
    {
        viewModel = new MapTileDetailViewModel();

        // Subscribes only if map data already exists, and registers the removal through
        // AddDisposable.
        if (mapController.MapModel.MapData != null)
        {
            mapController.MapModel.MapData.MapDetailUpdated += OnMapUpdated;
            this.AddDisposable(mapController.MapModel.MapData, eachMapData =>
            {
                eachMapData.MapDetailUpdated -= OnMapUpdated;
            });
        }

        this.closeFunc = closeFunc;
    }

    protected void CreateOutlinePanel()
    {
        // Unity's bool test on objects also treats a destroyed panel as missing, so it is rebuilt.
        if (!mapTileOutlinePanel)
        {
            mapTileOutlinePanel = GameObject.Instantiate(mapTileOutlinePanelPrefab) as GameObject;
            mapTileOutlinePanel.name = "MapTileOutlinePanel";
            mapTileOutlinePanel.transform.parent = transform;
            mapTileOutlinePanel.transform.localPosition = new Vector3(0, -35f, -40f);
        }
        // The view is re-initialised on every call, even when the panel is reused.
        outlineView = mapTileOutlinePanel.GetComponent<WarMapTileOutlineView>();
        outlineView.Initialize(this, mapController, sortieController);
    }

    protected void CreateDescriptionPanel()
    {
        if (!mapTileDescriptionPanel)
        {
            mapTileDescriptionPanel = GameObject.Instantiate(mapTileDescriptionPanelPrefab) as GameObject;
            mapTileDescriptionPanel.name = "MapTileDescriptionPanel";
            mapTileDescriptionPanel.transform.parent = transform;
            mapTileDescriptionPanel.transform.localPosition = new Vector3(0, -35f, -40f);
        }
        descriptionView = mapTileDescriptionPanel.GetComponent<WarMapTileDescriptionView>();
        descriptionView.Initialize(this, mapController);
    }

    protected void OnMapUpdated(Solleren.TSS.Models.Point[] points)
    {
        if (!mapTileDetailPanel)
        {
            return;
        }
        if (!Utility.IsActive(mapTileDetailPanel))
        {
            return;
        }
        if (viewModel == null)
        {
            return;
        }

        // Only a batch that contains the displayed tile's position replaces the view model's tile,
        // which is read again from the map data.
        if (points.Any(p => p == viewModel.TilePos))
        {
            var tile = mapController.MapModel.MapData[viewModel.TilePos.X, viewModel.TilePos.Y];
            viewModel.MapTile = tile;
        }
    }

    protected void SetViewModel(Solleren.TSS.Models.Point point)
    {
        var mapTile = mapController.MapModel.MapData[point.X, point.Y];
        // An unloaded tile leaves the view model unchanged, so the outline shows whatever tile it
        // held before.
        if (!mapTile.IsLoaded)
        {
            return;
        }

        // Writes through the ViewModel property, which returns the instance created in Initialize,
        // so Initialize must run first.
        ViewModel.MapTile = mapTile;
        ViewModel.TilePos = point;
    }

    public void CloseMapTileOutlineView()
    {
        if (outlineView != null)
        {
            outlineView.Close();
        }
    }

    public void DisplayMapTileOutlineView(Vector3 viewportPoint, Solleren.TSS.Models.Point tilePoint)
    {
        SetViewModel(tilePoint);
        this.CreateOutlinePanel();
        this.outlineView.Display(viewportPoint, ViewModel);
    }

    public void CloseMapTileDescriptionView()
    {
        if (descriptionView != null)
        {
            descriptionView.Close();
        }
    }

    public void DisplayMapTileDescriptionView(float outlinePosX, Action closeFunc)
    {
        // Example: a call while the outline is closed does nothing, not even creating the
        // description panel.
        if (outlineView != null && outlineView.Panel.IsShowing)
        {
            this.CreateDescriptionPanel();
            this.descriptionView.Display(outlinePosX, ViewModel, closeFunc);
        }
    }
}
