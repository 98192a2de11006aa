/*
 * Shows a caution and two buttons. Tapping the clear button empties the stored login token, clears
 * the web view cache and replaces the caution with a finished message. The back button changes
 * scene to Title. Start wires the tap handlers and sets the texts, so the buttons do nothing
 * before it runs.
 */
using Solleren.TSS.Models;
using Assets.Scripts.Applications.Controllers;
using EZGUI;
using UnityEngine;

/// <summary>
/// クライアント画面のユーザーログをクリアする画面
/// </summary>
public class ClearUserLogController : MonoBehaviour
{
    [SerializeField]
    private SpriteText message;

    [SerializeField]
    private UIButton backButton;

    [SerializeField]
    private UIButton clearLogButton;

    private void Start()
    {
        clearLogButton.SetInputDelegate(ClearLogButtonDelegate);
        backButton.SetInputDelegate(BackButtonDelegate);

        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
        // The [#FF3C3C] prefix is a colour tag read by the sprite text, so the caution and the
        // finished message are drawn in the same colour.
        message.Text = "[#FF3C3C]" + TermDefinition.Instance.ClearUserLogCaution;
        backButton.Text = TermDefinition.Instance.Back;
        clearLogButton.Text = TermDefinition.Instance.TakeActionClearUserLog;
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    private void OnDestroy()
    {
        message = null;
        backButton = null;
        clearLogButton = null;
    }

    private void ClearLogButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // ユーザデータをクリアする
            GameModel.Current.LoginInfo.LoginToken = string.Empty;
            // CookieクリアするためにWebViewを利用する
            GameModel.Current.WebViewController.ClearWebCache();
            message.Text = "[#FF3C3C]" + TermDefinition.Instance.ClearUserLogFinished;

            // Hiding the button after one tap leaves only the back button, so the clear runs once
            // per visit to this screen.
            clearLogButton.Hide(true);
        }
    }
    private void BackButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("Title");
        }
    }
}
