using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// 探索回数情報
	/// The number of exploring information
	/// </summary>
	public class HuntDetail : IJsonLoadable<HuntDetail>
	{
        /// <summary>
        /// Parameterless constructor, for code that builds the object before filling its
        /// properties.
        /// </summary>
        public HuntDetail() { }
		/// <summary>
		/// HuntTime and SkillAffectedHuntTime are stored side by side; nothing here computes one
		/// from the other.
		/// </summary>
		public HuntDetail(int huntTime, int skillAffectedHuntTime, int huntTimeId, string detail, double additionalHuntRate, bool isSelectable, string skillExpInfo) {
			this.HuntTime = huntTime;
			this.SkillAffectedHuntTime = skillAffectedHuntTime;
			this.HuntTimeId = huntTimeId;
			this.Detail = detail;
			this.AdditionalHuntRate = additionalHuntRate;
			this.IsSelectable = isSelectable;
			this.SkillExpInfo = skillExpInfo;
		}

        /// <summary>
        /// 探索回数
        /// The number of exploring
        /// </summary>
		public int HuntTime { get; set; }
        /// <summary>
        /// スキル影響後の探索回数
        /// The number of after the skill effect of exploring
        /// </summary>
		public int SkillAffectedHuntTime { get; set; }
        /// <summary>
        /// 探索回数プルダウンコード
        /// The number of research pulldown code
        /// </summary>
		public int HuntTimeId { get; set; }
        /// <summary>
        /// 詳細
        /// Detail
        /// </summary>
		public string Detail { get; set; }
        /// <summary>
        /// プルダウン小さい時に表示される「探索発生率」
        /// Appear on the pull-down small "search occurrence rate"
        /// </summary>
		public double AdditionalHuntRate { get; set; }
        /// <summary>
        /// プルダウン内の時に選択できるかどうか
        /// Can be selected when the inside drop-down 
        /// </summary>
		public bool IsSelectable { get; set; }
        /// <summary>
        /// スキル経験値加算情報
        /// Skills Experience addition information
        /// </summary>
		public string SkillExpInfo { get; set; }
		
		/// <summary>
		/// Only SkillExpInfo is checked for null and written as a literal null. Detail is passed
		/// straight to ToJson.
		/// </summary>
		public override string ToString() {
			var memberList = new string[] {
"\"hunt_time\":" + HuntTime.ToJson(),
"\"skill_affected_hunt_time\":" + SkillAffectedHuntTime.ToJson(),
"\"hunt_time_id\":" + HuntTimeId.ToJson(),
"\"detail\":" + Detail.ToJson(),
"\"additional_hunt_rate\":" + AdditionalHuntRate.ToJson(),
"\"is_selectable\":" + IsSelectable.ToJson(),
"\"skill_exp_info\":" + (SkillExpInfo == null ? "null" : SkillExpInfo.ToJson())
			};
			// Keys are written in the fixed order hunt_time, skill_affected_hunt_time,
			// hunt_time_id, detail, additional_hunt_rate, is_selectable, skill_exp_info.
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を HuntDetail に変換
		/// </summary>
		public HuntDetail LoadJson(JsonData json)
		{
			// Ignores this instance and returns a newly parsed object, so the return value must be
			// used.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからHuntDetail(このクラス) のインスタンスにして返します
		/// </summary>
		public static HuntDetail Parse(string json)
		{
			// Parses the text into a JsonData tree, then maps that tree.
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからHuntDetail(このクラス) のデータを作ってくるよ
        /// </summary>
        public static HuntDetail Parse(JsonData jsonData)
        {
			// The typed null only picks the overload of Create that yields a HuntDetail.
			return JsonExtensions.Create(jsonData, (HuntDetail)null);
        }

        /// <summary>
        /// jsonからHuntDetail(このクラス)のリストを生成して返します
        /// </summary>
        public static List<HuntDetail> ParseList(string json)
        {
			// The root of the text must be a JSON array for this to produce a list, for example
			// one entry per pull-down choice.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<HuntDetail>)null);
        }
	}
}
