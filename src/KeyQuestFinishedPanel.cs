/*
 * Panel that announces the current key quest is achieved. Start wires the background's close
 * button, the panel's close button and the navigation button to tap handlers and sets the button
 * labels. UpdateKeyQuestFinishedPanel fills the header, reward list and message from the user's
 * key quest. It changes nothing when there is no key quest or no quest data. Open and Close turn
 * the whole object on and off.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using EZGUI;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Constant;

public class KeyQuestFinishedPanel : MonoBehaviour
{
    [SerializeField]
    private CommonPanelBackground background;
    [SerializeField]
    private UIButton closeButton;
    [SerializeField]
    private UIButton navigationButton;
    [SerializeField]
    private SpriteText header;
    [SerializeField]
    private SpriteText message;
    [SerializeField]
    private SpriteText rewardLabel;
    [SerializeField]
    private SpriteText rewards;

    void Start()
    {
        background.CloseButton.SetInputDelegate(OnCloseButton);
        closeButton.SetInputDelegate(OnCloseButton);
        navigationButton.SetInputDelegate(OnNavigationButton);

        closeButton.Text = TermDefinition.Instance.Close;

        navigationButton.Text = TermDefinition.Instance.KeyQuestNavigButton;
    }

    public void UpdateKeyQuestFinishedPanel()
    {
        if (GameModel.Current.User.KeyQuest != null)
        {
            var keyQuest = GameModel.Current.User.KeyQuest.KeyQuest;
            if (keyQuest != null)
            {
                header.Text = "[#24162A]" + keyQuest.QuestName + TermDefinition.Instance.KeyQuestAchievement;
                rewardLabel.Text = "[#24162A]" + TermDefinition.Instance.Reward;

                // The reward text is rebuilt from empty on each update, so rewards from earlier
                // updates don't pile up.
                rewards.Text = string.Empty;

                if (keyQuest.QuestReward != null)
                {
                    int idx = 0;
                    foreach (RewardItem item in keyQuest.QuestReward)
                    {
                        ++idx;
                        // idx counts the rewards written so far, so two spaces go between entries
                        // but none after the last: three rewards give "A  B  C".
                        rewards.Text += item.GetRewardTypesDescription() + (idx < keyQuest.QuestReward.Count ? "  " : string.Empty);
                    }
                }

                message.Text = "[#24162A]" + TermDefinition.Instance.KeyQuestAchieveMessage;
            }
        }
    }

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        // Only taps act; other pointer events that reach the delegate are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();
        }

    }

    private void OnNavigationButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The dialog is closed before the scene changes to Quest.
            GameModel.Current.CloseDialog();
            GameModel.Current.SceneChanger.Change("Quest");

        }
    }

}
