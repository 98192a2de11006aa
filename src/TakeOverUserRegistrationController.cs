/*
 * Runs the take-over user registration scene: it copies the current world into a registration
 * model, hands that model and two callbacks to the location selection view, and brings that view's
 * panel in. When the view asks for registration, it gets a task wrapping TakeOverRegister. That
 * task checks the selected world, calls take-over registration with or without the advanced-world
 * data, and reports a failure with a dialog that leads back to Title.
 */
using System.Collections;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.NativeCodes;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class TakeOverUserRegistrationController : MonoBehaviour
{
    private UserRegistrationModel registrationModel = new UserRegistrationModel();

    [SerializeField]
    private LocationSelectView locationSelectView;

    private EZGUI.UIPanelManager panelManager;

    void Awake()
    {
        // The panel manager is looked up by object name, so the scene must contain an object named
        // UIPanelManager that carries this component.
        this.panelManager = GameObject.Find("UIPanelManager").GetComponent<EZGUI.UIPanelManager>();
    }

    void Start()
    {
        ChatModel.DeleteAllChatLatestRemarkId();

        this.registrationModel.worldID = GameModel.Current.World.WorldId;
        this.registrationModel.worldName = GameModel.Current.World.WorldName;

        GameModel.Current.SceneChanger.AdjustScreen();
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();

        this.locationSelectView.RegistrationModel = this.registrationModel;
        this.locationSelectView.MoveBack = MoveBack;
        // A new Task is built on each call, so each registration attempt runs its own iterator.
        this.locationSelectView.CreateRegisterTask = () => new Task(TakeOverRegister);

        this.GotoLocationSelection();
    }

    void MoveForward()
    {
        this.panelManager.MoveForward();
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    void MoveBack()
    {
        // On panel index 1, going back leaves the scene after a confirmation instead of moving
        // between panels.
        if (this.panelManager.CurrentPanel.index == 1)
        {
            GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.BackToTakeOverConfirmation, () =>
            {
                GameModel.Current.SceneChanger.Back();
            });
            return;
        }

        this.panelManager.MoveBack();
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    void GotoLocationSelection()
    {
        this.locationSelectView.Initialize(this.registrationModel.selectedLegion, () =>
        {
            GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
            this.panelManager.BringIn(this.locationSelectView.GetComponent<EZGUI.UIPanel>());
        });

    }

    IEnumerator TakeOverRegister()
    {
        var game = GameModel.Current;
        // The dialog's Close button goes to Title, and the indicator is not started on this path.
        if (!game.TakeOver.ExistTakeOverWorld(game.TakeOver.SelectedWorldId))
        {
            // 引継ぎワールドが存在しないので、通信に行かずエラー処理
            GameModel.Current.ShowDialog(
            TermDefinition.Instance.SystemErrorMessage,
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Close,
                (f) =>
                {
                    GameModel.Current.SceneChanger.Change("Title");
                    GameModel.Current.CloseDialog();
                }));
            yield break;
        }

        GameModel.Current.IndicatorController.BeginIndicator();
        var deviceName = SystemBinding.GetDeviceName();
        var hasError = false;
        // 進化フラグがたっていたら引継ぎ（新）を実行
        if (GameModel.Current.TakeOver.IsAdvancedWorld)
        {
            // The advanced path also passes the ids of every entry flagged
            // IsTakeOverAdvancedWorld, plus the registration model; both paths send null instead
            // of an empty sub-world card list.
            registrationModel.IsAdvancedWorld = true;
            registrationModel.NextRegistrationMode = GameModel.Current.TakeOver.NextRegistrationMode;
            yield return game.StartTask(
                  game.TakeOverRegisterUser(registrationModel.worldID,
                      game.TakeOver.SelectedWorldId,
                      (int)registrationModel.directionID,
                      deviceName,
                      game.TakeOver.TakingOverWorldInfo.Where(x => x.IsTakeOverAdvancedWorld).Select(x => (int?)x.WorldId).ToList(),
                      game.TakeOver.SubWorldCards.Count == 0 ? null : game.TakeOver.SubWorldCards,
                      registrationModel)
                      .OnComplete(t => hasError = t.Error != null), 120);
        }
        else
        {
            yield return game.StartTask(
                game.TakeOverRegisterUser(registrationModel.worldID,
                    game.TakeOver.SelectedWorldId,
                    (int)registrationModel.directionID,
                    deviceName,
                    game.TakeOver.SubWorldCards.Count == 0 ? null : game.TakeOver.SubWorldCards)
                    .OnComplete(t => hasError = t.Error != null), 120);
        }

        // The indicator is ended once either registration call finishes, before the result is
        // checked.
        GameModel.Current.IndicatorController.EndIndicator();

        // hasError is set by the completion callback whenever the task ended with an Error; on
        // failure the dialog leads to Title and the end event is not logged.
        if (hasError)
        {
            GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.FailedRegisterContinuationMessage, () =>
            {
                GameModel.Current.SceneChanger.Change("Title");
            });
            yield break;
        }

        GameModel.Current.KpiDriver.LogEvent("TakeOverRegisterEnd");
        yield return null;
    }
}
