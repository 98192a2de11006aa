/*
 * Fills and shows a dialog of skill names built from skill ids. Show activates the panel, clears
 * the scroll list and adds one item per id found in the master data. It then sets the title and
 * wires the OK and background close buttons to hide the panel on tap.
 */
using EZGUI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS;
using Solleren.TSS.Models;

public class TowerSkillBlackListDialogWindow : MonoBehaviour
{
    [SerializeField]
    CommonPanelBackground background;

    [SerializeField]
    private GameObject listItemPrefab;

    [SerializeField]
    private UIScrollList blackListScrollList;

    [SerializeField]
    private UIButton okButton;

    [SerializeField]
    private SpriteText titleText;

    public void Show(IEnumerable<int?> skillList, string title, Action closeAction)
    {
        var panel = GetComponent<UIBistateInteractivePanel>();
        Utility.SetActiveRecursively(panel.gameObject, true);
        blackListScrollList.ClearList(true);

        var master = GameModel.Current.Master;
        GameModel.Current.IndicatorController.BeginIndicator();
        // Each id has to be non-null, because skillId.Value throws on a null entry.
        foreach (var skillId in skillList)
        {
            var instance = (GameObject)UnityEngine.Object.Instantiate(listItemPrefab);
            var container = instance.GetComponent<UIListItemContainer>();
            var text = instance.GetComponentInChildren<SpriteText>();
            var skill = master.GetSkillMaster(skillId.Value);
            if (skill == null)
            {
                // Skips a skill id that has no master entry and discards the instantiated item.
                UnityEngine.Object.Destroy(instance);
                continue;
            }
            text.Text = skill.SkillName;
            container.data = skill.SkillName;
            blackListScrollList.AddItem(container);
        }

        // An empty or null title leaves the title text as it already was.
        if (!string.IsNullOrEmpty(title))
        {
            titleText.text = title;
        }

        // The loading indicator covers only the item building: it begins before the loop and ends
        // here.
        GameModel.Current.IndicatorController.EndIndicator();

        okButton.Text = TermDefinition.Instance.Close;
        okButton.SetInputDelegate(ptr => {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
                panel.Hide();
            }
        });
        background.CloseButton.SetInputDelegate(  ptr => {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
                panel.Hide();
            }
        });
        blackListScrollList.snap = true;
        {
            var children = blackListScrollList.transform.GetChildren();
            // The scroll list needs a child named Mover. Otherwise FirstOrDefault returns null and
            // the next line dereferences it.
            var moverObject = children.FirstOrDefault(x => x.name == "Mover");
            gameObject.SetLayer(moverObject.gameObject);
        }
    }
}
