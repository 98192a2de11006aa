/*
 * Runs the present box scene. Start wires the three buttons, fetches the pending presents, shows
 * them, and reports the scene ready when the fetch ends. Each row's button and the receive-all
 * button both go through ConfirmReceive, which asks and then calls Receive. Receive may ask again
 * on an excess-resource warning and retry with the flag set. After a receive, the user's points
 * and coupons are updated, received presents leave presentItems, and the list is rebuilt from it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using EZGUI;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

/// <summary>
/// プレゼントBOX画面. 受け取り待ちのプレゼントを一覧し, 1件ずつ, またはまとめて受け取る.
/// 受け取り履歴はメール画面で表示する.
/// </summary>
public class PresentBoxController : MonoBehaviour
{
    [SerializeField] private CommonUIButton backButton;
    [SerializeField] private CommonUIButton historyButton;
    [SerializeField] private CommonUIButton receiveAllButton;
    [SerializeField] private SpriteText messageLabel;

    [SerializeField] private GameObject presentListItemPrefab;
    [SerializeField] private CommonUIScrollList presentList;

    /// <summary>
    /// Starts empty, so receive-all pressed before the list loads reaches the nothing-selected
    /// message.
    /// </summary>
    private List<PresentItem> presentItems = new List<PresentItem>();

    void Start()
    {
        var game = GameModel.Current;
        game.SceneChanger.AdjustScreen();

        this.backButton.Text = TermDefinition.Instance.Back;
        this.backButton.SetInputDelegate(OnPressBack);
        this.historyButton.Text = TermDefinition.Instance.History;
        this.historyButton.SetInputDelegate(OnPressHistory);
        this.receiveAllButton.Text = TermDefinition.Instance.ContinuousReceive;
        this.receiveAllButton.SetInputDelegate(OnPressReceiveAll);

        // The scene is reported ready even when the list fails to load, so the change never waits forever.
        var task = game.Api.GetPresentItemListAsync().OnComplete(t =>
        {
            if (t.Error == null)
            {
                this.presentItems = t.Result.PresentItems;
                this.DisplayList();
            }
            game.SceneChanger.NotifyThatSceneChangeIsReady();
        });
        game.StartTask(task, Constants.PresentBoxTimeoutTime);
    }

    private void DisplayList()
    {
        // Old rows are cleared first, so after each receive the list matches presentItems exactly.
        this.presentList.ClearList(true);
        foreach (var present in this.presentItems)
        {
            var item = Instantiate(this.presentListItemPrefab) as GameObject;
            // Each row sends only its own present id, through the same confirmation as
            // receive-all.
            item.GetComponent<PresentBoxListItem>().SetData(present, p => this.ConfirmReceive(new List<int> { p.PresentId }));
            this.presentList.AddItem(item.GetComponent<UIListItemContainer>());
        }
        this.messageLabel.Text = this.presentItems.Count == 0
            ? TermDefinition.Instance.NoPresentMessage
            : TermDefinition.Instance.ContinuousReceiveItemSelect;
    }

    private void ConfirmReceive(List<int> presentIds)
    {
        // An empty selection, such as receive-all with no presents, shows a message instead of
        // calling the server.
        if (presentIds.Count == 0)
        {
            GameModel.Current.ShowOkDialog(TermDefinition.Instance.NotSelectPresent);
            return;
        }
        GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.PresentReceiveConfirmMessage, () => this.Receive(presentIds, false));
    }

    /// <summary>
    /// Receives the presents. When the server warns that a resource would pass its limit, the
    /// player is asked, and on yes they are received anyway.
    /// </summary>
    private void Receive(List<int> presentIds, bool isExcessResourceReceive)
    {
        var game = GameModel.Current;
        game.IndicatorController.BeginIndicator();
        var task = game.Api.ReceivePresentItemAsync(presentIds, isExcessResourceReceive).OnComplete(t =>
        {
            // The indicator ends before any branch, so an error or a warning also clears it.
            game.IndicatorController.EndIndicator();
            if (t.Error != null)
            {
                return;
            }
            // The warning stops only the first attempt. The retry passes true, so the same warning
            // on that call falls through and completes the receive.
            if (t.Result.IsExcessResourceWarning && !isExcessResourceReceive)
            {
                game.ShowConfirmDialog(TermDefinition.Instance.ExcessResourceWarning, () => this.Receive(presentIds, true));
                return;
            }

            // 所持ポイント・クーポン更新
            game.User.UserPoint = t.Result.UserPoint;
            game.User.UserCoupon = t.Result.UserCoupon;

            // Of the presents sent, those the server received leave the list.
            this.presentItems.RemoveAll(p => presentIds.Contains(p.PresentId) && t.Result.ReceivedPresentIds.Contains(p.PresentId));
            // For example, sending 1, 2 and 3 when the server received 1 and 3 leaves only 2 shown
            // after this rebuild.
            this.DisplayList();
            game.ShowOkDialog(TermDefinition.Instance.PresentReceivedMessage);
        });
        game.StartTask(task, Constants.PresentBoxTimeoutTime);
    }

    private void OnPressReceiveAll(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.ConfirmReceive(this.presentItems.Select(p => p.PresentId).ToList());
        }
    }

    /// <summary>
    /// 受け取り履歴はメール画面が一度だけ開く
    /// </summary>
    private void OnPressHistory(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The flag is set before the scene change, so the mail screen can read it when it
            // opens.
            GameModel.Current.HtmlData.ShowPresentHistry = true;
            GameModel.Current.SceneChanger.Change(Constants.Mail);
        }
    }

    private void OnPressBack(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Back();
        }
    }
}
