/*
 * Carries one lineup card's number, skills, max-status flag, skill level, optional box lot total
 * and lineup type, with the usual JSON round trip. HasLabel compares the card's skills against
 * master data read from GameModel.Current, so that model must be loaded before HasLabel is called.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class LineupCardData : IJsonLoadable<LineupCardData>
	{
		public LineupCardData() {}
	
		public LineupCardData(int cardNumber, List<Skill> skills, bool isMaximalStatus, int skillLevel, int? boxLotTotalNum, LineupType lineupType)
		{
			CardNumber = cardNumber;
			Skills = skills;
			IsMaximalStatus = isMaximalStatus;
			SkillLevel = skillLevel;
			BoxLotTotalNum = boxLotTotalNum;
			LineupType = lineupType;
		}
	
		public int CardNumber { get; set; }
		public List<Skill> Skills { get; set; }
		public bool IsMaximalStatus { get; set; }
		public int SkillLevel { get; set; }
		public int? BoxLotTotalNum { get; set; }
		public LineupType LineupType { get; set; }
		
		public override string ToString()
		{
			var props = new string[] {
				"\"card_number\":" + JsonExtensions.ToJson(CardNumber),
				"\"skills\":" + (Skills == null ? "null" : "[" + string.Join(",", Skills.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"is_maximal_status\":" + JsonExtensions.ToJson(IsMaximalStatus),
				"\"skill_level\":" + JsonExtensions.ToJson(SkillLevel),
				"\"box_lot_total_num\":" + (BoxLotTotalNum == null ? "null" : JsonExtensions.ToJson(BoxLotTotalNum)),
				"\"lineup_type\":" + JsonExtensions.ToJson(LineupType),
			};
			return "{" + string.Join(",", props) + "}";
		}

		public LineupCardData LoadJson(JsonData json)
		{
			return Parse(json);
		}
		
		public static LineupCardData Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static LineupCardData Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (LineupCardData)null);
		}
		
		public static List<LineupCardData> ParseList(string json)
		{
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<LineupCardData>)null);
		}

		/// <summary>
		/// Returns true as soon as any one condition holds: max status, two or more skills, or a
		/// single skill that is enchanted or above the card's base level. A null or empty Skills
		/// list returns false, and so does a lone null skill.
		/// </summary>
		public bool HasLabel() {
			if (IsMaximalStatus) {
				return true;
			}

			if (Skills == null) {
				return false;
			}
			if (Skills.Count >= 2) {
				return true;
			}

			// Only reached with zero or one skill, so the loop checks index 0 at most. For
			// example, with a master SkillId 10 at level 1, skill 10 at level 2 gives true and
			// skill 10 at level 1 gives false. A different skill at level 2 or higher gives true.
			CardCharacterMaster cardMaster = Models.GameModel.Current.Master.GetCardMaster(CardNumber);

			for (int i = 0; i < Skills.Count; i++) {
				Skill skill = Skills[i];
				if (skill == null) {
					continue;
				}

				if (skill.HasEnchanted()) {
					return true;
				}

				if (i == 0) {
					if (cardMaster.SkillId == skill.SkillId) {
						// A null master level means a matching skill never earns a label by its
						// level.
						if (cardMaster.SkillLevel != null &&
							cardMaster.SkillLevel.Value < skill.SkillLevel) {
							return true;
						}
					} else if (skill.SkillLevel >= 2) {
						return true;
					}
				} else {
					if (skill.SkillLevel >= 2) {
						return true;
					}
				}
			}

			return false;
		}
	}
}
