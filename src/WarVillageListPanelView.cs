/*
 * Side panel listing the player's villages followed by territories being turned into villages,
 * refreshed once a second. Initialize stores the dismiss and move callbacks, wires the close
 * button, places the bottom container and creates the area button with its alert overlay.
 * ShowVillageList restarts one coroutine that resizes the scroll list, fills each row from the
 * village set or the territory queues, tints the current village's row and, after the castle
 * falls, marks the castle row with a countdown. Tapping a village row's button dismisses the
 * panels, records that village as current on the war map model and calls the move callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class WarVillageListPanelView : MonoBehaviour
{
    [SerializeField]
    private CommonPanelBackground background;

    [SerializeField]
    private UIScrollList scrollList;

    [SerializeField]
    private GameObject villageListItemPrefab;

    [SerializeField]
    private GameObject sidePanelButtons;

    [SerializeField]
    private GameObject areaButtonPrefab;

    [SerializeField]
    private GameObject areaAlertButtonPrefab;

    [SerializeField]
    public Transform BottomContainer;

    private static readonly Color normalColor            = new Color(0.4f, 0.36f, 0.42f);
    /// <summary>
    /// The selected colour holds the same value as the normal colour, so tinting the current
    /// village's row gives it the normal colour.
    /// </summary>
    private static readonly Color selectedColor          = normalColor;
    private static readonly Color fallenCastleColor      = new Color(0.74f, 0.29f, 0.50f);
    private static readonly Color selectedFallenCastleColor = fallenCastleColor;
    /// <summary>
    /// Same value as the fallen-castle colour; used for rows of territories under construction.
    /// </summary>
    private static readonly Color acceptableColor        = new Color(0.74f, 0.29f, 0.50f);

    private UIButton areaButton;
    private UIButton areaAlertButton;
    private Action   dismissPanelAction;
    private Action<int> moveToVillageAction;
    private UIListItemContainer currentItem;
    /// <summary>
    /// The running refresh loop, kept so ShowVillageList can stop it before starting a new one.
    /// </summary>
    private IEnumerator _countdownCoroutine;

    private int maxVillageNum { get; set; }

    /// <summary>
    /// The alert counts as shown when its button exists and is not hidden. The setter hides it and
    /// shrinks it to zero scale, or shows it at unit scale, and does nothing when the alert button
    /// is missing.
    /// </summary>
    private bool IsAlert
    {
        get
        {
            return this.areaAlertButton != null && !this.areaAlertButton.IsHidden();
        }
        set
        {
            if (this.areaAlertButton == null)
                return;

            if (value == false)
            {
                this.areaAlertButton.Hide(true);
                this.areaAlertButton.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            }
            else
            {
                this.areaAlertButton.Hide(false);
                this.areaAlertButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            }
        }
    }

    public void Initialize(Vector3 buttonPos
                         , EZInputDelegate buttonPressAction
                         , Action dismissPanelAction
                         , Action<int> moveToVillageAction
                         , int maxVillageNum)
    {
        this.dismissPanelAction   = dismissPanelAction;
        this.moveToVillageAction  = moveToVillageAction;
        this.maxVillageNum        = maxVillageNum;

        background.CloseButton.SetInputDelegate(OnCloseButton);
        background.Title = TermDefinition.Instance.Header_MoveTerritoryBase;

        // The bottom container is moved under this panel, given its rotation and unit scale, and
        // placed 90 units below the panel's origin.
        if (BottomContainer != null)
        {
            BottomContainer            .parent  = this.gameObject.transform;
            BottomContainer.         rotation   = this.transform.rotation;
            BottomContainer.       localScale   = Vector3.one;
            BottomContainer.    localPosition   = new Vector3(0, -90, 0);
        }
        CreateAreaButton(buttonPos, buttonPressAction);
    }

    private void CreateAreaButton(Vector3 pos, EZInputDelegate buttonPressAction)
    {
        // Runs only once; on a later Initialize the new position and press delegate are ignored.
        if (!this.areaButton)
        {
            this.areaButton = Utility.InstantiateGetComponent<UIButton>(this.sidePanelButtons, areaButtonPrefab);
            // The alert button is a child of the area button, slightly in front on z, and starts
            // hidden at zero scale. It is also set as the area button's first layer.
            this.areaAlertButton = Utility.InstantiateGetComponent<UIButton>(this.areaButton.gameObject, this.areaAlertButtonPrefab);
            this.areaAlertButton.transform.localPosition = new Vector3(0f, 0f, -0.05f);
            this.areaAlertButton.transform.localScale = new Vector3(0f, 0f, 0f);
            this.areaButton.layers[0] = this.areaAlertButton.GetComponent<SpriteRoot>();
            this.areaAlertButton.Hide(true);
            this.areaButton.SetInputDelegate(buttonPressAction);
            this.areaButton.transform.localPosition = pos;
        }
    }

    public void UpdateAlert(bool castleHasFallen)
    {
        var isAlert = castleHasFallen;
        // The alert is set only when the state changes, so repeated calls with the same value
        // leave the button untouched.
        if(isAlert != IsAlert)
        {
            IsAlert = isAlert;
        }
    }

    public void ShowVillageList(IWarModel model, VillageSet villageSet, TerritoryQueue territoryQueue, int currentVillageId, int castleId)
    {
        // Stopping the previous loop keeps a single coroutine writing the rows when the panel is
        // shown again with other arguments.
        if (_countdownCoroutine != null)
        {
            StopCoroutine(_countdownCoroutine);
            _countdownCoroutine = null;
        }

        // Scrolling uses the rows left by the previous refresh, so on the first show the list may
        // still be empty and nothing scrolls.
        ScrollToVillageId(currentVillageId);
        _countdownCoroutine = CountdownCoroutine(model, villageSet, territoryQueue, currentVillageId, castleId);
        StartCoroutine(_countdownCoroutine);
    }

    private void ScrollToVillageId(int villageId)
    {
        for (var i = 0; i < this.scrollList.Count; i++)
        {
            var listObject = this.scrollList.GetItem(i);
            var item = listObject.gameObject.GetComponent<VillageListItem>();
            if (item.VillageId == villageId)
            {
                var container = listObject as UIListItemContainer;
                this.scrollList.ScrollToItem(container, 0.1f);
            }
        }
    }

    public IEnumerator CountdownCoroutine(
        IWarModel model,
        VillageSet villageSet,
        TerritoryQueue territoryQueue,
        int currentVillageId,
        int castleId)
    {
        // Loops until the coroutine is stopped; each pass rebuilds the row states from the current
        // village set and queues.
        while (true)
        {
            // 1. 表示するリストアイテムの数を調整する
            var villageList = villageSet.GetList<IVillage>();
            var territoryToVillageList = territoryQueue.GetAllTerritoryToVillageQueue();

            // For example, 3 villages and 1 territory-to-village entry give 4 rows: rows 0 to 2
            // are villages and row 3 is the construction entry.
            var visibleListItemCount = villageList.Count + territoryToVillageList.Count;
            this.AddOrRemoveListItem(visibleListItemCount, this.scrollList, villageListItemPrefab);

            // 2. リストアイテムを順に更新する
            var listItems = Enumerable.Range(0, visibleListItemCount)
                .Select(a => this.scrollList.GetItem(a).gameObject.GetComponent<VillageListItem>())
                .ToList();

            for (var i = 0; i < listItems.Count; i++)
            {
                var item = listItems[i];
                // The lookup uses the VillageId a row got on an earlier pass. A pending
                // village-to-territory conversion takes priority, and only the row's queue text
                // and colour change.
                var villageToTerritoryQueue = territoryQueue.GetVillageToTerritoryQueue(item.VillageId);
                if (villageToTerritoryQueue != null)
                {
                    this.SetListItemStateAsVillageToTerritory(item, villageToTerritoryQueue);
                }
                else
                {
                    if (i < villageList.Count)
                    {
                        this.SetListItemStateAsVillage(item, villageList[i]);
                    }
                    else
                    {
                        // Queue entries follow the villages, so with 3 villages, row 3 shows queue
                        // entry 0.
                        this.SetListItemStateAsTerritoryOnConstruction(item, i, territoryToVillageList[i - villageList.Count]);
                    }
                }
            }

            // This runs after every row is set, so the current village's colour overrides the
            // colour each row state set.
            this.SetVillageListItemBackgroundColor(listItems, currentVillageId, selectedColor);

            // 3. 落城後の処理
            if (model.CastleHasFallen)
            {
                // castleItem is null when no row has castleId; the color setter tolerates that and
                // the text assignment below is skipped.
                var castleItem = this.GetVillageListItem(listItems, castleId);
                // After the castle falls, the castle row's colour and countdown text overwrite
                // what the row state set this pass.
                var backgroundColor = this.GetCastleListItemBackgroundColor(currentVillageId, castleId);
                this.SetVillageListItemBackgroundColor(castleItem, backgroundColor);
                if (castleItem != null)
                {
                    castleItem.QueueText.Text = this.GetFallenCastleQueueText(model);
                }
            }

            // A one-second wait makes the remaining-time strings and the castle countdown tick
            // each second.
            yield return new WaitForSeconds(1.0f);
        }
    }


    private Color GetCastleListItemBackgroundColor(int currentVillageId, int castleId)
    {
        // Either result is the same colour value, whether or not the castle is the current
        // village.
        bool castle = (castleId == currentVillageId);
        return castle ? selectedFallenCastleColor : fallenCastleColor;
    }

    private void SetVillageListItemBackgroundColor(List<VillageListItem> items, int villageId, Color bgColor)
    {
        var item = this.GetVillageListItem(items, villageId);
        this.SetVillageListItemBackgroundColor(item, bgColor);
    }

    private void SetVillageListItemBackgroundColor(VillageListItem item, Color bgColor)
    {
        if (item != null)
        {
            item.Background.SetColor(bgColor);
        }
    }

    /// <summary>
    /// Returns the first row whose VillageId matches, or null when none does.
    /// </summary>
    private VillageListItem GetVillageListItem(List<VillageListItem> items, int villageId)
    {
        var index = items.FindIndex(item => item.VillageId == villageId);
        return index == -1 ? null : items[index];
    }

    /// <summary>
    /// Extra rows are removed from the end; for example, going from 5 rows to 3 removes index 4 and
    /// then index 3. Missing rows are made from the prefab and start in the placeholder state.
    /// </summary>
    private void AddOrRemoveListItem(int visibleListItemCount, UIScrollList scrollList, GameObject listItemPrefab)
    {
        if (scrollList.Count > visibleListItemCount)
        {
            for (var i = scrollList.Count - 1; i >= visibleListItemCount; i--)
            {
                scrollList.RemoveItem(i, true);
            }
        }
        else
        {
            for (var i = scrollList.Count; i < visibleListItemCount; i++)
            {
                var listItem = Instantiate(listItemPrefab);
                var container = listItem.GetComponent<UIListItemContainer>();

                InitListItem(container.gameObject.GetComponent<VillageListItem>(), i);

                scrollList.AddItem(container);
            }
        }
    }

    private void InitListItem(VillageListItem item, int index)
    {
        // A placeholder label made from the base-name term and the row index. VillageId is not set
        // here.
        item.CityText.Text = TermDefinition.Instance.TerritoryBase + index;
        item.MoveButton.Text = TermDefinition.Instance.Construction;
        item.Background.SetColor(normalColor);
    }

    private void SetListItemStateAsVillage(VillageListItem item, IVillage village)
    {
        item.VillageId = village.VillageId;
        item.CityText.Text = village.VillageName + "(" + village.VillageX + "," + village.VillageY + ")";
        item.QueueText.Text = string.Empty;
        item.MoveButton.Text = TermDefinition.Instance.ChangeVillage;
        item.MoveButton.SetInputDelegate(OnVillageButton);
        // The village id is stored on the button so OnVillageButton can read it back from the
        // tapped control.
        item.MoveButton.data = village.VillageId;
        item.MoveButton.controlIsEnabled = true;
        item.Background.SetColor(normalColor);
    }


    /// <summary>
    /// Resets the row to the placeholder state, then shows the remaining conversion time. The
    /// button is disabled and its delegate cleared so a construction row cannot trigger a move.
    /// </summary>
    private void SetListItemStateAsTerritoryOnConstruction(VillageListItem item, int index, QueueTerritory territoryToVillageQueue)
    {
        this.InitListItem(item, index);
        item.QueueText.Text = "[#E495FF]" + TermDefinition.Instance.DuringTerritoryToVillage + "  " + territoryToVillageQueue.GetRemainingTimeString(GameModel.Current.Now);
        item.MoveButton.controlIsEnabled = false;
        item.MoveButton.SetInputDelegate(null);
        item.Background.SetColor(acceptableColor);
    }


    private void SetListItemStateAsVillageToTerritory(VillageListItem item, QueueTerritory villageToTerritoryQueue)
    {
        // The name and button keep what earlier passes set; only the countdown text and the normal
        // colour change.
        item.QueueText.Text = "[#E495FF]" + TermDefinition.Instance.DuringVillageToTerritory + "  " + villageToTerritoryQueue.GetRemainingTimeString(GameModel.Current.Now);
        item.Background.SetColor(normalColor);
    }


    private string GetFallenCastleQueueText(IWarModel model)
    {
        // The remaining castle-fall time is formatted and then placed into the countdown term.
        var timeString = Constants.GetTimeSpanString(model.RemainingCastleFallTime, true);
        return string.Format(TermDefinition.Instance.WarCastleFallEndCountdown, timeString);
    }

    private void UpdateCurrentVillageCount(int currentVillageNum, int maxVillageNum)
    {
        // Found by child name under the bottom container: first the info object, then its village
        // count text.
        SpriteText villageNum =
            BottomContainer.
            FindChild("WarVillageListPanelInfo(clone)").
            transform.FindChild("VillageCount").GetComponent<SpriteText>();
        villageNum.Text = String.Format(TermDefinition.Instance.WarVillageCount, currentVillageNum, maxVillageNum);
    }

    private void UpdateRequireTacticsPointForNextConstruction(int visibleListItemCount, int maxVillageNum)
    {
        SpriteText tacticsPointText =
            BottomContainer.
            FindChild("WarVillageListPanelInfo(clone)").
            transform.FindChild("TacticsPoint").GetComponent<SpriteText>();
        // At the village limit the cost is shown as dashes. Otherwise the master is looked up from
        // the row count; for example, 3 rows gives index 2 and master id 1003.
        if (visibleListItemCount == maxVillageNum)
        {
            tacticsPointText.Text = String.Format(TermDefinition.Instance.WarRequireTacticsPointForNextConstruction, "---");
        }
        else
        {
            var info = GetWarVillageConstructionInfo(visibleListItemCount - 1);
            // When no master exists for that id, the text keeps its previous value.
            if (info != null)
            {
                tacticsPointText.Text = String.Format(TermDefinition.Instance.WarRequireTacticsPointForNextConstruction, info.Cost.ToString());;
            }
        }
    }

    private WarTacticsMaster GetWarVillageConstructionInfo(int index)
    {
        return GameModel.Current.War.GetWarTacticsMaster(1001 + index);
    }

    private void DismissPanels()
    {
        if (this.dismissPanelAction != null)
        {
            this.dismissPanelAction();
        }
    }

    private void OnVillageButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
            return;

        // Panels are dismissed before the move, even when no move callback was given.
        DismissPanels();

        if (this.moveToVillageAction != null)
        {
            // Reads back the id that SetListItemStateAsVillage stored on the button, and sets it
            // as current before the callback runs.
            var villageId = (int)ptr.targetObj.gameObject.GetComponent<AutoSpriteControlBase>().data;
            GameModel.Current.War.MapModel.Village.CurrentVillageId = villageId;
            this.moveToVillageAction(villageId);
        }
    }

    private void OnConstructionButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
            return;

        GameModel.Current.ShowDialog(
            TermDefinition.Instance.AcceptableVillageConfirmation,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.MoveToMap,
                (f) => {
                    // From the City scene the confirm button changes to the Map scene; from any
                    // other scene it only closes the dialog and dismisses the panels.
                    if (Application.loadedLevelName == "City")
                    {
                        GameModel.Current.SceneChanger.Change("Map");
                    }
                    else
                    {
                        GameModel.Current.CloseDialog();
                        this.DismissPanels();
                    }
                }),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (f) => GameModel.Current.CloseDialog()));
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
            return;

        // Closing only calls the dismiss callback; the panel does not hide itself here.
        DismissPanels();
    }
}
