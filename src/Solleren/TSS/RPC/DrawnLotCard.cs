using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// ガチャで引いたカード
    /// One card drawn from a lot, as the lot result and chat messages show it.
    /// </summary>
    public class DrawnLotCard : IJsonLoadable<DrawnLotCard>
    {
        public DrawnLotCard()
        {
        }

        public DrawnLotCard(int? drawnCardId, int cardNumber, List<Skill> skills, int? rewardId, int abilityId, int? assistAbilityId, bool isMaximalStatus, int skillLevel, int? assistAbilityLevel, string indemnityMessage, bool canTweet, bool? isNew)
        {
            this.DrawnCardId = drawnCardId;
            this.CardNumber = cardNumber;
            this.Skills = skills;
            this.RewardId = rewardId;
            this.AbilityId = abilityId;
            this.AssistAbilityId = assistAbilityId;
            this.IsMaximalStatus = isMaximalStatus;
            this.SkillLevel = skillLevel;
            this.AssistAbilityLevel = assistAbilityLevel;
            this.IndemnityMessage = indemnityMessage;
            this.CanTweet = canTweet;
            this.IsNew = isNew;
        }

        #region Json属性

        /// <summary>drawn_card_id (null when the key is absent)</summary>
        public int? DrawnCardId { get; set; }
        /// <summary>card_number</summary>
        public int CardNumber { get; set; }
        /// <summary>skills (null when the key is absent)</summary>
        public List<Skill> Skills { get; set; }
        /// <summary>reward_id (null when the key is absent)</summary>
        public int? RewardId { get; set; }
        /// <summary>ability_id</summary>
        public int AbilityId { get; set; }
        /// <summary>assist_ability_id (null when the key is absent)</summary>
        public int? AssistAbilityId { get; set; }
        /// <summary>is_maximal_status</summary>
        public bool IsMaximalStatus { get; set; }
        /// <summary>skill_level</summary>
        public int SkillLevel { get; set; }
        /// <summary>assist_ability_level (null when the key is absent)</summary>
        public int? AssistAbilityLevel { get; set; }
        /// <summary>indemnity_message (null when the key is absent)</summary>
        public string IndemnityMessage { get; set; }
        /// <summary>can_tweet</summary>
        public bool CanTweet { get; set; }
        /// <summary>is_new (null when the key is absent)</summary>
        public bool? IsNew { get; set; }

        #endregion

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            var dictionary = new[] {
                "\"drawn_card_id\":" + JsonExtensions.ToJson(DrawnCardId),
                "\"card_number\":" + JsonExtensions.ToJson(CardNumber),
                "\"skills\":" + (Skills == null ? "null" : "[" + string.Join(",", Skills.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"reward_id\":" + JsonExtensions.ToJson(RewardId),
                "\"ability_id\":" + JsonExtensions.ToJson(AbilityId),
                "\"assist_ability_id\":" + JsonExtensions.ToJson(AssistAbilityId),
                "\"is_maximal_status\":" + JsonExtensions.ToJson(IsMaximalStatus),
                "\"skill_level\":" + JsonExtensions.ToJson(SkillLevel),
                "\"assist_ability_level\":" + JsonExtensions.ToJson(AssistAbilityLevel),
                "\"indemnity_message\":" + JsonExtensions.ToJson(IndemnityMessage),
                "\"can_tweet\":" + JsonExtensions.ToJson(CanTweet),
                "\"is_new\":" + JsonExtensions.ToJson(IsNew),
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        public DrawnLotCard LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static DrawnLotCard Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static DrawnLotCard Parse(JsonData jsonData)
        {
            return jsonData.Create((DrawnLotCard)null);
        }

        public static List<DrawnLotCard> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<DrawnLotCard>)null);
        }
    }
}
