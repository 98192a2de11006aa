/*
 * Fills a scroll list with one item per world, labelled with the world's name, and scrolls to the
 * world flagged as current.
 */
using Solleren.TSS.RPC;
using EZGUI;
using System.Collections.Generic;
using UnityEngine;

public class WorldListView : MonoBehaviour
{
    [SerializeField]
    private UIScrollList scrollList;

    [SerializeField]
    private GameObject worldListItemPrefab;

    public void SetData(List<GameWorld> worldList)
    {
        // Stays 0 when no world is flagged; when several are flagged, the last one wins.
        var selectedIndex = 0;
        for (int index = 0; index < worldList.Count; index++)
        {
            var prefab = Instantiate(worldListItemPrefab) as GameObject;
            var item = prefab.GetComponent<UIListItemContainer>();
            item.Text = worldList[index].WorldName;
            if (worldList[index].CurrentFlg)
            {   
                selectedIndex = index;
            }

            // Items are appended, so rows already in the list are kept.
            this.scrollList.AddItem(item);
        }

        this.scrollList.ScrollToItem(selectedIndex, 0);
        this.scrollList.snap = true;
    }
}
