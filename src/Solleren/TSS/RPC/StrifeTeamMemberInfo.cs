/*
 * Represents one person in a multi-battle team, with a user id, name, rate and creator flag, and
 * is the element type of StrifeEntryTeamInfo.MemberInfos. It converts between JSON and objects
 * through the same Parse, ParseList and LoadJson path as the team types.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;

namespace Solleren.TSS.RPC
{

    /// <summary>
	/// マルチバトルチーム参加人物情報
	/// </summary>
	public class StrifeTeamMemberInfo : IJsonLoadable<StrifeTeamMemberInfo>
	{
        public StrifeTeamMemberInfo() { }
		public StrifeTeamMemberInfo(int userId, string name, int rate, bool isCreator) { 
			this.UserId = userId;
			this.Name = name;
			this.Rate = rate;
			this.IsCreator = isCreator;
		}

		/// <summary>
		/// ユーザーID
		/// </summary>
		public int UserId { get; set; }
		/// <summary>
		/// ユーザー名
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// 戦闘力
		/// </summary>
		public int Rate { get; set; }
		/// <summary>
		/// チーム作成者かどうか
		/// </summary>
		public bool IsCreator { get; set; }

		public override string ToString() {
			// Only Name can be null here. It has no separate null branch like the nullable ints in
			// StrifeTeamInfo, so its output is whatever ToJson produces.
			var values = new[]{
				"\"user_id\":" + this.UserId.ToJson(),
				"\"name\":" + this.Name.ToJson(),
				"\"rate\":" + this.Rate.ToJson(),
				"\"is_creator\":" + this.IsCreator.ToJson(),
			};

			return "{" + string.Join(",", values) + "}";
		}

		public StrifeTeamMemberInfo LoadJson(JsonData json) {
			return Parse(json);
		}

		public static StrifeTeamMemberInfo Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static StrifeTeamMemberInfo Parse(JsonData jsonData) {
			return jsonData.Create<StrifeTeamMemberInfo>();
		}

		public static List<StrifeTeamMemberInfo> ParseList(string json) {
			return JsonMapper.ToObject(json).Create<List<StrifeTeamMemberInfo>>();
		}
	}
}
