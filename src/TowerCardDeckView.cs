/*
 * Handles the header of the tower deck screen: done, sort and filter buttons and the title text.
 * Initialize stores the controller and unit view, then sets the labels and wires the button
 * handlers, so the buttons do nothing before it is called. Each handler acts only on a tap event;
 * the done button leaves for the "Tower" scene only when the unit view's CheckAndSave returns
 * true.
 */
using UnityEngine;
using Solleren.TSS.Models;

public class TowerCardDeckView : MonoBehaviour
{
    #region serialize
    [SerializeField] private EZGUI.UIButton exitButton;
    [SerializeField] private EZGUI.UIButton sortButton;
    [SerializeField] private EZGUI.UIButton filterButton;
    [SerializeField] private GameObject deckViewGameObject;
    [SerializeField] private EZGUI.UIPanelManager panelManager;
    [SerializeField] private EZGUI.SpriteText titleDeck;
    #endregion

    #region Fields
    private DeckControllerBase controller;
    private DeckUnitView deckUnitView;
    private DeckView deckView;
    #endregion

    #region MonoBehaviour Methods

    private void OnDestroy()
    {
        this.exitButton = null;
        this.sortButton = null;
        this.deckViewGameObject = null;
        this.panelManager = null;
        this.titleDeck = null;
        this.deckView = null;
    }
    #endregion

    #region Private Methods

    private void InitializeUI()
    {
        this.exitButton.Text = TermDefinition.Instance.Done;
        this.sortButton.Text = TermDefinition.Instance.Sort;
        this.filterButton.Text = TermDefinition.Instance.Filter;
        this.titleDeck.Text = TermDefinition.Instance.Title_TowerDeck;
        // The DeckView component on the serialized object receives the sort and filter dialog
        // requests.
        this.deckView = deckViewGameObject.GetComponent<DeckView>();

        this.sortButton.SetInputDelegate(this.OnPressSortButton);
        this.filterButton.SetInputDelegate(this.OnPressFilterButton);
        this.exitButton.SetInputDelegate(this.OnPressReturn);
    }
    #endregion

    #region PublicMethod

    /// <summary>
    /// Must be called after the serialized fields are set, because InitializeUI reads them at once.
    /// </summary>
    public void Initialize(
    DeckControllerBase controller,
    DeckUnitView deckUnitView)
    {
        this.controller = controller;
        this.deckUnitView = deckUnitView;
        InitializeUI();
    }
    #endregion

    #region Callback
    /// <summary>
    /// Press and release events are ignored; only a tap counts.
    /// </summary>
    private void OnPressReturn(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // When CheckAndSave returns false the player stays on this screen.
            if (this.deckUnitView.CheckAndSave(null))
            {
                GameModel.Current.SceneChanger.Change("Tower");
            }
        }
    }

    private void OnPressSortButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.deckView.CreateSortDialog();
        }
    }

    private void OnPressFilterButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.deckView.CreateFilterDialog();
        }
    }
    #endregion
}
