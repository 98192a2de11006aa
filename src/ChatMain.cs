/*
 * On Start, copies the Inspector's alliance post onto the current user, then builds a
 * ChatController around the assigned panel view and opens the chat view with no-op callbacks.
 */
using UnityEngine;

using Solleren.TSS.RPC;
using Solleren.TSS.Models;

using Task = Solleren.IteratorTasks.Task;

public class ChatMain : MonoBehaviour {
    [SerializeField]
    private ChatPanelView chatPanelView;
    [SerializeField]
    private AlliancePost alliancePostType;

    private ChatController chatController;

    private void Awake() {
    }

    private void Start() {
        GameModel.Current.User.AlliancePostType = alliancePostType;
        this.chatController = new ChatController(this.chatPanelView);
        this.chatController.OpenChatView(null, null, () => { }, isUnreadMessage => { }, isEnable => { });
    }
}
