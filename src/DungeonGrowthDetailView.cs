/*
 * Fills a growth-detail panel with character growth entries. Start sets the title, the stat names
 * (one per line) and the close text, and sends taps on both the panel's close button and the exit
 * button to one handler. RefreshView keeps only the growth entries whose card is in the given card
 * model and hands them, in order, to the element slots, clearing the slots left over. A tap runs
 * the OnButton subscribers once and then drops them.
 */
using UnityEngine;

using EZGUI;

using Solleren.UIControl;

using Solleren.TSS.RPC;
using Solleren.TSS.Models;

using System;
using System.Linq;
using System.Collections.Generic;

public class DungeonGrowthDetailView : MonoBehaviour
{
    [SerializeField] CommonPanelBackground background;
    [SerializeField] UIButton exitButton;
    [SerializeField] SpriteText statusLabels;
    [SerializeField] GameObject[] elems;

    event Action onButtonHandler;
    public event Action OnButton
    {
        add { onButtonHandler += value; }
        remove { onButtonHandler -= value; }
    }

    #region Initialize

    public void Start()
    {
        background.Title = TermDefinition.Instance.DungeonGrowthDetailTitle;
        statusLabels.Text = TermDefinition.Instance.TotalCombatPower + "\n"
                            + TermDefinition.Instance.MaxHP + "\n"
                            + TermDefinition.Instance.MaxMP + "\n"
                            + TermDefinition.Instance.AttackPoint + "\n"
                            + TermDefinition.Instance.SpeedPoint + "\n"
                            + TermDefinition.Instance.MovePoint + "\n"
                            + TermDefinition.Instance.DestroyPower + "\n"
                            + TermDefinition.Instance.SkillExp;

        exitButton.Text = TermDefinition.Instance.Close;

        background.CloseButton.SetInputDelegate(_OnButton);
        exitButton.SetInputDelegate(_OnButton);
    }

    #endregion Initialize

    public void RefreshView(IEnumerable<DungeonCharacterGrowInfo> growInfo, DungeonCardModel dungeonCardModel)
    {
        var grow = growInfo.Where(x =>
            dungeonCardModel.Cards.Any(y => y.CardId == x.CardId));

        // Example: with 4 slots and 2 matching entries, slots 0 and 1 show data and slots 2 and 3
        // are cleared; entries past the slot count are not shown. grow is a lazy query, so Count
        // and ElementAt re-run the filter on each pass.
        for (var i = 0; i < elems.Count(); i++)
            if (i < grow.Count())
                elems[i].GetComponent<DungeonGrowthDetailElement>().RefreshView(grow.ElementAt(i), dungeonCardModel);
            else
                elems[i].GetComponent<DungeonGrowthDetailElement>().ClearData();
    }

    void _OnButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && onButtonHandler != null)
        {
            onButtonHandler();
            // Clearing the event means subscribers fire on the first tap only, so callers must
            // subscribe again before the panel is next used.
            onButtonHandler = null;
        }
    }
}
