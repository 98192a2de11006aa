/*
 * Represents one duel deck as a list of nullable card ids, where null marks an empty slot, plus a
 * formation id. Equality compares the slots in order and the formation, which is how ChainDuel
 * detects edits. Clone, IsEmpty and the card lookups give the deck's copy, its validity and its
 * combat power through a CardSet the caller passes in. PrevFormationID is a snapshot taken by
 * SetPrevFormation, so IsChangeFormation can report a later formation change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Solleren.Extensions;
using Solleren.TSS.Models;

namespace Solleren.TSS.RPC
{
        public class DuelDeck : IJsonLoadable<DuelDeck>
        {
                public DuelDeck() {
                }

                public DuelDeck(List<int?> cardId, int formationId) {
                        CardId = cardId;
                        FormationId = formationId;
                }

                /// <summary>
                /// Starts at 0 and is set only by SetPrevFormation; it is not part of the JSON
                /// output or of equality.
                /// </summary>
                public int PrevFormationID { get; private set; }

                public override int GetHashCode()
                {
                        return (CardId != null ? CardId.GetHashCode() : 0) ^ FormationId;
                }

                public override bool Equals(object obj)
                {
                        // Anything that is null or not a DuelDeck compares unequal.
                        return Equals(obj as DuelDeck);
                }

                public bool Equals(DuelDeck deck)
                {
                        // Both lists null counts as equal. If only one deck's list is null,
                        // the decks differ.
                        return deck != null &&
                                (CardId == null && deck.CardId == null || CardId != null && deck.CardId != null && CardId.SequenceEqual(deck.CardId)) &&
                                FormationId == deck.FormationId;
                }

                public DuelDeck Clone()
                {
                        // Creates a new DuelDeck with the same formation id; PrevFormationID is
                        // not carried over and starts at 0.
                        return new DuelDeck(CardId.Clone(), FormationId);
                }

                public bool IsEmpty()
                {
                        // A null list, an empty list and a list of only null slots all count as
                        // empty; [null,null,null] is empty while [null,4] is not.
                        return CardId == null || CardId.Count == 0 || CardId.All(c => c == null);
                }

                public CardCharacter GetCardCharacter(CardSet cardSet, int index)
                {
                        // Returns null for a null list, an index past the end or an empty slot.
                        return (CardId != null && index < CardId.Count && CardId[index] != null) ? cardSet.GetById(CardId[index].Value) : null;
                }

                public IEnumerable<CardCharacter> GetDeckCards(CardSet cardSet)
                {
                        // The query runs again on each enumeration and calls cardSet.GetById once
                        // for each filled slot.
                        return CardId == null ? new List<CardCharacter>() : CardId.Where(c => c != null).Select(c => cardSet.GetById(c.Value));
                }

                public int GetTotalCombatPower(CardSet cardSet)
                {
                        // A card lookup that yields null adds 0 to the total.
                        return GetDeckCards(cardSet).Sum(c => c == null ? 0 : c.GetCombatPower(true));
                }

                public void ChangeFormationID(int formationId)
                {
                        FormationId = formationId;
                }

                public bool IsChangeFormation()
                {
                        return FormationId != PrevFormationID;
                }

                public void SetPrevFormation()
                {
                        PrevFormationID = FormationId;
                }

                public System.Collections.Generic.List<System.Nullable<int>> CardId{ get; set; }

                public int FormationId{ get; set; }

                public override string ToString()
                {
                        var attrs = new[] {
                                string.Format("\"card_id\":{0}", CardId == null ? "null" : "[" + string.Join(",",(from i in CardId select i.ToJson()).ToArray()) + "]"),
                                string.Format("\"formation_id\":{0}", FormationId.ToJson()),
                        };
                        return "{" + string.Join(",", attrs) + "}";
                }

                public DuelDeck LoadJson(LitJson.Solleren.JsonData json)
                {
                        return Parse(json);
                }

                public static DuelDeck Parse(string json)
                {
                        return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
                }

                public static DuelDeck Parse(LitJson.Solleren.JsonData jsonData)
                {
                        return jsonData.Create<DuelDeck>();
                }

                public static System.Collections.Generic.List<DuelDeck> ParseList(string json)
                {
                        return LitJson.Solleren.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<DuelDeck>>();
                }
        }
}
