/*
 * Fills the chain duel entry panel: one row per deck in the chain duel order, each showing the
 * order name, a deck number, the total combat power, card portraits and formation position labels.
 * ChainDuelEntryUnitView.Initialize must run before SetParams, because it gives every row the card
 * model that the row later uses to resolve card ids into portraits. SetParams hides all rows, then
 * refills and shows one row per order name. Each row loads its images in a coroutine over several
 * frames. If the row is inactive, the load waits until OnEnable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.Extensions;
using Solleren.SocialLib.Services;

/// <summary>
/// One deck row. A load started while the row is inactive is remembered in waitImageLoad and run on
/// the next OnEnable.
/// </summary>
public class ChainDuelEntryUnitItem : MonoBehaviour
{
    [SerializeField]
    List<CardImageIconView> cardImageList;

    [SerializeField]
    SpriteText entryText;

    [SerializeField]
    SpriteText orderText;

    [SerializeField]
    SpriteText combatPowerText;

    [SerializeField]
    SpriteText combatPowerLabelText;

    [SerializeField]
    List<FormationLabelView> formationLabelViews;

    CardModelBase cardModel;
    DuelDeck deck;
    /// <summary>
    /// True when SetParams ran while the object was inactive in the hierarchy, so the image
    /// coroutine could not start yet.
    /// </summary>
    bool waitImageLoad = false;

    void OnEnable()
    {
        // Unity cannot run a coroutine on an inactive object, so the load deferred by SetParams
        // starts here, once, and the flag is cleared.
        if(waitImageLoad)
        {
            StartCoroutine(LoadImage());
            waitImageLoad = false;
        }
    }

    public void Initialize(CardModelBase cardModel)
    {
        this.cardModel = cardModel;
        combatPowerLabelText.Text = TermDefinition.Instance.TotalCombatPower;
    }

    public void SetParams(DuelDeck deck, string orderName, int deckIndex)
    {
        // Stops an image load still running for the previous deck, so it cannot overwrite the
        // portraits with the old deck's cards.
        StopAllCoroutines();
        this.deck = deck;
        this.orderText.Text = orderName;
        // The deck number shown counts from 1, so deckIndex 0 is shown as 1.
        this.entryText.Text = string.Format(TermDefinition.Instance.ChainDuelDeckLabel, deckIndex + 1);
        combatPowerText.Text = deck.GetTotalCombatPower(GameModel.Current.ChainDuelCard.Cards).ToString();
        waitImageLoad = !Utility.IsActiveInHierarchy(gameObject);
        if(!waitImageLoad)
        {
            StartCoroutine(LoadImage());
        }
    }

    /// <summary>
    /// Waits a frame, then fills each portrait slot. A slot beyond the deck's card count, or with a
    /// null card id, is cleared. It waits another frame after each real image, spreading the loads
    /// over frames, and finally sets up the formation labels.
    /// </summary>
    IEnumerator LoadImage()
    {
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < cardImageList.Count; i++)
        {
            if (i < deck.CardId.Count && deck.CardId[i] != null)
            {
                CardMasterPair pair = cardModel.Cards.GetCardAndMaster(deck.CardId[i].Value);
                cardImageList[i].SetImage(pair.Master.CharacterId);
                yield return new WaitForEndOfFrame();
            }
            else
            {
                cardImageList[i].SetImage(null);
            }
        }

        var formation = GameModel.Current.Master.GetFormationMasterFindOrFirst(deck.FormationId);
        // Position index i drives formationLabelViews[i], so the formation must not have more
        // positions than there are label views.
        formation.FormationPositions.ForEach((position, index) =>
        {
            Utility.SetActiveRecursively(formationLabelViews[index].gameObject, true);
            formationLabelViews[index].SetParams((DuelModel.FormationPositionType)(position.PositionId));
        });
    }
}

/// <summary>
/// The panel that holds the entry rows. It also switches between the entered and not-entered
/// states, and wires the deck button and the order-change button.
/// </summary>
public class ChainDuelEntryUnitView : MonoBehaviour
{
    [SerializeField]
    List<ChainDuelEntryUnitItem> entryUnitList;

    [SerializeField]
    SpriteText entryStateLabel;

    [SerializeField]
    SpriteText noEntryMessage;
    
    [SerializeField]
    CommonUIButton deckButton;

    [SerializeField]
    CommonUIButton orderButton;

    [SerializeField]
    GameObject unitContainer;

    [SerializeField]
    List<FormationLabelView> formationLabelViews = new List<FormationLabelView>();
    
    ChainDuelController controller;

    public void Initialize(ChainDuelController controller, CardModelBase cardModel)
    {
        this.controller = controller;
        entryUnitList.ForEach(item => item.Initialize(cardModel));
        Utility.SetActive(noEntryMessage.gameObject, false);
        noEntryMessage.Text = TermDefinition.Instance.ChainDuelNoEntryMessage;
        deckButton.Text = string.Empty;
        deckButton.SetInputDelegate(OnDeckButton);

        orderButton.Text = TermDefinition.Instance.ChainDuelOrderChange;
        orderButton.SetInputDelegate(OnOrderChangeButton);

        // All rows and the unit container start hidden until SetParams supplies chain duel data.
        entryUnitList.ForEach(item => Utility.SetActiveRecursively(item.gameObject, false));
        Utility.SetActive(unitContainer, false);
    }

    public void SetParams(ChainDuel chainDuel)
    {
        entryUnitList.ForEach(item => Utility.SetActiveRecursively(item.gameObject, false));

        // Order name i fills row i with deck i, so there must be at least as many rows as order
        // names. Rows past the last order name stay hidden from the line above.
        chainDuel.OrderNames.ForEach((orderName, i) =>
        {
            entryUnitList[i].SetParams(chainDuel.GetDeck(i), orderName, i);
            Utility.SetActiveRecursively(entryUnitList[i].gameObject, true);
        });

        entryStateLabel.Text = chainDuel.IsEntry() ? TermDefinition.Instance.InDuelEntry : TermDefinition.Instance.NonDuelEntry;
        deckButton.Text = chainDuel.IsEntry() ? TermDefinition.Instance.ChainDuelDeckButtonLabel : TermDefinition.Instance.DuelEntryButton;

        // With an entry, the unit container is shown and order change is enabled. Without one,
        // only the no-entry message is shown, and the deck button switches to the entry label.
        Utility.SetActive(unitContainer, chainDuel.IsEntry());
        Utility.SetActive(noEntryMessage.gameObject, !chainDuel.IsEntry());
        orderButton.controlIsEnabled = chainDuel.IsEntry();
    }

    /// <summary>
    /// Only a tap changes scene. Other pointer events are ignored.
    /// </summary>
    void OnDeckButton(ref POINTER_INFO ptr)
    {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("ChainDuelDeck");
        }
    }
 
    void OnOrderChangeButton(ref POINTER_INFO ptr)
    {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Once the chain duel is finished, a tap shows a message dialog instead of opening the
            // order change panel.
            if(Solleren.TSS.Models.GameModel.Current.Duel.ChainDuel.IsChainDuelFinished())
            {
                GameModel.Current.ShowOkDialog(TermDefinition.Instance.ChainDuelChangeOrderAfterPeriodMessage);
            }
            else
            {
                controller.OpenOrderChangePanel();
            }
        }
    }
}
