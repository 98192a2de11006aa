/*
 * Runs the dungeon deck-editing screen: Initialize sets the labels and hooks three EZGUI buttons,
 * each of which acts only on pointer release. Done asks the deck unit view to check and save, then
 * goes back a scene only if that succeeds. Sort and filter open dialogs on the DeckView found on
 * the assigned object. OnDestroy drops references, destroys any cost-up dialog and clears the
 * ComesFromSortiePanel flag.
 */
#pragma warning disable 0168
#pragma warning disable 0219
using Solleren.TSS.Models;
using UnityEngine;
using UniRx;
using TSSAdvancedUI.InformationDialog;


public class DungeonCardDeckView : MonoBehaviour
{
    [SerializeField]
    private EZGUI.UIButton exitButton;
    [SerializeField]
    private EZGUI.UIButton sortButton;
    [SerializeField]
    private EZGUI.UIButton filterButton;
    [SerializeField]
    private GameObject deckViewGameObject;
    [SerializeField]
    private EZGUI.UIPanelManager panelManager;
    [SerializeField]
    private EZGUI.SpriteText titleDeck;

    private DeckUnitView deckUnitView;

    private DeckView deckView;
    
    private CostUpDialogWindow costUpDialogWindow;

    void OnDestroy()
    {
        exitButton = null;
        sortButton = null;
        deckViewGameObject = null;
        panelManager = null;
        titleDeck = null;
        deckView = null;

        if (costUpDialogWindow != null)
        {
            Destroy(costUpDialogWindow.gameObject);
            costUpDialogWindow = null;
        }

        // Reset whenever this view is destroyed, so the flag does not outlive this screen.
        GameModel.Current.Card.ComesFromSortiePanel = false;
    }

    /// <summary>
    /// Must run before any button press, because the handlers use the deckUnitView and deckView set
    /// here.
    /// </summary>
    public void Initialize(DeckUnitView deckUnitView)
    {
        this.deckUnitView = deckUnitView;
        this.deckView = deckViewGameObject.GetComponent<DeckView>();

        titleDeck.Text = TermDefinition.Instance.Title_DungeonDeck;
        sortButton.Text = TermDefinition.Instance.Sort;
        exitButton.Text = TermDefinition.Instance.Done;
        filterButton.Text = TermDefinition.Instance.Filter;
        sortButton.SetInputDelegate(OnPressSortButton);
        exitButton.SetInputDelegate(OnPressReturn);
        filterButton.SetInputDelegate(OnPressFilterButton);
    }

    void OnPressReturn(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.RELEASE)
        {
			// On a false result, the screen stays open.
			if(deckUnitView.CheckAndSave(null, false))
            {
                GameModel.Current.SceneChanger.Back();
            }
        }
    }

    void OnPressSortButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            deckView.CreateSortDialog(null);
        }
    }

    private void OnPressFilterButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            deckView.CreateFilterDialog(null);
        }
    }
}
