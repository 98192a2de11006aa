/*
 * Drives the screen where the player picks which earlier world to carry cards over from. On start
 * it logs a KPI event and adjusts the screen. It then requests the taking-over world list and,
 * once that succeeds, loads masters. With a single played world it opens the confirm dialog at
 * once; otherwise it fills the scroll list and, outside split-union worlds, brings in the notice
 * panel. Confirming stores the world id on the shared TakeOver model and changes scene.
 * Scene-change readiness is reported after the requests end, whether or not either failed.
 */
using System.Collections.Generic;
using EZGUI;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class TakeOverWorldController : MonoBehaviour
{
    [SerializeField]
    GameObject worldListItemPrefab;

    [SerializeField]
    UIScrollList worldScrollList;

    [SerializeField]
    TakeOverWorldView takeOverWorldView;

    [SerializeField]
    TakeOverNoticePanelView takeOverNoticePanelView;

    [SerializeField]
    CommonUIButton backButton;

    /// <summary>
    /// Awake.
    /// </summary>
    void Awake()
    {
        // 戻るボタンの追加
        backButton.SetInputDelegate(OnBackButton);
        backButton.Text = TermDefinition.Instance.Back;
    }

    /// <summary>
    /// Start.
    /// </summary>
    void Start()
    {
        GameModel.Current.KpiDriver.LogEvent("TakeOverRegisterStart");

        var game = GameModel.Current;

        
        game.SceneChanger.AdjustScreen();

        // Masters are loaded only after the taking-over world list arrives; if this request fails,
        // the scene-ready notice is sent without loading them.
        game.TakeOver.GetTakingWorld(
            game.LoginInfo.LoginToken,
            game.World.WorldId
            ).OnComplete(t =>
                {
                    // On a list error t.Result is never read, and the else branch still sends the
                    // scene-change readiness notice.
                    if (t.Error == null)
                    {
                        // The masters task is built with its completion handler attached and is
                        // then started through game.StartTask below.
                        var task = GameModel.Current.Master.LoadMasters()
                            .OnComplete(m =>
                                {
                                    if (m.Error == null)
                                    {
                                        // In the single-world case no list is built: the header
                                        // texts are cleared and the dialog opens in single mode,
                                        // so its Back button leaves for WorldSelection.
                                        if (GameModel.Current.TakeOver.IsPlayTakeOverWorldSingle())
                                        {
                                            // 一回しか先頭プレイしていない場合
                                            takeOverWorldView.ClearString();
                                            // Find returns the first entry with RegistFlg set;
                                            // that is the world the dialog describes.
                                            ShowConfirmDialog(t.Result.TakingOverWorld.Find(x => x.RegistFlg), true);
                                        }
                                        else
                                        {
                                            // Header and caution take the card count from the
                                            // TakeOver model, while the notice panel below uses
                                            // the count carried in this response.
                                            takeOverWorldView.SetData(GameModel.Current.TakeOver.TakingOverCardNum);
                                            SetWorldList(t.Result.TakingOverWorld);

                                            // 分配世界なら終わり
                                            if (!game.World.IsSplitUnionWorld)
                                            {
                                                // The notice panel is filled and shown over the
                                                // list, and its close button is wired to dismiss it.
                                                takeOverNoticePanelView.SetData(t.Result.TakingOverCardNum);
                                                takeOverNoticePanelView.CloseButton.SetInputDelegate(OnNoticePanelCloseButton);
                                                takeOverNoticePanelView.GetComponent<UIPanel>().BringIn();
                                            }
                                        }
                                    }

                                    // This call sits outside the masters error check, so the scene
                                    // change proceeds either way; after a masters error no list or
                                    // dialog is built.
                                    game.SceneChanger.NotifyThatSceneChangeIsReady();
                                });
                        game.StartTask(task);

                    }
                    else
                    {
                        game.SceneChanger.NotifyThatSceneChangeIsReady();
                    }
                }
                );
    }

    /// <summary>
    /// 引き継ぎする世界の一覧表示.
    /// </summary>
    /// <param name="datas">Datas.</param>
    private void SetWorldList(List<TakingOverWorldInfo> datas)
    {
        // Each entry becomes a new prefab instance added to the scroll list, e.g. three worlds
        // with one registered give three rows, one of them tappable.
        foreach (var data in datas)
        {
            var item = Instantiate(worldListItemPrefab) as GameObject;
            // パラメータセット
            var contoller = item.GetComponent<TakeOverWorldListItem>();
            contoller.SelectionButton.Text = TermDefinition.Instance.Confirm;
            contoller.WorldName.Text = data.WorldName;
            // Registered rows get an enabled button whose Data holds this info, which
            // OnMainWorldAcceptButton reads back on tap.
            if (data.RegistFlg)
            {
                contoller.SelectionButton.Data = data;
                contoller.SelectionButton.SetInputDelegate(OnMainWorldAcceptButton);
                contoller.SelectionButton.controlIsEnabled = true;
                contoller.UserName.Text = TermDefinition.Instance.UserName + " : " + data.UserName;
                contoller.CardNum.Text = TermDefinition.Instance.NumberOfCards + " : " + data.CardCount.ToString();
            }
            else
            {
                // Unplayed worlds show a disabled button, no user name, and the not-played text in
                // place of the card count.
                contoller.SelectionButton.controlIsEnabled = false;
                contoller.UserName.Text = string.Empty;
                contoller.CardNum.Text = TermDefinition.Instance.TakeOverNotPlayWorld;
            }

            var container = item.GetComponent<UIListItemContainer>();
            worldScrollList.AddItem(container);
        }
    }

    /// <summary>
    /// メイン世界引き継ぎボタンを押した際の処理.
    /// </summary>
    /// <param name="ptr">Pointer.</param>
    private void OnMainWorldAcceptButton(ref POINTER_INFO ptr)
    {
        // Only taps act; other pointer events on the button are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Data was set to the TakingOverWorldInfo in SetWorldList; if it holds anything else
            // the cast gives null and the tap does nothing.
            var info = ptr.targetObj.Data as TakingOverWorldInfo;
            if (info == null)
            {
                return;
            }

            // Single mode is read again from the model rather than taken from Start.
            ShowConfirmDialog(info, GameModel.Current.TakeOver.IsPlayTakeOverWorldSingle());
        }
    }

    /// <summary>
    /// 引き継ぎしますかメッセージ表示.
    /// </summary>
    /// <param name="info">Info.</param>
    private void ShowConfirmDialog(TakingOverWorldInfo info, bool isPlaySingleWorld)
    {
        
        // The message is the confirm prompt, a blank line, then world name, user name and card
        // count, one per line.
        var message = TermDefinition.Instance.TakeOverMainWorldConfirmMessage + "\n\n";
        message += TermDefinition.Instance.TakeOverMainWorld + TermDefinition.Instance.Colon + info.WorldName + "\n";
        message += TermDefinition.Instance.UserName + TermDefinition.Instance.Colon + info.UserName + "\n";
        message += TermDefinition.Instance.NumberOfCards + TermDefinition.Instance.Colon + info.CardCount;

        GameModel.Current.ShowDialog(
            message,
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Confirm,
                _ =>
                {
                    // The chosen world id is stored on the shared TakeOver model before any scene
                    // change.
                    GameModel.Current.TakeOver.SelectedWorldId = info.WorldId;
                    // In single mode Confirm goes to TakeOverConfirmation without closing the
                    // dialog; in list mode it closes the dialog and goes to TakeOverCards.
                    if (isPlaySingleWorld)
                    {
                        // 自動的にカードの引き継ぎ画面に遷移
                        GameModel.Current.SceneChanger.Change("TakeOverConfirmation");
                    }
                    else
                    {
                        GameModel.Current.CloseDialog();
                        GameModel.Current.SceneChanger.Change("TakeOverCards");
                    }
                },
                null
            ),
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Back,
                _ =>
                {
                    // In single mode Back leaves for WorldSelection; otherwise it just closes the
                    // dialog and the world list stays on screen.
                    if (isPlaySingleWorld)
                    {
                        GameModel.Current.SceneChanger.Change("WorldSelection");
                    }
                    else
                    {
                        GameModel.Current.CloseDialog();
                    }
                },
                null
            ),
            CommonDialogWindow.DialogSize.Wide
        );
    }

    /// <summary>
    /// 戻るボタンを押した際の処理.
    /// </summary>
    /// <param name="ptr">Pointer.</param>
    private void OnBackButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("WorldSelection");
        }
    }

    /// <summary>
    /// 確認パネルの閉じるボタンを押した際の処理.
    /// </summary>
    /// <param name="ptr">Pointer.</param>
    private void OnNoticePanelCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Dismissing hides only the notice panel; the world list behind it is untouched.
            takeOverNoticePanelView.GetComponent<UIPanel>().Dismiss();
        }
    }
}
