/*
 * Manages assist cards: it picks and caches the main card that assists attach to, sends set and
 * remove assist requests through the game API, and applies the server's returned cards to the
 * matching local card and unit models. The only shared state is the cached main card ID, which
 * GetMainCardId fills lazily and SetMainCardForAssistDeck can overwrite. Both request methods
 * invalidate cached cards whether or not the call succeeds, start their task themselves and return
 * it so callers can chain on completion. The remaining predicates read card, master and war or
 * strife data to report a card's status.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Master;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;

namespace Solleren.TSS.Models
{
    public class AssistModel : ModelBase
    {
        private CardModelBase cardModel;
        /// <summary>
        /// Holds -1 until a main card is resolved or set; -1 is the "not yet chosen" marker that
        /// GetMainCardId tests for.
        /// </summary>
        private int mainCardId = -1;

        public enum RemoveAssistErrorType
        {
            None,
            Dispatching,
            WaitReinforce,
            Returning
        }

        public AssistModel(GameModel game)
            : base(game)
        {
        }

        /// <summary>
        /// 補助付与可能カードは１體とする
        /// </summary>
        /// <param name="cardModel"></param>
        public int GetMainCardId(CardModelBase cardModel)
        {
            // The result is cached, so once a card is found, later calls return it even when a
            // different cardModel is passed.
            if (mainCardId == -1)
            {
                // Takes the first card in list order that is neither a material nor already an
                // assist; if none qualifies the field stays -1 and the next call scans again.
                foreach (var c in cardModel.Cards)
                {
                    if (!IsMaterialCard(cardModel, c.CardId) && !c.IsAssistCard)
                    {
                        mainCardId = c.CardId;
                        break;
                    }
                }
            }
            return mainCardId;
        }

        /// <summary>
        /// Overwrites the cached choice directly with no validation; passing -1 makes the next
        /// GetMainCardId call pick a card again.
        /// </summary>
        public void SetMainCardForAssistDeck(int cardId)
        {
            mainCardId = cardId;
        }

        /// <summary>
        /// 補助カードの設定
        /// </summary>
        /// <param name="mainCardId">メインカードID</param>
        /// <param name="assistCardId">補助カードID</param>
        public Task SetAssist(CardModelBase cardModel, int mainCardId, int assistCardId)
        {
            // Sends exactly one assist ID wrapped in an array; the mainCardId argument is used
            // only for the request and does not update the cached field.
            var t = Game.Api.SetAssistAsync(mainCardId, new[] { assistCardId })
                .OnComplete((t1) =>
                {
                    // Invalidation runs before the error check, so cached cards are marked stale
                    // even when the request fails.
                    GameModel.Current.InvalidateCards();
                    if (t1.Error != null)
                    {
                        // API通信失敗時(サーバー側）

                        return;
                    }
                    var changedCards = t1.Result.Cards;
                    if (changedCards == null)
                    {
                        return;
                    }

                    foreach (var card in changedCards)
                    {
                        // A returned card flagged as an assist may no longer sit in a unit, so it
                        // is removed from whichever unit still holds it.
                        if (!card.IsAssistCard)
                        {
                            continue;
                        }

                        var unit = cardModel.Units.GetByCardId(card.CardId);
                        if (unit == null)
                        {
                            continue;
                        }

                        unit.RemoveCard(card.CardId);
                        // The edited unit is written back with Replace so the unit collection
                        // keeps the change.
                        cardModel.Units.Replace(unit);
                    }

                    if (changedCards != null)
                    {
                        // The returned card data replaces the local entries after unit cleanup.
                        cardModel.Cards.Replace(changedCards);
                    }
                });
            GameModel.Current.StartTask(t);
            return t;
        }

        /// <summary>
        /// 補助カードの解外
        /// </summary>
        /// <param name="mainCardId">メインカードID</param>
        /// <param name="assistCardId">補助カードID</param>
        public Task RemoveAssist(CardModelBase cardModel, int mainCardId, int assistCardId)
        {
            var t = Game.Api.RemoveAssistAsync(mainCardId, assistCardId)
                .OnComplete((t1) =>
                {
                    GameModel.Current.InvalidateCards();
                    if (t1.Error != null)
                    {
                        // API通信失敗時(サーバー側）
                        return;
                    }

                    var modifiedCards = t1.Result.Cards;
                    var game = GameModel.Current;
                    var sceneName = GameModel.Current.GetCurrentSceneName();
                    // The strife test must come before the plain WarCardSelector branch, because
                    // both match that scene name.
                    if (sceneName.Equals("WarCardSelector") && GameModel.Current.War.IsStrife)
                    {
                        game.Strife.GetCardsToBuildDeck(cm =>
                        {
                            ReplaceCards(cm, modifiedCards);
                        });
                    }
                    else if (sceneName.Equals("WarCardSelector"))
                    {
                        game.War.GetCardsToBuildDeck(cm =>
                        {
                            ReplaceCards(cm, modifiedCards);
                        });
                    }
                    else if (sceneName.Equals("DuelDeck"))
                    {
                        // Duel cards may be stale, so they are reloaded first; the replacement
                        // runs only if that load completed without error.
                        game.StartTask(new Task(game.DuelCard.Cards.LoadIfInvalid())
                            .OnComplete(f =>
                            {
                                if (f.Error != null)
                                    return;
                                ReplaceCards(game.DuelCard, modifiedCards);
                            }));
                    }
                    else if (sceneName.Equals("ChainDuelDeck"))
                    {
                        game.StartTask(new Task(game.ChainDuelCard.Cards.LoadIfInvalid())
                            .OnComplete(f =>
                            {
                                if (f.Error != null)
                                    return;
                                ReplaceCards(game.ChainDuelCard, modifiedCards);
                            }));
                    }
                    else if (sceneName.Equals("Deck") || sceneName.Equals("AssistDeck"))
                    {
                        // The main card list is updated with the server's objects directly, unlike
                        // the other branches, which go through ReplaceCards.
                        if (modifiedCards != null)
                        {
                            game.Card.Cards.Replace(modifiedCards);
                        }
                    }
                    else
                    {
                        // Scenes not listed only get this log line; the card invalidation above
                        // has still happened.
                        CustomDebug.Log(string.Format("AssistModel.RemoveAssist doesn't support {0} scene", sceneName));
                    }
                });
            GameModel.Current.StartTask(t);
            return t;
        }

        /// <summary>
        /// Builds the list from the entries cardModel already holds for each returned ID, not from
        /// the returned objects, so Replace receives local instances looked up by ID.
        /// </summary>
        private void ReplaceCards(CardModelBase cardModel, List<CardCharacter> modifiedCards)
        {
            if (modifiedCards == null)
                return;
            var cards = new List<CardCharacter>();
            modifiedCards.ForEach(card =>
            {
                cards.Add(cardModel.Cards.GetById(card.CardId));
            });
            // This is true only when modifiedCards was empty, since one lookup result is added per
            // returned card.
            if (cards.Count == 0)
                return;
            cardModel.Cards.Replace(cards);
        }

        /// <summary>
        /// 素材か？
        /// </summary>
        public bool IsMaterialCard(CardModelBase cardModel, int cardId)
        {
            CardCharacterMaster cm = cardModel.Cards.GetCardAndMaster(cardId).Master;
            return cm.IsMaterial;
        }

        /// <summary>
        /// 戦士か？
        /// </summary>
        public bool IsVillageCard(CardModelBase cardModel, int cardId)
        {
            var card = cardModel.Cards.GetCardAndMaster(cardId);
            return card.Master.IsVillageCard;
        }

        /// <summary>
        /// 「戦士」の「吸収可能対象」か？
        /// </summary>
        public bool IsVillageCardSkillUnionMaterial(CardModelBase cardModel, int cardId)
        {
            var card = cardModel.Cards.GetCardAndMaster(cardId);
            return card.Master.IsVillageSkillUnionMaterial;
        }

        /// <summary>
        /// 設定可能なレアリティ以上か？
        /// </summary>
        public bool IsUnsettableRarity(CardModelBase cardModel, int cardId)
        {
            CardCharacterMaster cm = cardModel.Cards.GetCardAndMaster(cardId).Master;
            // MaxSettableRarity comes from the master data and may be absent.
            Rarity? max = GameModel.Current.Master.SmallMasters.Data.AssistSettingMaster.MaxSettableRarity;
            if (!max.HasValue)
            {
                // With no configured maximum every card counts as unsettable.
                return true;
            }
            // Enum values are compared by order: a card one step above the maximum returns true,
            // while a card at the maximum returns false.
            return max.HasValue && cm.Rarity > max.Value;
        }

        /// <summary>
        /// メインｶｰﾄﾞか？
        /// </summary>
        public bool IsMainCard(CardModelBase cardModel, int cardId)
        {
            return cardModel.IsMainCard(cardId);
        }

        /// <summary>
        /// 補助中ｶｰﾄﾞか？
        /// </summary>
        public bool IsAssistingOtherCard(CardModelBase cardModel, int cardId)
        {
            CardCharacter c = cardModel.Cards.GetById(cardId);
            // A card ID missing from the model gives false rather than an error.
            return c != null && c.IsAssistCard;
        }

        /// <summary>
        /// 決闘編成中か？
        /// </summary>
        public bool IsDuelEntryCard(CardModelBase cardModel, int cardId)
        {
            CardCharacter c = cardModel.Cards.GetCardAndMaster(cardId).Card;
            return c.DuelRegistered;
        }

        /// <summary>
        /// 連鎖闘決編成中か？
        /// </summary>
        public bool IsChainDuelEntryCard(CardModelBase cardModel, int cardId)
        {
            CardCharacter c = cardModel.Cards.GetCardAndMaster(cardId).Card;
            // An unset ChainDuelRegistered value is treated as not registered.
            return c.ChainDuelRegistered.HasValue && c.ChainDuelRegistered.Value;
        }

        /// <summary>
        /// ｶｰﾄﾞをﾕﾆｯﾄに編成登録しているか？
        /// </summary>
        public bool IsCardInUnit(CardModelBase cardModel, int cardId)
        {
            Unit u = cardModel.Units.GetByCardId(cardId);
            // True when any unit contains the card.
            return u != null;
        }

        /// <summary>
        /// 戦争編成登録I済みか？
        /// </summary>
        public bool IsWarEntryCard(int cardId)
        {
            // Reads the current game's war selection rather than a passed card model.
            return GameModel.Current.War.IsSelectedWarCard(cardId);
        }

        /// <summary>
        /// 激戦編成登録I済みか？
        /// </summary>
        public bool IsStrifeEntryCard(int cardId)
        {
            // Reads the current game's strife selection, like IsWarEntryCard does for war.
            return GameModel.Current.Strife.IsSelectedStrifeCard(cardId);
        }
    }
}
