using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// 個別試合結果情報
	/// Individual game results information
	/// </summary>
	public class LeagueDuelMatchInfo : IJsonLoadable<LeagueDuelMatchInfo>
	{
        /// <summary>
        /// Parameterless constructor, for code that builds the object before filling its
        /// properties.
        /// </summary>
        public LeagueDuelMatchInfo() { }
		/// <summary>
		/// IsMemberWin is nullable, so a result can hold true, false or no value at all.
		/// </summary>
		public LeagueDuelMatchInfo(TeamMember member, TeamMember opponent, bool? isMemberWin) {
			this.Member = member;
			this.Opponent = opponent;
			this.IsMemberWin = isMemberWin;
		}

        /// <summary>
        /// 自分のチームメンバー
        /// My team member
        /// </summary>
		public TeamMember Member { get; set; }
        /// <summary>
        /// 対戦相手のチームメンバー
        /// Opponent of the team members
        /// </summary>
		public TeamMember Opponent { get; set; }
        /// <summary>
        /// 自分が勝ったかどうか
        /// Whether or not they won their own
        /// </summary>
		public bool? IsMemberWin { get; set; }
		
		/// <summary>
		/// A null IsMemberWin is written as a literal null, separate from false. Member and
		/// Opponent are not checked for null here.
		/// </summary>
		public override string ToString() {
			var memberList = new string[] {
"\"member\":" + Member.ToJson(),
"\"opponent\":" + Opponent.ToJson(),
"\"is_member_win\":" + (IsMemberWin == null ? "null" : IsMemberWin.ToJson())
			};
			// The output has the shape {"member":..,"opponent":..,"is_member_win":..}.
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を LeagueDuelMatchInfo に変換
		/// </summary>
		public LeagueDuelMatchInfo LoadJson(JsonData json)
		{
			// Ignores this instance and returns a newly parsed object, so the return value must be
			// used.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからLeagueDuelMatchInfo(このクラス) のインスタンスにして返します
		/// </summary>
		public static LeagueDuelMatchInfo Parse(string json)
		{
			// Parses the text into a JsonData tree, then maps that tree.
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからLeagueDuelMatchInfo(このクラス) のデータを作ってくるよ
        /// </summary>
        public static LeagueDuelMatchInfo Parse(JsonData jsonData)
        {
			// The typed null only picks the overload of Create that yields a LeagueDuelMatchInfo.
			return JsonExtensions.Create(jsonData, (LeagueDuelMatchInfo)null);
        }

        /// <summary>
        /// jsonからLeagueDuelMatchInfo(このクラス)のリストを生成して返します
        /// </summary>
        public static List<LeagueDuelMatchInfo> ParseList(string json)
        {
			// The root of the text must be a JSON array for this to produce a list.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<LeagueDuelMatchInfo>)null);
        }
	}
}
