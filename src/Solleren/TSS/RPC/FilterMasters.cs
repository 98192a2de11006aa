/*
 * Wraps two filter master lists, one of skill filter types and one of card assist ability filter
 * types, for conversion to and from JSON. Text input goes through JsonMapper.ToObject into
 * JsonData, and the JsonData overload of Parse passes it to JsonExtensions.Create, which builds
 * the object; LoadJson reaches the same path from an existing instance. ToString goes the other
 * way, writing each list as a JSON array under its snake_case key.
 */
using System;
using System.Collections.Generic;
using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// フィルター設定マスター
	/// Filter Settings Master
	/// </summary>
	public partial class FilterMasters : IJsonLoadable<FilterMasters>
	{
        public FilterMasters() { }
		public FilterMasters(List<SkillFilterTypeMaster> skillFilterTypeMaster, List<CardAssistAbilityFilterTypeMaster> cardAssistAbilityFilterTypeMaster) {
			this.SkillFilterTypeMaster = skillFilterTypeMaster;
			this.CardAssistAbilityFilterTypeMaster = cardAssistAbilityFilterTypeMaster;
		}

        /// <summary>
        /// スキルフィルター種別マスター
        /// Skill Filter Type Master
        /// </summary>
		public List<SkillFilterTypeMaster> SkillFilterTypeMaster { get; set; }
        /// <summary>
        /// アシストアビリティ条件マスター
        /// Assist Ability Conditions Master
        /// </summary>
		public List<CardAssistAbilityFilterTypeMaster> CardAssistAbilityFilterTypeMaster { get; set; }
		
		public override string ToString() {
			// Neither list is checked for null here, so both must be set, even if empty, before
			// this runs; an empty list is written as [].
			var memberList = new string[] {
"\"skill_filter_type_master\":[" + string.Join(",", this.SkillFilterTypeMaster.Select(i => i.ToJson()).ToArray()) + "]",
"\"card_assist_ability_filter_type_master\":[" + string.Join(",", this.CardAssistAbilityFilterTypeMaster.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を FilterMasters に変換
		/// </summary>
		public FilterMasters LoadJson(JsonData json)
		{
			// Returns a new instance built from json rather than filling in this one.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからFilterMasters(このクラス) のインスタンスにして返します
		/// </summary>
		public static FilterMasters Parse(string json)
		{
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからFilterMasters(このクラス) のデータを作ってくるよ
        /// </summary>
        public static FilterMasters Parse(JsonData jsonData)
        {
			return JsonExtensions.Create(jsonData, (FilterMasters)null);
        }

        /// <summary>
        /// jsonからFilterMasters(このクラス)のリストを生成して返します
        /// </summary>
        public static List<FilterMasters> ParseList(string json)
        {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<FilterMasters>)null);
        }
	}
}
