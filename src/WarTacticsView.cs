/*
 * A side panel for choosing and invoking war tactics. Initialize stores the dismiss callback,
 * creates the side button once and refreshes the tactics-point label, then refreshes it again on
 * every model synchronization. ShowWarTacticsList sizes the scroll list to the available tactics
 * and binds each row to OnTacticsButton. OnTacticsButton asks for confirmation and, once it is
 * accepted, uses the tactic and dismisses the panels. The map model is read from the current game
 * model on each access and never cached.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WarTacticsView : EventDrivenBehavior
{
    [SerializeField]
    private CommonPanelBackground background;
    [SerializeField]
    private UIScrollList scrollList;
    [SerializeField]
    private GameObject warTacticsListItemPrefab;
    [SerializeField]
    private GameObject sidePanelButtons;
    [SerializeField]
    private SpriteText tacticsPointLabel;
    [SerializeField]
    private GameObject tacticsButtonPrefab;

    private GameObject tacticsButton;
    private Action dismissPanelAction;
    private UIListItemContainer currentItem;

    private WarMapModel MapModel
    {
        get
        {
            return GameModel.Current.War.MapModel;
        }
    }

    public void Initialize(Vector3 buttonPos, EZInputDelegate buttonPressAction, Action dismissPanelAction)
    {
        this.dismissPanelAction = dismissPanelAction;
        this.CreateTacticsButton(buttonPos, buttonPressAction);
        this.UpdateTacticsPointLabel();

        GameModel.Current.Synchronized += OnSynchronized;
        // The removal of the Synchronized handler is registered with AddDisposable right after
        // subscribing.
        this.AddDisposable(GameModel.Current, x => x.Synchronized -= OnSynchronized);
    }

    private void OnSynchronized()
    {
        this.UpdateTacticsPointLabel();
    }

    private void UpdateTacticsPointLabel()
    {
        this.tacticsPointLabel.Text = TermDefinition.Instance.WarTacticsPoint + " : " + this.MapModel.TacticsPoint;
    }

    private void Start()
    {
        background.CloseButton.SetInputDelegate(this.OnCloseButton);
        background.Title = TermDefinition.Instance.WarTacticsList;
    }

    public void ShowWarTacticsList()
    {  
        List<WarTactics> tacticsCollection = this.MapModel.AvailableTactics;
        int tacticsCount = tacticsCollection.Count();
        // Existing rows are reused: surplus ones are removed working down from the end and missing
        // ones are instantiated, leaving one row per available tactic.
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
                var prefab = Instantiate(warTacticsListItemPrefab) as GameObject;
                var item = prefab.GetComponent<UIListItemContainer>();
                this.scrollList.AddItem(item);
            }
        }

        for (int index = 0; index < tacticsCount; index++)
        {
            IUIListObject selectableItem = this.scrollList.GetItem(index);
            WarTacticsMaster master = GameModel.Current.War.GetWarTacticsMaster(tacticsCollection[index].TacticsId);
            var tacticsListItem = selectableItem.gameObject.GetComponent<WarTacticsListItem>();
            // master is declared inside the loop, so each row's lambda captures its own tactic
            // rather than the last one.
            tacticsListItem.SetData(master, tacticsCollection[index].RemainCount, () => this.OnTacticsButton(master));
        }
    }

    private void CreateTacticsButton(Vector3 pos, EZInputDelegate buttonPressAction)
    {
        // Unity treats a missing or destroyed GameObject as false, so the button is created only
        // on the first call, and later calls only update its visibility.
        if (!tacticsButton)
        {
            tacticsButton = Instantiate(tacticsButtonPrefab) as GameObject;
            tacticsButton.transform.parent = this.sidePanelButtons.transform;
            tacticsButton.transform.localPosition = pos;
            tacticsButton.GetComponent<UIButton>().SetInputDelegate(buttonPressAction);
        }

        var availableTactics = this.MapModel.AvailableTactics;
        // The button is hidden when the tactics list is null or empty.
        tacticsButton.GetComponent<UIButton>().Hide(availableTactics == null || !(availableTactics.Count > 0));
    }

    private void DismissPanels()
    {
        if (dismissPanelAction != null)
        {
            dismissPanelAction();
        }
    }

    private void OnTacticsButton(WarTacticsMaster master)
    {
        int currentPoint = this.MapModel.TacticsPoint;
        // The arguments fill the confirmation in order: name, description, current points and
        // points after use; for example, 10 points with cost 4 gives 10 and 6.
        string confirmation = string.Format(
            TermDefinition.Instance.WarTacticsInvokeConfirmation,
            master.Name, 
            master.Description,
            currentPoint,
            currentPoint - master.Cost);

        GameModel.Current.ShowConfirmDialog(confirmation, () =>
        {
            // This runs only through the confirm dialog's callback, and the tactic is used before
            // the panels are dismissed.
            this.MapModel.UseWarTactics(master.TacticsId);
            DismissPanels();
        });
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            DismissPanels();
        }
    }
}
