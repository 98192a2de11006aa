/*
 * Sets the label text of one row in the take-over item list.
 */
using UnityEngine;
using EZGUI;

public class TakeOverConfirmationListItem : MonoBehaviour
{

    [SerializeField]
    SpriteText item;

    public void SetItemName(string itemName)
    {
        item.Text = itemName;
    }
}
