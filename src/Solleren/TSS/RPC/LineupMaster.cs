/*
 * Describes one lot group's card lineup and offers views of it by rarity. Each rarity list is
 * computed once from Lineup, by looking up every card's master in GameModel.Current.Master, and
 * then cached in its private field. The count properties sum BoxLotTotalNum over those lists.
 * ToString and the Parse methods convert the lineup to and from JSON.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC {
public class LineupMaster : IJsonLoadable<LineupMaster>
{
		public LineupMaster() {
		}

		public LineupMaster(
			int lotGroupId, 
			string name, 
			List<LineupCardData> lineup) {
				LotGroupId = lotGroupId;
				Name = name;
				Lineup = lineup;
		}

        /// <summary>
        /// This is the lazy cache behind RareCards, filled on the first read. FindAll never returns
        /// null, so even an empty result is cached. After that, replacing or editing Lineup does
        /// not refresh this field or the other rarity caches.
        /// </summary>
        private List<LineupCardData> rareCards;
        public List<LineupCardData> RareCards {
            get {
                if(rareCards == null) {
                    rareCards = GetCardsByRarity(Rarity.Rare);
                }
                return rareCards;
            }
        }

        private List<LineupCardData> superRareCards;
        public List<LineupCardData> SuperRareCards {
            get {
                if(superRareCards == null) {
                    superRareCards = GetCardsByRarity(Rarity.SuperRare);
                }
                return superRareCards;
            }
        }

        private List<LineupCardData> ultraRareCards;
        public List<LineupCardData> UltraRareCards {
            get {
                if(ultraRareCards == null) {
                    ultraRareCards = GetCardsByRarity(Rarity.UltraRare);
                }
                return ultraRareCards;
            }
        }

        private List<LineupCardData> geruRareCards;
        public List<LineupCardData> GeruRareCards {
            get {
                if(geruRareCards == null) {
                    geruRareCards = GetCardsByRarity(Rarity.GeruRare);
                }
                return geruRareCards;
            }
        }

        private List<LineupCardData> legendCards;
        public List<LineupCardData> LegendCards {
            get {
                if(legendCards == null) {
                    legendCards = GetCardsByRarity(Rarity.Legend);
                }
                return legendCards;
            }
        }

        /// <summary>
        /// These counts are summed again on every read, but the rarity variants reuse the cached
        /// lists.
        /// </summary>
        public int CardCount { get { return GetBoxCardCount(Lineup); } }
        public int RareCardCount { get { return GetBoxCardCount(RareCards); } }
        public int SuperRareCardCount { get { return GetBoxCardCount(SuperRareCards); } }
        public int UltraRareCardCount { get { return GetBoxCardCount(UltraRareCards); } }
        public int GeruRareCardCount { get { return GetBoxCardCount(GeruRareCards); } }
        public int LegendCardCount { get { return GetBoxCardCount(LegendCards); } }

        public int GetBoxCardCount (List<LineupCardData> lineup) {
            // A card without a BoxLotTotalNum adds 0. For example, cards with counts 3, null and 2
            // give 5.
            return Utility.Sum(lineup, card => card.BoxLotTotalNum ?? 0);
        }
        public int GetBoxCardCountOfRarity (Rarity rarity) {
            // Unlike the cached rarity lists, this looks up every card's master on each call, so
            // it reflects the master data at the time of the call.
            return Utility.Sum(Lineup, card => {
                var num = 0;
                var cardMaster = Models.GameModel.Current.Master.GetCardMaster(card.CardNumber);
                if (rarity == cardMaster.Rarity) {
                    num = card.BoxLotTotalNum ?? 0;
                }
                return num;
            });
        }

        private List<LineupCardData> GetCardsByRarity(Rarity rarity) {
            // Selects the cards whose master Rarity equals the requested one, keeping their Lineup
            // order in a new list.
            return Lineup.FindAll(card => {
                var cardMaster = Models.GameModel.Current.Master.GetCardMaster(card.CardNumber);
                return cardMaster.Rarity == rarity;
            });
        }

		public int LotGroupId { get; set; }


		public string Name { get; set; }


		public List<LineupCardData> Lineup { get; set; }


	    /// <summary>
	    /// Represents this object by json format.
	    /// </summary>
	    override public String ToString() {
            // Lineup must be non-null here, because it is enumerated directly; the lineup is
            // written as a JSON array.
            string[] member = new string[] {
                    "\"lot_group_id\":" + LotGroupId.ToJson(),
                    "\"name\":" + Name.ToJson(),
                    "\"lineup\":[" + string.Join(",", Lineup.Select(i => i.ToJson()).ToArray()) + "]"
            };
            return "{" + string.Join(",", member) + "}";
	    }

	    /// <summary>
        /// JSON デシリアライズ
	    /// </summary>
        public LineupMaster LoadJson(JsonData json) {
            return Parse(json);
        }

        public static LineupMaster Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }

        public static LineupMaster Parse(JsonData jsonData) {
            return jsonData.Create((LineupMaster)null);
        }

        /// <summary>
        /// JSON デシリアライズ配列
        /// </summary>
        public static List<LineupMaster> ParseList(string json) {
            return JsonMapper.ToObject(json).Create((List<LineupMaster>)null);
        }
}
}
