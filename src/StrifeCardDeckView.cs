/*
 * Shows the strife war deck as thumbnails in a scroll list and opens a card detail popup when a
 * thumbnail is touched. GenerateCardThumbnail stores the card model, creates the row items, asks
 * the strife model for the war deck's card ids, fills thumbnails from those ids, then adds the
 * rows to the scroll list. Thumbnails sit in the shared cardThumbnails list, which is handed to
 * each row item when it is created and later read by index.
 */
using UnityEngine;
using System.Collections.Generic;

using Solleren.TSS.Models.Card;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;

public class StrifeCardDeckView : MonoBehaviour
{
    [SerializeField]
    private EZGUI.SpriteText label;
    [SerializeField]
    private EZGUI.UIScrollList scrollList;
    [SerializeField]
    private Prefab cardMultiThumbnailViewPrefab;

    private List<CardThumbnailView> cardThumbnails = new List<CardThumbnailView>();
    private List<StrifeMultiCardListItem> multiCardListItems = new List<StrifeMultiCardListItem>();

    private const int cardColumnCount = 5;
    private static readonly Vector3 cardStartPosition = new Vector3(-133f, 39.0f, -0.1f);
    private static readonly Vector2 cardPositionOffset = new Vector2(66.5f, -78.0f);
        
    private static readonly Vector3 cardDetailPosition = new Vector3(0f, 0f, -400);

    private CardModelBase cardModel;
    private CardDetailPopupView cardDetailPanel;

    public void Initialize()
    {
		label.Text = TermDefinition.Instance.StrifeInformationDeckLabel;
    }
    public void GenerateCardThumbnail(CardModelBase cardModel)
    {
        // Kept because touches later look up the touched card in this same model.
        this.cardModel = cardModel;
        SetUpCardThumbnails();
        UpdateView(GameModel.Current.Strife);

        foreach (var item in multiCardListItems)
        {
            scrollList.AddItem(item.gameObject);
        }
    }

    private void UpdateView(Solleren.TSS.Models.StrifeModel strifeModel)
    {
        // On a null result the deck is left unfilled, an exception flagged RESTART goes to the
        // game model, and the scene is not marked ready.
        strifeModel.GetWarCardIds(cardIds => 
        {
            if(cardIds != null)
            {
                // Ids with no matching card are dropped first, so the remaining ids fill thumbnail
                // slots without gaps from index 0.
                RemoveLostCards(cardIds);
                SetCardThumbnails(cardIds);

                GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
            }
            else
            {
                Debug.Log("ERROR: Invalid API Responce - GetWarCardIds");
                var exception = new Solleren.TSS.Models.Tasks.RpcoderException("RESTART" ,TermDefinition.Instance.InvalidServerResponseMessage + "\n[GetWarCardIds]");
                GameModel.Current.HandleRpcoderException(new Solleren.TSS.Models.Tasks.RpcoderException[] { exception });
            }
        });
    }

    private void RemoveLostCards(List<int> cardIDs)
    {
        // Checked against the game-wide card model rather than the stored cardModel; this changes
        // the list that was passed in.
        cardIDs.RemoveAll(cardID => GameModel.Current.Card.Cards.GetById(cardID) == null);
    }

    private void SetCardThumbnails(List<int> cardIds)
    {
        // Everything is hidden first so slots past the new id count stay hidden; for example, 12
        // thumbnails and 9 ids leave the last 3 hidden.
        HideAllCardThumbnails();

        for (int i = 0; i < cardIds.Count; i++)
        {
            SetCardThumbnail(cardModel, cardIds[i], i);
        }
    }

    private void SetCardThumbnail(CardModelBase cardModel, int cardId, int index)
    {
        CardMasterPair cardAndMaster = cardModel.Cards.GetCardAndMaster(cardId);
        CardViewModel cardViewModel = new CardViewModel(cardModel, DeckView.DeckType.WARDECK)
        {
            Card = cardAndMaster.Card,
            IsIncludeBonusStatus = true,
            IsShowTroopCount = true
        };

        // The i-th id goes to the i-th thumbnail, so cardThumbnails must hold at least as many
        // entries as there are ids.
        CardThumbnailView thumbnail = cardThumbnails[index];
        Utility.SetActive(thumbnail.gameObject, true);
        thumbnail.SetData(cardViewModel);
        thumbnail.SetInputDelegate((id) => OnTouchStrifeDeckCard(id));
    }

    private void HideAllCardThumbnails()
    {
        foreach (var thumbnail in cardThumbnails)
        {
            Utility.SetActive(thumbnail.gameObject, false);
        }
    }

    private void SetUpCardThumbnails()
    {
        // Half the deck's maximum card count, rounded up by the float comparison in the loop; a
        // maximum of 9 gives 4.5, so n runs from 0 to 4 and 5 row items are made.
        float amountGenerateThumbnail = GameModel.Current.Strife.Card.MaxCardNum / 2f; // 行数分のスクロールアイテム生成
        for (int n = 0; n < amountGenerateThumbnail; n++)
        {
            StrifeMultiCardListItem cardItem = Utility.InstantiateGetComponent<StrifeMultiCardListItem>(gameObject, cardMultiThumbnailViewPrefab.gameObject);
            cardItem.Initialize(cardThumbnails);
            multiCardListItems.Add(cardItem);
        }
    }

    private void OnTouchStrifeDeckCard(int cardId)
    {
        CardMasterPair cardAndMaster = cardModel.Cards.GetCardAndMaster(cardId);

        // The popup is created once and reused for later touches.
        if (cardDetailPanel == null)
        {
            cardDetailPanel = Utility.InstantiateGetComponent<CardDetailPopupView>(this.gameObject, "Card/Prefabs/CardDetailPanel");
            cardDetailPanel.transform.position = cardDetailPosition;
            cardDetailPanel.name = "CardDetailPanel";
        }

        CardDetailViewStatus viewStatus = new CardDetailViewStatus(CardDetailType.Strife);
        cardDetailPanel.PopupFromCardList(cardAndMaster, cardModel, GameModel.Current.WorldMap, null, OnTouchDetailClose, viewStatus: viewStatus);
    }

    private void OnTouchDetailClose()
    {
        if (cardDetailPanel != null)
        {
            cardDetailPanel.ClosePopup();
        }
    }

    public void Open()
    {
        Utility.SetActiveSelf(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveSelf(gameObject, false);
    }
}
