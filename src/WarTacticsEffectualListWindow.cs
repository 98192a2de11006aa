/*
 * Lists the war tactics currently in effect. ShowWarTacticsList keeps the close callback and
 * resizes the scroll list to the number of effectual tactic ids, reusing rows already there. It
 * fills each row from the tactic master looked up by id, and when there are none it shows a notice
 * instead. Both the panel's own close button and the separate close button invoke the stored
 * callback.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WarTacticsEffectualListWindow : MonoBehaviour
{
    [SerializeField]
    private CommonPanelBackground background;
    [SerializeField]
    private UIScrollList scrollList;
    [SerializeField]
    private GameObject warTacticsEffectualListItemPrefab;
    [SerializeField]
    private SpriteText heading;
    [SerializeField]
    private SpriteText notice;
    [SerializeField]
    private CommonUIButton closeButton;

    /// <summary>
    /// Replaced on every ShowWarTacticsList call; when it is null, a close tap does nothing.
    /// </summary>
    private Action closeFunc;

    private void Start()
    {
        background.CloseButton.SetInputDelegate(this.OnCloseButton);
        background.Title = TermDefinition.Instance.WarTacticsEffectualListTitle;
        heading.Text = TermDefinition.Instance.WarTacticsEffectualListHeading;
        closeButton.Text = TermDefinition.Instance.Close;
        closeButton.SetInputDelegate(this.OnCloseButton);
    }

    public void ShowWarTacticsList(Action close)
    {
        closeFunc = close;
        List<int?> tacticsCollection = GameModel.Current.War.MapModel.EffectualTactics;
        int tacticsCount = tacticsCollection.Count;
        // Rows persist between calls: surplus ones are removed working down from the end, and
        // missing ones are created from the prefab, so the list ends with one row per tactic id.
        if (tacticsCount < this.scrollList.Count)
        {
            for (int index = scrollList.Count; index >= tacticsCount; index--)
            {
                scrollList.RemoveItem(index, true);
            }
        }
        else
        {
            for (int index = this.scrollList.Count; index < tacticsCount; index++)
            {
                var prefab = Instantiate(warTacticsEffectualListItemPrefab) as GameObject;
                var item = prefab.GetComponent<UIListItemContainer>();
                this.scrollList.AddItem(item);
            }
        }

        if (tacticsCollection.Count == 0)
        {
            notice.Text = TermDefinition.Instance.WarTacticsEffectualNotExist;
            notice.Hide(false);
        }
        else
        {
            notice.Hide(true);

            for (int index = 0; index < tacticsCollection.Count; index++)
            {
                IUIListObject selectableItem = this.scrollList.GetItem(index);
                // Each id must hold a value, because Value on a null entry throws
                // InvalidOperationException.
                WarTacticsMaster master = GameModel.Current.War.GetWarTacticsMaster(tacticsCollection[index].Value);
                var tacticsListItem = selectableItem.gameObject.GetComponent<WarTacticsEffectualListItem>();
                tacticsListItem.SetData(master);
            }
        }
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (closeFunc != null)
            {
                closeFunc();
            }
        }
    }
}
