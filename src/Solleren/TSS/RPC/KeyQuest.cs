using System.Collections.Generic;
using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// キークエスト関連
	/// Key Quest-related
	/// </summary>
	public class KeyQuest : IJsonLoadable<KeyQuest>
	{
        /// <summary>
        /// Parameterless constructor, for code that builds the object before filling its
        /// properties.
        /// </summary>
        public KeyQuest() { }
		public KeyQuest(List<string> balloonText, string questName, string questConditions, List<RewardItem> questReward) {
			this.BalloonText = balloonText;
			this.QuestName = questName;
			this.QuestConditions = questConditions;
			this.QuestReward = questReward;
		}

        /// <summary>
        /// 主人公セリフ
        /// Hero line
        /// </summary>
		public List<string> BalloonText { get; set; }
        /// <summary>
        /// キークエスト名
        /// Key quest name
        /// </summary>
		public string QuestName { get; set; }
        /// <summary>
        /// キークエスト達成条件
        /// Key Quest achievement condition
        /// </summary>
		public string QuestConditions { get; set; }
        /// <summary>
        /// キークエスト報酬
        /// Key quest rewards
        /// </summary>
		public List<RewardItem> QuestReward { get; set; }
		
		/// <summary>
		/// Both lists are checked for null and written as null when missing, and as [] when empty.
		/// QuestName and QuestConditions are not checked here.
		/// </summary>
		public override string ToString() {
			var memberList = new string[] {
"\"balloon_text\":" + (BalloonText == null ? "null" : "[" + string.Join(",", BalloonText.Select(i => i.ToJson()).ToArray()) + "]"),
"\"quest_name\":" + QuestName.ToJson(),
"\"quest_conditions\":" + QuestConditions.ToJson(),
"\"quest_reward\":" + (QuestReward == null ? "null" : "[" + string.Join(",", QuestReward.Select(i => i.ToJson()).ToArray()) + "]")
			};
			// For example, a null BalloonText with one reward gives
			// {"balloon_text":null,...,"quest_reward":[{...}]}.
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を KeyQuest に変換
		/// </summary>
		public KeyQuest LoadJson(JsonData json)
		{
			// Ignores this instance and returns a newly parsed object, so the return value must be
			// used.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからKeyQuest(このクラス) のインスタンスにして返します
		/// </summary>
		public static KeyQuest Parse(string json)
		{
			// Parses the text into a JsonData tree, then maps that tree.
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからKeyQuest(このクラス) のデータを作ってくるよ
        /// </summary>
        public static KeyQuest Parse(JsonData jsonData)
        {
			// The typed null only picks the overload of Create that yields a KeyQuest.
			return JsonExtensions.Create(jsonData, (KeyQuest)null);
        }

        /// <summary>
        /// jsonからKeyQuest(このクラス)のリストを生成して返します
        /// </summary>
        public static List<KeyQuest> ParseList(string json)
        {
			// The root of the text must be a JSON array for this to produce a list.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<KeyQuest>)null);
        }
	}
}
