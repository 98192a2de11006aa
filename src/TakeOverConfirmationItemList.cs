/*
 * Fills the scroll list of items that will be taken over. A null item list hides the white
 * background and shows the "no items" message. Otherwise each item gets one row with its name and
 * count. An empty but non-null list shows the background with no rows and no message.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class TakeOverConfirmationItemList : MonoBehaviour
{

    [SerializeField]
    UIScrollList scrollList;
    [SerializeField]
    GameObject listItemPrefab;
    [SerializeField]
    SpriteText noItemsMessage;
    [SerializeField]
    GameObject whiteBackground;

    public void Initialize()
    {
        var m = GameModel.Current;
        if (m.TakeOver.TotalTakingOverItems == null)
        {
            Utility.SetActiveSelf(whiteBackground, false);
            noItemsMessage.Text = TermDefinition.Instance.NoTakeOverItemsMessage;
        }
        else
        {
            Utility.SetActiveSelf(whiteBackground, true);
            noItemsMessage.Text = string.Empty;
            foreach (var item in m.TakeOver.TotalTakingOverItems)
            {
                var listItemObject = Utility.Instantiate(this.gameObject, listItemPrefab);
                // Each row reads as item name, the "times" term, then the count.
                var item_name = string.Format("{0:s} {1:s} {2:d}",
                    item.ItemName, TermDefinition.Instance.Times, item.ItemCount);
                var listItem = listItemObject.GetComponent<TakeOverConfirmationListItem>();
                listItem.SetItemName(item_name);
                scrollList.AddItem(listItemObject);
            }
        }
    }
}
