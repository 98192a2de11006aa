/*
 * Builds the summary list of every card chosen for take-over, grouped by sub-world, and handles
 * the confirm and back buttons. For each saved sub-world selection, Start first fills the shared
 * card collection from the cached characters of that world. This is needed because
 * GetCardAndMaster and each row's later detail tap look cards up there. It then adds one tag row
 * followed by one row per chosen card.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;
using EZGUI;

public class TakeOverConfirmationController : MonoBehaviour
{
    [SerializeField]
    TakeOverConfirmationView view;

    [SerializeField]
    GameObject takeOverCardListItemPrefab;

    [SerializeField]
    GameObject takeOverTagItemPrefab;

    [SerializeField]
    UIScrollList takeOverCardsScrollList;

    void Start()
    {
        GameModel.Current.Fader.AdjustScreen();
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
        view.DecisionButton.SetInputDelegate(OnDecisionButton);
        view.BackButton.SetInputDelegate(OnBackButton);

        var model = GameModel.Current;
        foreach (var cards in model.TakeOver.SubWorldCards)
        {
            // The shared collection is re-initialized for each world so that GetCardAndMaster
            // resolves ids against that world's cards.
            var cardCharacters = model.TakeOver.SubWorldCardCharacterCache[cards.WorldId];

            model.Card.Cards.Init(cardCharacters);

            var takeOverTagItemObj = Instantiate(takeOverTagItemPrefab);
            var tagItem = takeOverTagItemObj.GetComponent<TakeOverCardTagItem>();

            var takeOverCardsTagItemObj = takeOverTagItemObj.GetComponent<UIListItemContainer>();
            // The tag row is added before its cards so that it heads the group; its text is filled
            // in after the loop, once the card count is known.
            takeOverCardsScrollList.AddItem(takeOverCardsTagItemObj);

            int i = 0;
            foreach (var cardId in cards.CardId)
            {
                var pair = model.Card.Cards.GetCardAndMaster(cardId);
                var takeOverCardListItemObj = Instantiate(takeOverCardListItemPrefab);
                var takeOverCardListItem = takeOverCardListItemObj.GetComponent<TakeOverCardListItem>();
                takeOverCardListItem.SetData(cardCharacters, pair);

                foreach (var backGround in takeOverCardListItem.BackGrounds)
                {
                    // Alternate rows are shaded: even i (0, 2, …) stays white and odd i is light
                    // grey.
                    var color = i%2 != 0
                        ? new Color(0.85f, 0.85f, 0.85f)
                        : new Color(1f, 1f, 1f);
                    backGround.SetColor(color);
                }

                var takeOverCardListObj = takeOverCardListItemObj.GetComponent<UIListItemContainer>();
                takeOverCardsScrollList.AddItem(takeOverCardListObj);
                i++;
            }

            var worldInfo = model.TakeOver.GetTakingOverWorldInfo(cards.WorldId);
            if (worldInfo != null)
            {
                // After the loop, i equals the number of cards listed for this world, so the
                // heading shows the world name and that count.
                tagItem.TakeOverCardsOfWorld.Text = string.Format(TermDefinition.Instance.TakeOverCardsOfSubWorldInfo, worldInfo.WorldName, i);
            }
            else
            {
                tagItem.TakeOverCardsOfWorld.Text = string.Empty;
            }
        }
    }

    private void OnBackButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Back();
        }
    }

    /// <summary>
    /// Only a tap event advances to user registration; other pointer events on the button are
    /// ignored.
    /// </summary>
    private void OnDecisionButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("TakeOverUserRegistration");
        }
    }
}
