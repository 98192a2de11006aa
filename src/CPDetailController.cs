/*
 * Opens the CP detail panel, creating it from a prefab on the first call only. The world name
 * given on that first call is kept for later opens. The Close right after creation leaves the
 * panel hidden until Open fills in the values.
 */
using UnityEngine;
using Solleren.TSS.RPC;

public class CPDetailController
{
    CPDetailPanelView cpDetailPanelView;

    public void OpenDetailPanel(string worldName, UserPoint userPoint)
    {
        if (this.cpDetailPanelView == null)
        {
            GameObject prefab = Resources.Load("NGUI/CP/CPDetailPanel", typeof(GameObject)) as GameObject;
            this.cpDetailPanelView = NGUIRoot.InstantiateGetComponent<CPDetailPanelView>(prefab);
            this.cpDetailPanelView.Initialize(worldName);
            this.cpDetailPanelView.Close();
        }
        this.cpDetailPanelView.Open(userPoint);
    }
}
