/*
 * Panel that describes the user's current key quest, with close, info and navigation buttons.
 * UpdateKeyQuestPanel writes the quest name and conditions, then lays out the buttons. It shows
 * two buttons when the quest has no usable navigation target, and three, with a labelled
 * navigation button, otherwise. The info button stores the quest id on GameModel and changes to
 * the Quest scene. The navigation button changes to the quest's target scene.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;

public class KeyQuestPanel : MonoBehaviour
{
    [SerializeField]
    private CommonPanelBackground background;
    [SerializeField]
    private UIButton infoButton;
    [SerializeField]
    private UIButton navigationButton;
    [SerializeField]
    private UIButton closeButton;
    [SerializeField]
    private SpriteText header;
    [SerializeField]
    private SpriteText requirementLabel;
    [SerializeField]
    private SpriteText requirement;

    void Start()
    {
        background.CloseButton.SetInputDelegate(OnCloseButton);
        closeButton.SetInputDelegate(OnCloseButton);
        infoButton.SetInputDelegate(OnInfoButton);
        navigationButton.SetInputDelegate(OnNavigateButton);

        closeButton.Text = TermDefinition.Instance.Close;
        infoButton.Text = TermDefinition.Instance.KeyQuestForMoreInfo;
    }

    public void UpdateKeyQuestPanel()
    {
        if (GameModel.Current.User.KeyQuest != null)
        {
            var keyQuest = GameModel.Current.User.KeyQuest.KeyQuest;
            if (keyQuest != null)
            {
                header.Text = "[#24162A]" + keyQuest.QuestName;
                requirementLabel.Text = "[#24162A]" + TermDefinition.Instance.KeyQuestRequirements;
                requirement.Text = keyQuest.QuestConditions;

            }

            // Navigation is offered only for a non-empty scene name that has an entry in
            // SceneTitleTable and is not City. The table check also ensures the title lookup
            // further down finds its key.
            if ((string.IsNullOrEmpty(GameModel.Current.User.KeyQuest.NavigateSceneName)) ||
                (!ReadOnlyMemory.SceneTitleTable.ContainsKey(GameModel.Current.User.KeyQuest.NavigateSceneName)) ||
                (GameModel.Current.User.KeyQuest.NavigateSceneName == "City"))
            {
                // The two remaining buttons sit symmetrically at x = -46 and x = 46.
                closeButton.transform.localPosition = new Vector3(-46.0f, -59.0f, -0.01f);
                infoButton.transform.localPosition = new Vector3(46.0f, -59.0f, -0.01f);

                navigationButton.Hide(true);
            }
            else
            {
                navigationButton.Hide(false);
                // Three buttons are spaced 88 units apart, centred on the info button.
                closeButton.transform.localPosition = new Vector3(-88.0f, -59.0f, -0.01f);
                infoButton.transform.localPosition = new Vector3(0.0f, -59.0f, -0.01f);
                navigationButton.transform.localPosition = new Vector3(88.0f, -59.0f, -0.01f);

                var sceneTitle = ReadOnlyMemory.SceneTitleTable[GameModel.Current.User.KeyQuest.NavigateSceneName].Title;
                // The scene's title is inserted into the GoTo format string.
                navigationButton.Text = string.Format(TermDefinition.Instance.GoTo, sceneTitle);
            }
        }
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();
        }
    }

    private void OnInfoButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (GameModel.Current.User.KeyQuest != null)
            {
                Utility.SetActiveRecursively(gameObject, false);
                // The panel is deactivated and the quest id is stored on GameModel as a string
                // before the scene change.
                GameModel.Current.URLQuestID = GameModel.Current.User.KeyQuest.QuestId.ToString();
                GameModel.Current.SceneChanger.Change("Quest");
            }
        }

    }

    private void OnNavigateButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // An empty scene name does nothing; UpdateKeyQuestPanel already hides the button for
            // such quests.
            if (!string.IsNullOrEmpty(GameModel.Current.User.KeyQuest.NavigateSceneName))
            {
                GameModel.Current.SceneChanger.Change(GameModel.Current.User.KeyQuest.NavigateSceneName);
            }
        }
    }

}
