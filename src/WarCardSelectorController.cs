/*
 * Builds the war deck-editing scene, or the strife one when the war model reports a strife. Start
 * picks the model and sets the deck view's texts and the union-material card types it rejects. It
 * then runs two nested callbacks: the first gets the cards for deck building and clears the saved
 * deck if any saved card is no longer owned, and the second gets the saved ids and starts the
 * view. Back, finish and save all compare or write the ids currently set in the view against the
 * chosen model.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.Extensions;
using UnityEngine;
using CardC = Solleren.TSS.RPC.CardCharacterMaster.CardTypeEnum;

public class WarCardSelectorController : MonoBehaviour
{
    [SerializeField]
    private CardSelectorDeckView deckView;
    /// <summary>
    /// Slot count comes from the model's MaxCardNum and is also shown in the balloon text; a value
    /// of zero or less makes Start treat the server response as invalid.
    /// </summary>
    private int slotCount;
    /// <summary>
    /// Chosen once in Start, so every later save, clear and id comparison goes to the war model or
    /// the strife model, never both.
    /// </summary>
    private IWarModel model;

    private void Start()
    {
        GameModel.Current.SceneChanger.AdjustScreen();

        // IsStrife is always read from the war model, even when the strife model ends up chosen.
        this.model = GameModel.Current.War.IsStrife ? GameModel.Current.Strife : GameModel.Current.War;
        this.slotCount = this.model.Card.MaxCardNum;
        this.deckView.TitleText = this.GetSceneTitleText();
        this.deckView.CardCountText = TermDefinition.Instance.WarDeckSettingsCardCount;
        this.deckView.BalloonText = "[#24162A]" + string.Format(TermDefinition.Instance.WarDeckSettingsBalloon, this.slotCount);
        this.deckView.UnSettableCardMessage = TermDefinition.Instance.NotDeckSetMessage;
        this.deckView.UnSettableCardTypesInDeck.Add(CardC.UnionMaterial);
        this.deckView.UnSettableCardTypesInDeck.Add(CardC.SkillUnionMaterial);
        this.deckView.UnSettableCardTypesInDeck.Add(CardC.LimitBreakUnionMaterial);
        this.deckView.UnSettableCardTypesInDeck.Add(CardC.ArousalUnionMaterial);
        this.deckView.UnSettableCardTypesInDeck.Add(CardC.ArousalUnionMaterialLegendOnly);
        // Saved ids are fetched only after the deck-building cards arrive, so the lost-card check
        // and the clearing step finish before the ids are read.
        this.model.GetCardsToBuildDeck(cardModel =>
        {
            if (this.IsAnyLostWarCard())
            {
                // デッキが登録されているカードがロストしていたら、
                // 全て空スロットにしてしまう。
                this.model.ClearWarCardIdList();
            }

            this.model.GetWarCardIds(cardIds =>
            {
                // A null id list or a slot count of zero ends in a RESTART exception instead of
                // opening the view, and the scene is not reported ready in that branch.
                if (cardIds != null && this.slotCount > 0)
                {
                    this.deckView.Begin(
                        DeckView.DeckType.WAR_CARD_SELECTOR, cardModel, this.CreateSortConfig(), this.slotCount, cardIds, new CardDetailViewStatus(Solleren.TSS.Models.Card.CardDetailType.WarCardSelector),
                        this.OnBack, this.OnFinish);
                    // Lets the view save the current deck without leaving the scene.
                    this.deckView.SetSaveDelegate(delegate { this.OnSave(); });

                    // Reported only after Begin, so the scene change finishes with a populated
                    // deck view.
                    GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
                }
                else
                {
                    Debug.Log("ERROR: Invalid API Responce - GetWarCardIds");
                    var exception = new Solleren.TSS.Models.Tasks.RpcoderException("RESTART", TermDefinition.Instance.InvalidServerResponseMessage + "\n[GetWarCardIds]");
                    GameModel.Current.HandleRpcoderException(exception);
                }
            });
        });
    }

    private string GetSceneTitleText()
    {
        var terms = TermDefinition.Instance;
        return GameModel.Current.War.IsStrife ? terms.StrifeDeckSettingsTitle : terms.WarDeckSettingsTitle;
    }

    /// <summary>
    /// Returns true at the first selected id that no owned card matches; an empty selection gives
    /// false.
    /// </summary>
    private bool IsAnyLostWarCard()
    {
        foreach (var cardId in this.model.Card.SelectedCardIds)
        {
            if (GameModel.Current.Card.Cards.GetById(cardId) == null)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Backの場合、暫定保存された戦争カードを使用する
    /// </summary>
    private void OnBack()
    {
        // Equal lists leave at once; any difference asks first, and a confirmed exit leaves
        // without calling OnSave, so the edits are dropped.
        List<int> currentIds = model.Card.SelectedCardIds;
        if (currentIds.ObjectEquals(deckView.GetDeckSetCardIds()))
        {
            GameModel.Current.SceneChanger.Back();
        }
        else
        {
            GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.WarDeckSettingsExitWarning,
                () => GameModel.Current.SceneChanger.Back());
        }
    }

    private void OnSave()
    {
        var cardIds = this.deckView.GetDeckSetCardIds();
        this.model.EntryWarCards(cardIds);
    }

    /// <summary>
    /// Saves before going back so the model holds the view's ids when the previous scene resumes.
    /// </summary>
    private void OnFinish()
    {
        this.OnSave();
        GameModel.Current.SceneChanger.Back();
    }

    /// <summary>
    /// ProfKey names where this sort setting is stored. Orders apply in list order, and only the id
    /// order is marked descending.
    /// </summary>
    private SortConfig CreateSortConfig()
    {
        return new SortConfig()
        {
            ProfKey = "SortWarSelector",
            OrderList = new[]
                {
                    new OrderSetting() { Type = OrderType.Category },
                    new OrderSetting() { Type = OrderType.SkillCategory},
                    new OrderSetting() { Type = OrderType.Level },
                    new OrderSetting() { Type = OrderType.Rarity },
                    new OrderSetting() { Type = OrderType.Id, Descending = true },
                    new OrderSetting() { Type = OrderType.CreatedAt },
                    new OrderSetting() { Type = OrderType.Defained },
                },
        };
    }
}
