/*
 * Drives the take-over world selection screen in two modes: first the user picks one main world,
 * then picks additional worlds to flag for advanced take-over, unless next-registration mode flags
 * every other registered world at once. Start fetches the world list and loads masters, then
 * builds the list in main mode. The next and back buttons switch modes and set the
 * IsTakeOverAdvancedWorld flag on each row's info. A confirmation dialog stores the chosen main
 * world id on the shared take-over model and moves to the next scene.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class TakeOverAdvancedWorldController : MonoBehaviour
{
    [SerializeField]
    GameObject worldListItemPrefab;

    [SerializeField]
    EZGUI.UIScrollList worldScrollList;

    [SerializeField]
    TakeOverWorldView takeOverWorldView;

    [SerializeField]
    TakeOverNoticePanelView takeOverNoticePanelView;

    [SerializeField]
    CommonUIButton nextButton;

    [SerializeField]
    CommonUIButton backButton;

    /// <summary>
    /// True while picking the main world and false while picking additional worlds; it starts
    /// false, so the first SetMainWorldSelectMode(true) call gets past its same-mode check.
    /// </summary>
    bool mainWorldSelectMode;
    List<TakeOverAdvancedWorldListItem> listItems;
    /// <summary>
    /// Set while the main-mode check box handler unchecks other rows, so a nested call of that
    /// handler made during the loop returns at once.
    /// </summary>
    bool itemLocked;

    /// <summary>
    /// Entries from the server response, kept so the list can be rebuilt each time the mode
    /// changes.
    /// </summary>
    List<TakingOverWorldInfo> takingOverWorldList;

    void Awake()
    {
        this.backButton.SetInputDelegate(this.OnBackButton);
        this.backButton.Text = TermDefinition.Instance.Back;
        this.nextButton.SetInputDelegate(this.OnNextButton);

        this.listItems = new List<TakeOverAdvancedWorldListItem>();
    }

    void Start()
    {
        GameModel.Current.KpiDriver.LogEvent("TakeOverRegisterStart");
        var game = GameModel.Current;
        game.SceneChanger.AdjustScreen();
        // The master load is started only after the world list arrives without error.
        game.TakeOver
            .GetTakingWorld(game.LoginInfo.LoginToken, game.World.WorldId)
            .OnComplete(t =>
            {
                if (t.HasError == false)
                {
                    var ladLegion = game.Master.LoadMasters()
                            .OnComplete(m =>
                            {
                                if (m.HasError == false)
                                {
                                    takingOverWorldList = t.Result.TakingOverWorld;
                                    this.SetMainWorldSelectMode(true);
                                    // With a single playable world the list step is skipped for
                                    // the entry whose RegistFlg is set, and the dialog's Back
                                    // button then leaves for WorldSelection.
                                    if (GameModel.Current.TakeOver.IsPlayTakeOverWorldSingle() == true)
                                    {
                                        this.takeOverWorldView.ClearString();
                                        //1つの進化ワールドのみ選択できる場合はそのまま決定ダイアログにうつる
                                        this.ShowConfirmDialog(t.Result.TakingOverWorld.Find(x => x.RegistFlg == true), true);
                                    }
                                }
                                // Reported on both success and failure of the master load.
                                game.SceneChanger.NotifyThatSceneChangeIsReady();
                            });
                    game.StartTask(ladLegion);
                }
                else
                {
                    // A failed fetch still releases the scene change, without building the list.
                    game.SceneChanger.NotifyThatSceneChangeIsReady();
                }
            });
    }

    /// <summary>
    /// Rebuilds the scroll list from scratch: existing rows are cleared, then one row is
    /// instantiated per entry. In additional-world mode the current main world is left out, so it
    /// cannot also be picked as an additional world.
    /// </summary>
    private void SetWorldList(List<TakingOverWorldInfo> datas)
    {
        if (listItems.Count > 0)
        {
            this.worldScrollList.ClearList(true);
            listItems.Clear();
        }

        foreach (var d in datas)
        {
            //メインワールドを除外
            if (mainWorldSelectMode == false && d.WorldId == GameModel.Current.TakeOver.SelectedWorldId)
            {
                CustomDebug.Log("統合ワールド選択時なのでメインワールドを除外");
                continue;
            }

            var item_ = GameObject.Instantiate(this.worldListItemPrefab) as GameObject;
            var item = item_.GetComponent<TakeOverAdvancedWorldListItem>();
            item.Info = d;
            listItems.Add(item);

            // Only registered entries get a usable check box; the others show a not-played note
            // and a hidden check box, which Checked then always reports as false.
            if (d.RegistFlg == true)
            {
                item.CheckBox.SetValueChangedDelegate((EZGUI.IUIObject obj) =>
                {
                    // In main mode, checking one row unchecks every other checked row, keeping at
                    // most one main world selected; in additional-world mode the handler does
                    // nothing, so several rows can be checked.
                    if (mainWorldSelectMode)
                    {
                        if (itemLocked)
                            return;
                        if (item.CheckBox.StateName == "Selected")
                        {
                            itemLocked = true;
                            foreach (var x in listItems.Where(x => item != x && x.Checked))
                            {
                                x.Checked = false;
                            }
                            itemLocked = false;
                        }
                    }
                });
                item.WorldName.Text = d.WorldName;
                item.UserName.Text = TermDefinition.Instance.UserName + " : " + d.UserName;
                item.CardNum.Text = TermDefinition.Instance.NumberOfCards + " : " + d.CardCount.ToString();
            }
            else
            {
                item.WorldName.Text = d.WorldName;
                item.UserName.Text = string.Empty;
                item.CardNum.Text = TermDefinition.Instance.TakeOverNotPlayWorld;
                item.CheckBox.gameObject.SetActive(false);
            }
            var listitemcontainer = item_.GetComponent<EZGUI.UIListItemContainer>();

            this.worldScrollList.AddItem(listitemcontainer);

        }
    }

    /// <summary>
    /// Builds the dialog text from the main world's name, owner and card count, then appends one
    /// block for each entry in the take-over model whose IsTakeOverAdvancedWorld flag is set.
    /// Confirm stores the main world id and goes to TakeOverConfirmation when the flow is
    /// single-world or no flagged entry exists, otherwise to TakeOverCards. Back leaves for
    /// WorldSelection in the single-world flow and otherwise only closes the dialog.
    /// </summary>
    private void ShowConfirmDialog(TakingOverWorldInfo info, bool isPlaySingleWorld)
    {
        var terms = TermDefinition.Instance;

        StringBuilder text = new StringBuilder();
        text.Append(terms.AdvancedWorldTakeOverConfirmDialogText10 + "\n\n");
        // Color markup tags wrap the highlighted label and switch back to the body color after it.
        text.Append("[#FF3C3C]" + terms.AdvancedWorldTakeOverConfirmDialogText11 + "[#24162A]");
        text.Append(terms.Colon + info.WorldName + "\n");
        text.Append(terms.UserName + terms.Colon + info.UserName + "\n");
        text.Append(terms.NumberOfCards + terms.Colon + info.CardCount);

        var hasSubWorld = false;
        foreach (var source in GameModel.Current.TakeOver.TakingOverWorldInfo)
        {
            if (source.IsTakeOverAdvancedWorld)
            {
                text.Append("\n\n");
                text.Append(terms.AdvancedWorldTakeOverConfirmDialogText12 + terms.Colon + source.WorldName + "\n");
                text.Append(terms.UserName + terms.Colon + source.UserName + "\n");
                text.Append(terms.NumberOfCards + terms.Colon + source.CardCount);
                hasSubWorld = true;
            }
        }

        GameModel.Current.ShowDialog(
              text.ToString(),
              new CommonDialogWindow.ButtonStruct(
                 TermDefinition.Instance.Confirm,
                 (x) =>
                 {
                     GameModel.Current.TakeOver.SelectedWorldId = info.WorldId;
                     if (isPlaySingleWorld || !hasSubWorld)
                     {
                         GameModel.Current.SceneChanger.Change("TakeOverConfirmation");
                     }
                     else
                     {
                         GameModel.Current.CloseDialog();
                         GameModel.Current.SceneChanger.Change("TakeOverCards");
                     }
                 }),
             new CommonDialogWindow.ButtonStruct(
                 TermDefinition.Instance.Back,
                 (x) =>
                 {
                     if (isPlaySingleWorld)
                     {
                         GameModel.Current.SceneChanger.Change("WorldSelection");
                     }
                     else
                     {
                         GameModel.Current.CloseDialog();
                     }
                 }), CommonDialogWindow.DialogSize.Wide);
    }

    /// <summary>
    /// Acts on taps only: main mode leaves for WorldSelection, while additional-world mode returns
    /// to main mode, which rebuilds the list with the main world included again.
    /// </summary>
    void OnBackButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (mainWorldSelectMode)
            {
                GameModel.Current.SceneChanger.Change("WorldSelection");
                return;
            }

            this.SetMainWorldSelectMode(true);
        }
    }

    void OnNextButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (mainWorldSelectMode)
            {
                // At least one checked row is required; because of the single-selection handler,
                // the first checked row is normally the only one.
                if (this.listItems.Where(x => x.Checked).Count() == 0)
                {
                    CustomDebug.Log("ワールド未選択");
                    GameModel.Current.ShowOkDialog(TermDefinition.Instance.PleaseSetMainData);
                    return;
                }
                var selectedWorld = this.listItems.Where(x => x.Checked).First();
                GameModel.Current.TakeOver.SelectedWorldId = selectedWorld.Info.WorldId;
                CustomDebug.Log("Selected World: " + selectedWorld.Info.WorldId);
                // In next-registration mode there is no additional-world step, and the dialog
                // opens right away. Example: with registered worlds A and B, unregistered C, and A
                // chosen as main, B gets the flag and A and C have it cleared.
                if (GameModel.Current.TakeOver.NextRegistrationMode)
                {
                    //今選択しているメインワールド以外の進化フラグは全部立てる
                    foreach (var x in listItems)
                    {
                        if (x.Info.WorldId != GameModel.Current.TakeOver.SelectedWorldId && x.Info.RegistFlg == true)
                        {
                            x.Info.IsTakeOverAdvancedWorld = true;
                        }
                        else
                        {
                            x.Info.IsTakeOverAdvancedWorld = false;
                        }
                    }
                    this.ShowConfirmDialog(GameModel.Current.TakeOver.GetTakingOverWorldInfo(GameModel.Current.TakeOver.SelectedWorldId), GameModel.Current.TakeOver.IsPlayTakeOverWorldSingle());
                }
                else
                {
                    // Otherwise the screen switches to additional-world mode, which rebuilds the
                    // list without the chosen main world.
                    this.SetMainWorldSelectMode(false);
                }
                return;
            }
            else
            {
                // Only checked rows that are registered get the flag; every other listed row has
                // it cleared, so flags from an earlier pass do not linger.
                foreach (var x in listItems)
                {
                    if (x.Checked && x.Info.RegistFlg == true)
                    {
                        x.Info.IsTakeOverAdvancedWorld = true;
                    }
                    else
                    {
                        x.Info.IsTakeOverAdvancedWorld = false;
                    }
                }
                //メインワールドはリストに無いので進化フラグをここで下ろす
                GameModel.Current.TakeOver.GetTakingOverWorldInfo(GameModel.Current.TakeOver.SelectedWorldId).IsTakeOverAdvancedWorld = false;
                this.ShowConfirmDialog(GameModel.Current.TakeOver.GetTakingOverWorldInfo(GameModel.Current.TakeOver.SelectedWorldId), GameModel.Current.TakeOver.IsPlayTakeOverWorldSingle());
            }
        }
    }

    /// <summary>
    /// Dismisses the notice panel's UIPanel on a tap event only.
    /// </summary>
    void OnNoticePanelCloseButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.takeOverNoticePanelView.GetComponent<EZGUI.UIPanel>().Dismiss();
        }
    }

    /// <summary>
    /// A call for the mode that is already active is ignored. The next button reads Register in
    /// additional-world mode, and in main mode when next-registration is on, since confirming then
    /// ends the selection; otherwise it reads Next. The view and the list are then refreshed for
    /// the new mode.
    /// </summary>
    void SetMainWorldSelectMode(bool flag)
    {
        if (mainWorldSelectMode == flag)
        {
            CustomDebug.Log("すでにモードを設定中");
            return;
        }

        this.mainWorldSelectMode = flag;

        if (mainWorldSelectMode == true)
        {
            if (GameModel.Current.TakeOver.NextRegistrationMode == false)
            {
                this.nextButton.Text = TermDefinition.Instance.Next;
            }
            else
            {
                this.nextButton.Text = TermDefinition.Instance.Register;
            }
        }
        else
        {
            this.nextButton.Text = TermDefinition.Instance.Register;
        }
        this.takeOverWorldView.SetAdvancedWorldData(GameModel.Current.TakeOver.TakingOverCardNum, mainWorldSelectMode, GameModel.Current.TakeOver.NextRegistrationMode);
        this.SetWorldList(this.takingOverWorldList);
    }
}
