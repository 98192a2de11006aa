/*
 * Shows a bar while the current village has a village-to-territory queue, and hides it otherwise.
 * Queue update events and village changes both go through UpdateView, which asks the city model
 * for the queue. The queue field doubles as the shown flag, so the panel is brought in or
 * dismissed only when that state changes. While the bar is shown, Update rewrites the remaining
 * and completion time every frame.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 拠点から領土への移行中のバー
/// </summary>
public class VillageToTerritoryView : GameEventDrivenBehavior
{
    [SerializeField]
    private SpriteText textLabel;
    [SerializeField]
    private SpriteText timeText;
    [SerializeField]
    private UIButton cancelButton;


    private UIPanel panel;
    private QueueTerritory queue;

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        model.WorldMap.TerritoryQueue.Updated += Updated;
        model.WorldMap.Village.CurrentVillegeChanged += OnSelectedVillageChanged;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.WorldMap.TerritoryQueue.Updated -= Updated;
        model.WorldMap.Village.CurrentVillegeChanged -= OnSelectedVillageChanged;
    }

    private void Start()
    {
        // The bar starts hidden and becomes active only when ActivateView finds a queue.
        Utility.SetActiveRecursively(gameObject, false);
        SetGame(GameModel.Current);
        panel = GetComponent<UIPanel>();
        

        textLabel.Text = TermDefinition.Instance.DuringVillageToTerritory;

        cancelButton.SetInputDelegate(OnCancelButton);
    }

    private void OnSelectedVillageChanged(IVillage obj)
    {
        // Resetting first drops the old village's queue, since ActivateView does nothing while one
        // is held.
        ResetView();
        UpdateView();
    }

    private void Update()
    {
        if (queue != null)
        {
            timeText.Text = GetRemainingTimeAndCompletionTimeText();
        }
    }

    private string GetRemainingTimeAndCompletionTimeText()
    {
        return string.Format(
            TermDefinition.Instance.RemainingTimeAndCompletionTime,
            queue.GetRemainingTimeString(GameModel.Current.Now),
            Utility.DateTimeParseWithYear(queue.ReserveDate));
    }

    void Updated(QueueUpdateType type, IEnumerable<QueueTerritory> items)
    {
        UpdateView();
    }

    /// <summary>
    /// キューの状態に応じて表示を更新する
    /// </summary>
    void UpdateView()
    {
        QueueTerritory territoryQueue = GameModel.Current.City.GetVillageToTerritoryQueue();
        if (territoryQueue != null)
        {
            ActivateView(territoryQueue);
        }
        else
        {
            ResetView();
        }
    }

    void OnCancelButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.ShowConfirmDialog(
                TermDefinition.Instance.CancelConfirmation,
                () =>
                {
                    // Cancels the queue of the village that is current when the dialog is
                    // confirmed, and hides the bar without waiting for a queue update.
                    GameModel.Current.WorldMap.CancelQueue(GameModel.Current.WorldMap.Village.CurrentVillageId);
                    ResetView();
                });
        }
    }

    /// <summary>
    /// 確認ダイアログを表示する
    /// </summary>
    /// <param name="message"></param>
    /// <param name="accept"></param>
    /// <param name="decline"></param>
    void PopUpDialog(string message, Action<string> accept, Action decline)
    {
        GameModel.Current.ShowDialog(message,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, accept, null),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, s => decline.Invoke(), null));
    }

    void ActivateView(QueueTerritory territoryQueue)
    {
        // Later calls while the bar is shown keep the first queue object, and the time text reads
        // from it until the view is reset.
        if (queue == null)
        {
            Utility.SetActiveRecursively(gameObject, true);
            panel.BringIn();
            queue = territoryQueue;
        }
    }

    void ResetView()
    {
        // Dismiss runs only when the bar was shown, so repeated resets do nothing extra.
        if (queue != null)
        {
            queue = null;
            panel.Dismiss();
        }
    }
}
