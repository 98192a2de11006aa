/*
 * A team member record with user id, grade, an optional duel ranking, name, combat power, card
 * numbers and a leader flag. JSON text comes in through Parse or ParseList, which both go through
 * JsonMapper.ToObject and JsonData.Create. ToString writes the seven fields back as one object, in
 * constructor order, under snake_case keys.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TeamMember : IJsonLoadable<TeamMember>
    {
        public TeamMember(){}
        
        /// <summary>
        /// Arguments follow the same order as the keys ToString writes. The card list is stored as
        /// the same list object, not copied.
        /// </summary>
        public TeamMember(int userId, int grade, int? duelRanking, string name, int combatPower, System.Collections.Generic.List<int> cardNumbers, bool isLeader)
        {
            UserId = userId;
            Grade = grade;
            DuelRanking = duelRanking;
            Name = name;
            CombatPower = combatPower;
            CardNumbers = cardNumbers;
            IsLeader = isLeader;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int UserId { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int Grade { get; set; }
        /// <summary>
        /// タイプ: int?
        /// </summary>
        public int? DuelRanking { get; set; }
        /// <summary>
        /// タイプ: string
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int CombatPower { get; set; }
        /// <summary>
        /// タイプ: array:int
        /// </summary>
        public System.Collections.Generic.List<int> CardNumbers { get; set; }
        /// <summary>
        /// タイプ: bool
        /// </summary>
        public bool IsLeader { get; set; }

        public override string ToString()
        {
            // Only duel_ranking falls back to a literal null. CardNumbers must be non-null because
            // Select throws ArgumentNullException on a null source. With two card numbers the
            // entry reads "card_numbers":[x,y], where x and y are each number's ToJson text.
            var strs = new string[]
            {
                "\"user_id\":" + UserId.ToJson(),
                "\"grade\":" + Grade.ToJson(),
                "\"duel_ranking\":" + (DuelRanking == null ? "null" : DuelRanking.ToJson()),
                "\"name\":" + Name.ToJson(),
                "\"combat_power\":" + CombatPower.ToJson(),
                "\"card_numbers\":[" + string.Join(",", CardNumbers.Select(i => i.ToJson()).ToArray()) + "]",
                "\"is_leader\":" + IsLeader.ToJson()
            };
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Hands off to the static Parse, so an IJsonLoadable caller gets a new TeamMember rather
        /// than an updated receiver.
        /// </summary>
        public TeamMember LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TeamMember Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TeamMember Parse(JsonData jsonData)
        {
            return jsonData.Create<TeamMember>();
        }

        public static System.Collections.Generic.List<TeamMember> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TeamMember>>();
        }
    }
}
