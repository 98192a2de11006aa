/*
 * Builds a scrolling list of radio buttons, one per village in the map model. Each button stores
 * its village id in its data field. A tap raises VillageChanged with that id and marks only the
 * tapped button as selected. After each rebuild, the button for the current village is selected
 * and the list scrolls to it.
 */
using System;
using Solleren.TSS.Models;
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;

public class SortieVillageListView : MonoBehaviour
{
    [SerializeField]
    private GameObject villageListButton;
    
    [SerializeField]
    private UIScrollList scrollList;

    private MapModelBase mapModel;

    private UIListItemContainer _currentItem;

    VillageSet villages;

    public event Action<int> VillageChanged;

    /// <summary>
    /// Does nothing when the village set is null. Otherwise it clears any existing items and
    /// rebuilds the list from scratch on every call.
    /// </summary>
    public void CreateVillageList(MapModelBase map)
    {
        this.mapModel = map;
        if (mapModel.Village.Villages != null)
        {
            if (scrollList != null)
            {
                if (scrollList.Count > 0)
                    scrollList.ClearList(true);

                foreach (var village in mapModel.Village.Villages)
                {
                    var temp = Instantiate(villageListButton) as GameObject;

                    var vInfo = temp.GetComponent<CommonListItemButton>().Create(CommonListItemButton.ButtonType.Radio, new Vector2(210f, 38f));
                    vInfo.RadioButton.Text = village.VillageName;

                    var item = temp.GetComponent<UIListItemContainer>();

                    vInfo.RadioButton.data = village.VillageId;
                    vInfo.RadioButton.SetInputDelegate(OnTouchVillageButton);
                    scrollList.AddItem(item);
                }

                villages = mapModel.Village.Villages;
            }

            ScrollToCurrentVillage();
            return;
        }
    }

    private void OnTouchVillageButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var item = ptr.targetObj;

            // The id is read back from the tapped button's data, which was set to the village id
            // when the list was built.
            var villageID = (int)((IEZDragDrop)ptr.targetObj).Data;

            VillageChanged(villageID);

            ListItemUpDateSelected(FindListItemButton(item));
        }
    }

    /// <summary>
    /// Matches the tapped object against each item's radio button by reference, and returns null if
    /// no item matches.
    /// </summary>
    private CommonListItemButton FindListItemButton(object radio)
    {
        for (int i = 0; i < scrollList.Count; i++)
        {
            var b = scrollList.GetItem(i).transform.GetComponent<CommonListItemButton>();
            if (b != null && (object)b.RadioButton == radio)
                return b;
        }
        return null;
    }

    /// <summary>
    /// Sets Value to true only for the item whose button is the given one. A null argument
    /// therefore deselects every item.
    /// </summary>
    void ListItemUpDateSelected(CommonListItemButton button)
    {
        for (int i = 0; i < scrollList.Count; i++)
        {
            var t = scrollList.GetItem(i).transform;

            var radioBtn = t.GetComponent<CommonListItemButton>();
            var v = t.GetComponent<CommonListItemButton>();
            v.RadioButton.Value = radioBtn == button;
        }
    }

    /// <summary>
    /// Selects every button whose stored id equals the current village, remembers that item, and
    /// scrolls to it if one has been found.
    /// </summary>
    void ScrollToCurrentVillage()
    {
        for (int i = 0; i < scrollList.Count; i++)
        {
            var item = (UIListItemContainer)scrollList.GetItem(i);
            var btn = item.transform.GetComponent<CommonListItemButton>().RadioButton;

            var villageId = (int)btn.data;

            if (villageId == mapModel.Village.CurrentVillageId)
            {
                _currentItem = item;
                btn.Value = true;
            }
        }

        if (_currentItem != null)
            scrollList.ScrollToItem(_currentItem, 0.1f);
    }
}
