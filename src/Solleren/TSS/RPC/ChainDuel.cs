/*
 * Holds one player's chain duel state as loaded from JSON and runs an editing session over its
 * decks. GetEditingDecks lazily builds a working list of cloned decks in editingDecks. Card and
 * formation edits, the validity checks and the unit rebuild act on that list, while Decks stays as
 * it is until ApplyEditingDecks swaps the working list in or ClearEditingDecks drops it.
 * EditingDeckIndex selects the deck being edited and reports each change through
 * OnChangeEditingDeckIndex. Combat power and collabo bonus values come from GameModel.Current, and
 * ToString, Parse and ParseList convert to and from snake_case JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC
{
        public class ChainDuel : IJsonLoadable<ChainDuel>
        {
                public ChainDuel() {
                }

                /// <summary>
                /// Assigns each argument to its property as given, with no null checks; the lists
                /// are kept by reference. The editing state starts empty.
                /// </summary>
                public ChainDuel(string bannerImageName, string nextDuelTime, string nextMatchTime, int recordWin, int recordLose, int remainMatchCount, int rating, int rank, System.Collections.Generic.List<DuelDeck> decks, ChainDuelOpponent nextOpponent, bool cardWasLost, System.Collections.Generic.List<string> orderNames, System.Collections.Generic.List<ChainDuelReport> chainDuelReport, System.Collections.Generic.List<CardRarityCollaboPointBonus> cardRarityCollaboPointBonusList, System.Collections.Generic.List<System.Nullable<bool>> collaboBonusUnitFlags) {
                        BannerImageName = bannerImageName;
                        NextDuelTime = nextDuelTime;
                        NextMatchTime = nextMatchTime;
                        RecordWin = recordWin;
                        RecordLose = recordLose;
                        RemainMatchCount = remainMatchCount;
                        Rating = rating;
                        Rank = rank;
                        Decks = decks;
                        NextOpponent = nextOpponent;
                        CardWasLost = cardWasLost;
                        OrderNames = orderNames;
                        ChainDuelReport = chainDuelReport;
                        CardRarityCollaboPointBonusList = cardRarityCollaboPointBonusList;
                        CollaboBonusUnitFlags = collaboBonusUnitFlags;
                }

                /// <summary>
                /// Working copy of Decks for the current edit; null means no edit is in progress,
                /// and GetEditingDecks fills it on demand.
                /// </summary>
                private List<DuelDeck> editingDecks;

                /// <summary>
                /// Called with the stored index after every assignment to EditingDeckIndex,
                /// including clamped values and the reset in ClearEditingDecks.
                /// </summary>
                public Action<int> OnChangeEditingDeckIndex;

                private int _editingDeckIndex;

                public int EditingDeckIndex {
                        get { return _editingDeckIndex; }
                        private set {
                                // A value at or past the end of editingDecks, or any value while
                                // the list is null, is stored as 0; with 3 decks, 3 is stored as 0
                                // while 2 stays 2.
                                _editingDeckIndex = editingDecks == null || editingDecks.Count <= value ? 0 : value;
                                if (OnChangeEditingDeckIndex != null) {
                                        OnChangeEditingDeckIndex(_editingDeckIndex);
                                }
                        }
                }

                public bool IsChainDuelFinished()
                {
                        return string.IsNullOrEmpty(NextDuelTime);
                }

                public void ClearEditingDecks()
                {
                        editingDecks = null;
                        // The working list is dropped first, so the setter sees null and stores 0,
                        // and listeners are told 0 even when the index was already 0.
                        EditingDeckIndex = 0;
                }

                public List<DuelDeck> GetEditingDecks()
                {
                        // Clones are made only on first use in an edit; later calls return the
                        // same list object, so a caller's changes build up until they are applied
                        // or cleared.
                        if (editingDecks == null) {
                                editingDecks = CloneDecks();
                        }
                        return editingDecks;
                }

                public void ApplyEditingDecks()
                {
                        if (editingDecks != null) {
                                // The working list itself becomes Decks, not a copy of it, so any
                                // reference kept from GetEditingDecks now points at the saved
                                // decks.
                                Decks = editingDecks;
                        }
                        // Ends the session, and the next GetEditingDecks clones from the new
                        // Decks; EditingDeckIndex is not reset here.
                        editingDecks = null;
                }

                public bool IsEditingDecksChanged()
                {
                        // Compares position by position through DuelDeck.Equals, so a change in
                        // card slots, formation or deck count counts as a change. Both lists must
                        // be non-null because SequenceEqual throws on null, so call this after
                        // GetEditingDecks.
                        return !Decks.SequenceEqual(editingDecks);
                }

                public DuelDeck GetCurrentEditingDeck()
                {
                        // Going through GetEditingDecks ensures the working copy exists before it
                        // is indexed.
                        var decks = GetEditingDecks();
                        return decks[EditingDeckIndex];
                }

                public void MoveToNextEditingDeck()
                {
                        // Wraps round: with 3 decks and index 2, the increment passes 3 to the
                        // setter, which stores 0. editingDecks must already exist for the count
                        // check below.
                        EditingDeckIndex++;
                        if (editingDecks.Count <= EditingDeckIndex) {
                                EditingDeckIndex = 0;
                        }
                }

                public void SetEditingDeckCards(List<int?> cardIds)
                {
                        // Each non-null id in the new list is first cleared from every editing
                        // deck, so a card moves into the current deck instead of being duplicated.
                        // With decks [1,2,3] and [4,5,6], index 0 and cardIds [4,null,2], deck 1
                        // becomes [null,5,6] and deck 0 becomes [4,null,2].
                        cardIds.Where(cardId => cardId.HasValue).Select(cardId => cardId.Value).ForEach (RemoveCardFromEditingDecks);

                        var deck = GetCurrentEditingDeck();
                        // The caller's list object becomes the deck's slot list as it is, so later
                        // changes to that list show in the deck.
                        deck.CardId = cardIds;
                }

                /// <summary>
                /// Sets to null every slot in every editing deck that holds cardId, keeping slot
                /// positions so each deck keeps its length.
                /// </summary>
                private void RemoveCardFromEditingDecks(int cardId)
                {
                        var decks = GetEditingDecks();
                        decks.ForEach(deck => {
                                for (var i = 0; i < deck.CardId.Count; i++) {
                                        var c = deck.CardId[i];
                                        if (c == cardId && c != null) {
                                                deck.CardId[i] = null;
                                        }
                                }
                        });
                }

                public List<DuelDeck> CloneDecks()
                {
                        // Builds a new list of DuelDeck.Clone results, one per deck and in the
                        // same order; Decks must be non-null.
                        return Decks.Select(d => d.Clone()).ToList();
                }

                public bool CanEntry(List<DuelDeck> decks)
                {
                        // True only for a non-null, non-empty list in which every deck is non-null
                        // and holds at least one card. A deck of [null,7,null] passes, and
                        // [null,null,null] fails.
                        return decks != null && 0 < decks.Count && decks.All(d => d != null && !d.IsEmpty());
                }

                public bool HasEmptyEditingDeck()
                {
                        // Also true when no edit is in progress, because CanEntry rejects a null
                        // list.
                        return !CanEntry(editingDecks);
                }

                public bool HasIncompleteDeck()
                {
                        // Looks for any empty slot, so a partly filled deck counts. editingDecks
                        // and each deck's CardId must be non-null.
                        return editingDecks.Any(d => d.CardId.Any(c => c == null));
                }

                public bool IsEntry()
                {
                        // Judges the saved Decks, not the working copy, by the same rule as
                        // CanEntry.
                        return CanEntry(Decks);
                }

                public int GetUnitTotalCombatPower(DuelDeck deck)
                {
                        // Looks up each filled slot's id in the chain duel card set of
                        // GameModel.Current and sums the combat power; a deck with no cards gives
                        // 0.
                        return GetDuelUnitCards(deck).Sum(x => GameModel.Current.ChainDuelCard.Cards.GetById(x).GetCombatPower(true));
                }

                /// <summary>
                /// Keeps filled slots in their order and drops empty ones, so [3,null,8] gives
                /// [3,8].
                /// </summary>
                public List<int> GetDuelUnitCards(DuelDeck deck)
                {
                        var cards = new List<int>();
                        foreach (int? id in deck.CardId)
                        {
                                if (id != null) {
                                        cards.Add((int)id);
                                }
                        }

                        return cards;
                }

                public DuelDeck GetDeck(int index)
                {
                        // Returns null instead of indexing when Decks is null or the index is past
                        // its end.
                        return (Decks == null || Decks.Count <= index) ? null : Decks[index];
                }

                public void ChangeFormationID(int formationId)
                {
                        // Acts on the working copy, creating it if needed, so the saved Decks keep
                        // their formation until ApplyEditingDecks runs.
                        GetCurrentEditingDeck().FormationId = formationId;
                }

                public bool IsCollaboBonusEnabled
                {
                        get {
                                // True only when GameModel.Current.Collabo accepts the bonus list
                                // and at least one unit flag is true; a null flag list, or flags
                                // that are all null or false, give false.
                                return GameModel.Current.Collabo.IsCollaboBonusEnabled(CardRarityCollaboPointBonusList) &&
                                        CollaboBonusUnitFlags != null &&
                                        CollaboBonusUnitFlags.Any (x => {
                                                return x != null && x == true;
                                        });
                        }
                }

                private int GetCollaboBonusPercent(int?[] cardIds)
                {
                        return GameModel.Current.Collabo.GetCollboBonusPercent(cardIds, CardRarityCollaboPointBonusList, GameModel.Current.ChainDuelCard);
                }

                public string GetCollaboBonusMessage(List<DuelDeck> decks)
                {
                        var message = string.Empty;
                        var targetNumberList = new List<string>();
                        var collaboPercent = 0;
                        // Flags are read in step with decks by index, so decks needs an entry at
                        // every index whose flag is true. Flags [true,null,true] list units "1,3"
                        // and add the percents of decks[0] and decks[2]; null and false flags are
                        // skipped.
                        for (int i = 0; i < CollaboBonusUnitFlags.Count; i++) {
                                bool? bonusFlag = CollaboBonusUnitFlags[i];
                                if (bonusFlag == null) {
                                        continue;
                                }
                                if (CollaboBonusUnitFlags[i].Value) {
                                        // Unit numbers shown to the player are 1-based.
                                        targetNumberList.Add((i + 1).ToString());
                                        collaboPercent += GetCollaboBonusPercent(decks[i].CardId.ToArray());
                                }
                        }

                        // Two parts, each with its own bracketed tag and separated by a blank
                        // line: the announcement with unit numbers joined by commas, then the
                        // trimmed point label followed by the summed percent.
                        message += "[#24162A]" + string.Format(Solleren.TSS.TermDefinition.Instance.CollaboChainDuelAnnouncementMessage, string.Join(",", targetNumberList.ToArray()));
                        message += "\n\n[#FF3C3C]" + Solleren.TSS.TermDefinition.Instance.GetCollaboPointLabel.Trim() + string.Format(Solleren.TSS.TermDefinition.Instance.PercentUp, collaboPercent).Trim();

                        return message;
                }

                public void UpdateChainDuelUnits()
                {
                        // Rebuilds the chain duel unit set from scratch, with one unit per editing
                        // deck and i as the first argument.
                        GameModel.Current.ChainDuelCard.Units.Clear();
                        var units = new List<Unit>();
                        GetEditingDecks().ForEach((deck, i) => {
                                // Only the first three slots go into a unit; a shorter deck fills
                                // the missing ones with null, and slots past the third are not
                                // passed.
                                units.Add(new Unit(i, -1, null, null,
                                                   0 < deck.CardId.Count ? deck.CardId[0] : null,
                                                   1 < deck.CardId.Count ? deck.CardId[1] : null,
                                                   2 < deck.CardId.Count ? deck.CardId[2] : null,
                                                   null, null, null, 0));
                        });
                        GameModel.Current.ChainDuelCard.Units.Init(units);
                }

                public string BannerImageName{ get; set; }

                public string NextDuelTime{ get; set; }

                public string NextMatchTime{ get; set; }

                public int RecordWin{ get; set; }

                public int RecordLose{ get; set; }

                public int RemainMatchCount{ get; set; }

                public int Rating{ get; set; }

                public int Rank{ get; set; }

                /// <summary>
                /// Saved decks: GetEditingDecks clones them and ApplyEditingDecks replaces them.
                /// </summary>
                public System.Collections.Generic.List<DuelDeck> Decks{ get; set; }

                public ChainDuelOpponent NextOpponent{ get; set; }

                public bool CardWasLost{ get; set; }

                public System.Collections.Generic.List<string> OrderNames{ get; set; }

                public System.Collections.Generic.List<ChainDuelReport> ChainDuelReport{ get; set; }

                public System.Collections.Generic.List<CardRarityCollaboPointBonus> CardRarityCollaboPointBonusList{ get; set; }

                /// <summary>
                /// Per-deck flags matched to decks by index; null entries are skipped in the same
                /// way as false ones.
                /// </summary>
                public System.Collections.Generic.List<System.Nullable<bool>> CollaboBonusUnitFlags{ get; set; }

                public override string ToString()
                {
                        // Decks and OrderNames are written as arrays with no null branch, so they
                        // must be non-null here; the last three lists and the two time strings are
                        // written as JSON null when null.
                        var attrs = new[] {
                                string.Format("\"banner_image_name\":{0}", BannerImageName.ToJson()),
                                string.Format("\"next_duel_time\":{0}", NextDuelTime == null ? "null" : NextDuelTime.ToJson()),
                                string.Format("\"next_match_time\":{0}", NextMatchTime == null ? "null" : NextMatchTime.ToJson()),
                                string.Format("\"record_win\":{0}", RecordWin.ToJson()),
                                string.Format("\"record_lose\":{0}", RecordLose.ToJson()),
                                string.Format("\"remain_match_count\":{0}", RemainMatchCount.ToJson()),
                                string.Format("\"rating\":{0}", Rating.ToJson()),
                                string.Format("\"rank\":{0}", Rank.ToJson()),
                                string.Format("\"decks\":[{0}]", string.Join(",",(from i in Decks select i.ToJson()).ToArray())),
                                string.Format("\"next_opponent\":{0}", NextOpponent == null ? "null" : NextOpponent.ToJson()),
                                string.Format("\"card_was_lost\":{0}", CardWasLost.ToJson()),
                                string.Format("\"order_names\":[{0}]", string.Join(",",(from i in OrderNames select i.ToJson()).ToArray())),
                                string.Format("\"chain_duel_report\":{0}", ChainDuelReport == null ? "null" : "[" + string.Join(",",(from i in ChainDuelReport select i.ToJson()).ToArray()) + "]"),
                                string.Format("\"card_rarity_collabo_point_bonus_list\":{0}", CardRarityCollaboPointBonusList == null ? "null" : "[" + string.Join(",",(from i in CardRarityCollaboPointBonusList select i.ToJson()).ToArray()) + "]"),
                                string.Format("\"collabo_bonus_unit_flags\":{0}", CollaboBonusUnitFlags == null ? "null" : "[" + string.Join(",",(from i in CollaboBonusUnitFlags select i.ToJson()).ToArray()) + "]"),
                        };
                        // Only the properties are written; editingDecks, the index and the
                        // listener are left out.
                        return "{" + string.Join(",", attrs) + "}";
                }

                public ChainDuel LoadJson(LitJson.Solleren.JsonData json)
                {
                        // Ignores this instance's values and returns a new object built from json.
                        return Parse(json);
                }

                public static ChainDuel Parse(string json)
                {
                        // Parses the text with JsonMapper, then builds the object through the
                        // Create extension.
                        return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
                }

                public static ChainDuel Parse(LitJson.Solleren.JsonData jsonData)
                {
                        return jsonData.Create<ChainDuel>();
                }

                public static System.Collections.Generic.List<ChainDuel> ParseList(string json)
                {
                        // Expects the text to hold a JSON array of chain duel objects.
                        return LitJson.Solleren.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<ChainDuel>>();
                }
        }
}
