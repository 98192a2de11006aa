/*
 * Holds one team's league duel state: the league, its period, the next duel time, the win and loss
 * record, the rank, the team members, the reward and a list of collabo point bonuses. The collabo
 * members read the global GameModel each time and pass it this object's bonus list. ToString
 * writes the object back as a JSON text, using snake_case keys. Parse, ParseList and LoadJson turn
 * LitJson data into LeagueDuel instances through the Create extension.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC {
public class LeagueDuel : IJsonLoadable<LeagueDuel>
{
		public LeagueDuel() {
		}

		/// <summary>
		/// Stores every argument as given, without copying or validating it, so the lists passed in
		/// become the instance's own properties.
		/// </summary>
		public LeagueDuel(
			int leagueId, 
			string leagueTitle, 
			string leaguePeriod, 
			string teamName, 
			string nextDuelTime, 
			int recordWin, 
			int recordLose, 
			int remainMatchCount, 
			int teamRank, 
			List<TeamMember> teamMembers, 
			RewardItem leagueReward,
			List<CardRarityCollaboPointBonus> cardRarityCollaboPointBonusList) {
				LeagueId = leagueId;
				LeagueTitle = leagueTitle;
				LeaguePeriod = leaguePeriod;
				TeamName = teamName;
				NextDuelTime = nextDuelTime;
				RecordWin = recordWin;
				RecordLose = recordLose;
				RemainMatchCount = remainMatchCount;
				TeamRank = teamRank;
				TeamMembers = teamMembers;
				LeagueReward = leagueReward;
                CardRarityCollaboPointBonusList = cardRarityCollaboPointBonusList;
		}


        /// <summary>
        /// Recomputed on each read from GameModel.Current.Collabo, so it follows the current bonus
        /// list and the current game model state.
        /// </summary>
        public bool IsCollaboBonusEnabled {
            get {
                return Models.GameModel.Current.Collabo.IsCollaboBonusEnabled(CardRarityCollaboPointBonusList);
            }
        }

        /// <summary>
        /// Passes the caller's card ids, this league's bonus list and the game model's current
        /// DuelCard to the collabo model, and returns its percent unchanged.
        /// </summary>
        public int GetCollaboBunusPercent(int?[] cardIds) {
            return Models.GameModel.Current.Collabo.GetCollboBonusPercent(cardIds, 
                CardRarityCollaboPointBonusList, Models.GameModel.Current.DuelCard);
        }

		public int LeagueId { get; set; }


		public string LeagueTitle { get; set; }


		public string LeaguePeriod { get; set; }


		public string TeamName { get; set; }


		public string NextDuelTime { get; set; }


		public int RecordWin { get; set; }


		public int RecordLose { get; set; }


		public int RemainMatchCount { get; set; }


		public int TeamRank { get; set; }


		public List<TeamMember> TeamMembers { get; set; }


        public RewardItem LeagueReward { get; set; }


        /// <summary>
        /// コラボボーナス一覧
        /// </summary>
        public List<CardRarityCollaboPointBonus> CardRarityCollaboPointBonusList { get; set; }


	    /// <summary>
	    /// Represents this object by json format.
	    /// </summary>
	    override public String ToString() {
            // Builds each "key":value pair separately and joins them with commas. TeamMembers is
            // enumerated directly, so it must be non-null here. LeagueReward and the bonus list
            // are written as a literal null when they are absent.
            string[] member = new string[] {
                    "\"league_id\":" + LeagueId.ToJson(),
                    "\"league_title\":" + LeagueTitle.ToJson(),
                    "\"league_period\":" + LeaguePeriod.ToJson(),
                    "\"team_name\":" + TeamName.ToJson(),
                    "\"next_duel_time\":" + NextDuelTime.ToJson(),
                    "\"record_win\":" + RecordWin.ToJson(),
                    "\"record_lose\":" + RecordLose.ToJson(),
                    "\"remain_match_count\":" + RemainMatchCount.ToJson(),
                    "\"team_rank\":" + TeamRank.ToJson(),
                    "\"team_members\":[" + string.Join(",", TeamMembers.Select(i => i.ToJson()).ToArray()) + "]",
                    "\"league_reward\":" + (LeagueReward == null ? "null" : LeagueReward.ToJson()),
                    "\"card_rarity_collabo_point_bonus_list\":" + (CardRarityCollaboPointBonusList == null ? "null" : "[" + string.Join(",", CardRarityCollaboPointBonusList.Select(i => i.ToJson()).ToArray()) + "]"),
            };
            // Wrapping the joined pairs in braces yields one JSON object, for example
            // {"league_id":1,...}.
            return "{" + string.Join(",", member) + "}";
	    }

	    /// <summary>
        /// JSON デシリアライズ
	    /// </summary>
        public LeagueDuel LoadJson(JsonData json) {
            // Does not fill this instance; it returns the object that Parse builds from the given
            // data.
            return Parse(json);
        }

        public static LeagueDuel Parse(string json) {
            // JsonMapper.ToObject first parses the text into a JsonData tree, then the JsonData
            // overload below builds the object from it.
            return Parse(JsonMapper.ToObject(json));
        }

        public static LeagueDuel Parse(JsonData jsonData) {
            // The typed null only tells Create which type to build.
            return jsonData.Create((LeagueDuel)null);
        }

        /// <summary>
        /// JSON デシリアライズ配列
        /// </summary>
        public static List<LeagueDuel> ParseList(string json) {
            // Parses the whole text once, then asks Create for a List<LeagueDuel>; the typed null
            // selects the list type.
            return JsonMapper.ToObject(json).Create((List<LeagueDuel>)null);
        }
}
}
