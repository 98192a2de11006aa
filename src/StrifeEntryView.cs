/*
 * Shows the strife entry panel: an information text, and an entry button that is shown only before
 * entry opens. A tap on the button asks the event interface to open the entry method selection.
 */
using UnityEngine;
using UnityEngine.UI;
using EZGUI;

using Solleren.TSS.Models;

public class StrifeEntryView : MonoBehaviour
{
    [SerializeField]
    private EZGUI.SpriteText informationText;
    [SerializeField]
    private GameObject entryButtonPrefab;

    private IStrifeViewEvent eventInterface;
    private CommonUIButton entryButton;

    private readonly Vector3 entryButtonPos = new Vector3(0, -46, -0.2f);
    private readonly float entryButtonWidth = 120;
    private readonly float entryButtonHeight = 60;

    /// <summary>
    /// Initialize must run before RefreshView, because RefreshView uses the button created here.
    /// </summary>
    public void Initialize(IStrifeViewEvent eventInterface)
    {
        this.eventInterface = eventInterface;
		// The comment appears only in the BeforeEntry state; every other state clears the text.
		informationText.Text = (GameModel.Current.Strife.StrifeState == StrifeModel.StrifeStates.BeforeEntry) ? TermDefinition.Instance.StrifeBeforeEntryComment : string.Empty;

        // The button is created and sized once; later Initialize calls only reset its label and
        // tap handler.
        if (entryButton == null)
        {
            entryButton = Utility.InstantiateGetComponent<CommonUIButton>(this.gameObject, entryButtonPrefab);
            entryButton.transform.localPosition = entryButtonPos;
            entryButton.SetSize(entryButtonWidth, entryButtonHeight);
        }
        entryButton.Text = TermDefinition.Instance.DuelEntryButton;
        entryButton.SetInputDelegate(OnEntryButton);
    }

    public void RefreshView(StrifeModel.StrifeStates stirfeState)
    {
        SetEntryButtonActive(stirfeState);
    }

    private void SetEntryButtonActive(StrifeModel.StrifeStates stirfeState)
    {
        // Any state other than BeforeEntry hides the button together with its children.
        switch (stirfeState)
        {
            case StrifeModel.StrifeStates.BeforeEntry:
                Utility.SetActiveRecursively(entryButton.gameObject, true);
                break;

            default:
                Utility.SetActiveRecursively(entryButton.gameObject, false);
                break;
        }
    }

    public void Open()
    {
        Utility.SetActiveSelf(this.gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveSelf(this.gameObject, false);
    }

    private void OnEntryButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            eventInterface.OnOpenStrifeEntryMethodSelectionView();
        }
    }
}
