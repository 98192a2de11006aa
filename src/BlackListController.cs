/*
 * Opens the black-list screen: on Start it adjusts the screen, builds the panel, then tells the
 * scene changer the scene is ready. The panel is created and the chat handlers hooked only on the
 * first Initialize; later calls only re-initialize the existing panel. The panel is hidden while
 * chat is open.
 */
using Solleren.TSS.Models;
using Solleren.UI;
using UnityEngine;
using EventDrivenBehavior = Solleren.TSS.Infrastructure.EventDrivenBehavior;


public class BlackListController : EventDrivenBehavior
{
    [SerializeField]
    private GameObject blackListView;
    private BlackListPanelView blackListPanelView;

    public void Start()
    {
        GameModel.Current.SceneChanger.AdjustScreen();
        this.Initialize();
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    public void Initialize()
    {
        if (this.blackListPanelView == null)
        {
            this.blackListPanelView = NGUIUtility.PushFrontChildWidget<BlackListPanelView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), this.blackListView);
            GameModel.Current.ChatOpened += ChatOpened;
            GameModel.Current.ChatClosed += ChatClosed;
            // Unsubscribes from the GameModel chat events when this behaviour's disposables are
            // released, so the handlers don't outlive the panel.
            this.AddDisposable(() =>
            {
                GameModel.Current.ChatOpened -= ChatOpened;
                GameModel.Current.ChatClosed -= ChatClosed;
            });
        }
        // Runs on every call, so the list is fetched again even when the panel already exists.
        this.blackListPanelView.Initialize();
    }

    void ChatOpened()
    {
        this.blackListPanelView.gameObject.SetActive(false);
    }

    void ChatClosed()
    {
        this.blackListPanelView.gameObject.SetActive(true);
    }
}
