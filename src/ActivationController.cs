/*
 * Runs an account activation screen. On start it tells the scene changer the scene is ready, wires
 * the two buttons and shows either the already-activated text or the activation prompt. It also
 * subscribes to native hook messages and creates a hidden platform selection panel. Tapping
 * activate logs a start event and opens that panel with three server paths. A "ReceivedActivation"
 * message carrying true marks the login as activated, disables the button, updates the text and
 * shows a success dialog.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using EZGUI;
using UnityEngine;

/// <summary>
/// ActivationControllerクラスです。
/// </summary>
public class ActivationController : EventDrivenBehavior
{
    /// <summary> メッセージ </summary>
    [SerializeField]
    private SpriteText message = null;

    /// <summary>
    /// Secondary line of text under the message; it is cleared once the account is activated.
    /// </summary>
    [SerializeField]
    private SpriteText submessage = null;

    /// <summary> 戻るボタン </summary>
    [SerializeField]
    private UIButton backButton = null;

    /// <summary> アクティベートボタン </summary>
    [SerializeField]
    private UIButton activateButton = null;

    /// <summary>
    /// Prefab instantiated once in Start under the primary panel; the resulting controller is kept
    /// in platformSelectPanel.
    /// </summary>
    [SerializeField]
    private GameObject platformSelectPanelPrefab = null;

    private PlatformMenuController platformSelectPanel = null;

    /// <summary>
    /// Start処理
    /// </summary>
    private void Start()
    {
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();

        activateButton.SetInputDelegate(ActivateButtonDelegate);
        backButton.SetInputDelegate(BackButtonDelegate);

        // The stored activation flag decides both texts and whether the activate button accepts
        // input; OnMessageReceived applies the same red text and disabled button when activation
        // arrives later.
        if (GameModel.Current.LoginInfo.IsActivated)
        {
            message.Text = "[#FF3C3C]" + TermDefinition.Instance.AlreadyActivated;
            submessage.Text = string.Empty;
            activateButton.controlIsEnabled = false;
        }
        else
        {
            message.Text = "[#24162A]" + TermDefinition.Instance.ActivationMessage;
            submessage.Text = "[#24162A]" + TermDefinition.Instance.ActivationSubMessage;
            activateButton.controlIsEnabled = true;
        }

        backButton.Text = TermDefinition.Instance.Back;
        activateButton.Text = TermDefinition.Instance.DoActivation;

        GameModel.Current.HookController.MessageReceived += OnMessageReceived;

        // Registers the hook controller together with an unsubscribe action for the handler added
        // just above.
        AddDisposable(
            GameModel.Current.HookController,
            x => x.MessageReceived -= OnMessageReceived
        );

        // プラットフォーム選択パネルを同シーン上に出現させておく
        platformSelectPanel = NGUIUtility.PushFrontChildWidget<PlatformMenuController>(
            NGUIUtility.GetPrimaryPanel(NGUIUtility.Root),
            platformSelectPanelPrefab
        );
        platformSelectPanel.SetBackButtonMessage(TermDefinition.Instance.BackToGameMessage);
        platformSelectPanel.SetHeaderMessage(TermDefinition.Instance.SettingAccountMessage);
        platformSelectPanel.SetSubMessage(TermDefinition.Instance.SettingAccountSubMessage);

        // The panel is built now but stays hidden until the activate button opens it.
        Utility.SetActiveSelf(platformSelectPanel.gameObject, false);
    }

    /// <summary>
    /// 破棄処理
    /// </summary>
    protected override void OnDestroy()
    {
        // Base cleanup runs before the serialized and created references are dropped.
        base.OnDestroy();
        
        this.message = null;
        this.submessage = null;
        this.backButton = null;
        this.activateButton = null;
        this.platformSelectPanel = null;
    }

    /// <summary>
    /// ネイティブコードからのコールバック
    /// </summary>
    private void OnMessageReceived(string _HookMethodName, string _value)
    {
        // Other hook names are ignored, and so is a null or empty value. bool.Parse accepts only
        // "true" or "false" in any letter case with surrounding whitespace, so "True" continues
        // while "false" does nothing.
        if (_HookMethodName == "ReceivedActivation" &&
            !string.IsNullOrEmpty(_value) &&
            bool.Parse(_value))
        {
            GameModel.Current.KpiDriver.LogEvent("oAuthEnd");
            GameModel.Current.LoginInfo.IsActivated = true;
            activateButton.controlIsEnabled = false;
            message.Text = "[#FF3C3C]" + TermDefinition.Instance.AlreadyActivated;
            submessage.Text = string.Empty;

            SuccessPopup();
        }
    }

    /// <summary>
    /// アクティベート失敗時のポップアップ
    /// </summary>
    private void ErrorPopup()
    {
        GameModel.Current.ShowDialog(
            TermDefinition.Instance.ActivationFailed,
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Close,
                f => { GameModel.Current.CloseDialog(); }
            )
        );
    }

    /// <summary>
    /// アクティベート成功時のポップアップ
    /// </summary>
    private void SuccessPopup()
    {
        GameModel.Current.ShowDialog(
            TermDefinition.Instance.ActivationSuccess,
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Close,
                f => { GameModel.Current.CloseDialog(); }
            )
        );
    }

    /// <summary>
    /// Activateボタンのデリゲート
    /// </summary>
    private void ActivateButtonDelegate(ref POINTER_INFO ptr)
    {
        // Only taps react; other pointer events on the button are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.KpiDriver.LogEvent("oAuthStart");
            // Hands the panel one server path per sign-in option; the panel is expected to show
            // itself here.
            platformSelectPanel.Open(
                "/world/activation_tw.php",
                "/world/activation_as.php",
                "/world/activation_OAuth_facebook.php"
            );
        }
    }

    /// <summary>
    /// 戻るボタンのデリゲート
    /// </summary>
    private void BackButtonDelegate(ref POINTER_INFO ptr)
    {
        // Only a tap moves the scene changer back; other pointer events do nothing.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Back();
        }
    }
}
