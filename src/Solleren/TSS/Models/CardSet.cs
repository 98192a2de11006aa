/*
 * Holds the player's card characters and answers questions about them by pairing each card with
 * its master data. Loading is handed to the externally assigned LoadAction, so that delegate must
 * be set before the base set loads. Lookups go through GetById, union costs come from the game
 * master's ordered cost table, and the register methods set per-card duel flags in place.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using SollerenFramework;

namespace Solleren.TSS.Models
{
    public class CardSet : EntitySet<CardCharacter>
    {
        public enum UnionResultType
        {
            Failure = 0,
            Success = 1,
            GreatSuccess = 2,
        }

        /// <summary>
        /// Receives the base class's success and error callbacks and returns the coroutine that
        /// does the load.
        /// </summary>
        public System.Func<System.Action<IList<CardCharacter>>, System.Action, IEnumerator> LoadAction;
        GameModel _game;

        public CardSet(GameModel game)
        {
            _game = game;
        }

        protected override IEnumerator Load(System.Action<IList<CardCharacter>> Loaded, System.Action OnError)
        {
            return LoadAction(Loaded, OnError);
        }

        public CardMasterPair GetCardAndMaster(int cardId)
        {
            var card = GetById(cardId);
            if (card == null)
            {
                return null;
            }

            // The master comes from GameModel.Current, not from the game passed to the
            // constructor.
            var master = GameModel.Current.Master.GetCardMaster(card);
            return new CardMasterPair(card, master);
        }

        public double GetTroopProductCost(int cardId)
        {
            var cardAndMaster = GetCardAndMaster(cardId);
            // cardId must exist in the set; the master cost is doubled, so a cost of 5 gives 10.
            return cardAndMaster.Master.Cost * 2;
        }

        public int GetUnionLevelUpCost(int cardId)
        {
            int cost = 0;
            var card = GetById(cardId);
            // Keeps each entry's cost and stops at the first entry whose Count exceeds the card's
            // UnionCount. With counts 1, 3, 5 and costs 100, 200, 400, a UnionCount of 2 gives
            // 200. If no entry exceeds it, the last cost holds, and an empty table gives 0.
            foreach (var unionCost in _game.Master.UnionCosts)
            {
                cost = unionCost.Cost;
                if (unionCost.Count > card.UnionCount)
                {
                    break;
                }
            }
            return cost;
        }

        public bool IsMaterialExclusiveCard(int cardId)
        {
            var cardAndMaster = GetCardAndMaster(cardId);
            // Returns false for an unknown id or a card without master data, rather than throwing.
            return cardAndMaster != null && cardAndMaster.Master != null && cardAndMaster.Master.IsMaterial;
        }

        public bool IsVillageExclusiveCard(int cardId)
        {
            var cardAndMaster = GetCardAndMaster(cardId);
            return cardAndMaster != null && cardAndMaster.Master != null && cardAndMaster.Master.IsVillageCard;
        }

        public int GetUnionCost(int cardId)
        {
            int cost = 0;
            var card = GetById(cardId);
            // Same table walk as GetUnionLevelUpCost, so it gives the same result for the same
            // card.
            foreach (var unionCost in _game.Master.UnionCosts)
            {
                cost = unionCost.Cost;
                if (unionCost.Count > card.UnionCount)
                {
                    break;
                }
            }
            return cost;
        }

        public void SetDuelRegister(IEnumerable<int?> duelCards, bool isRegister)
        {
            foreach (var duelCard in duelCards)
            {
                // Null entries and ids not in the set are skipped.
                if (!duelCard.HasValue)
                {
                    continue;
                }
                var card = GetById(duelCard.Value);
                if (card != null)
                {
                    card.DuelRegistered = isRegister;
                }
            }
        }

        public void SetChainDuelRegister(IEnumerable<int?> duelCards, bool isRegister)
        {
            foreach (var duelCard in duelCards)
            {
                if (!duelCard.HasValue)
                {
                    continue;
                }
                var card = GetById(duelCard.Value);
                if (card != null)
                {
                    card.ChainDuelRegistered = isRegister;
                }
            }
        }

    }
}
