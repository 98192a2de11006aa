/*
 * Holds the war or strife settings from war_info and converts them between JSON and objects. Text
 * goes through JsonMapper.ToObject to JsonData, and every parse path, LoadJson included, ends in
 * the JsonData Create extension. ToString writes the same seven keys back out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// 戦争情報
    /// The settings of a war (or strife) as the server sends them under war_info.
    /// </summary>
    public class WarInfo : IJsonLoadable<WarInfo>
    {
        /// <summary>
        /// Leaves the ints at 0, UseSupportFlg false and WarTileVersion null until the properties
        /// are set.
        /// </summary>
        public WarInfo()
        {
        }

        /// <summary>
        /// Stores each argument as given, with no range or null checks.
        /// </summary>
        public WarInfo(int maxSetCardNum, int maxVillageNum, int chatPollingInterval, int dispatchCancellationLimitTime, string warTileVersion, int maxTeamMemberNum, bool useSupportFlg)
        {
            this.MaxSetCardNum = maxSetCardNum;
            this.MaxVillageNum = maxVillageNum;
            this.ChatPollingInterval = chatPollingInterval;
            this.DispatchCancellationLimitTime = dispatchCancellationLimitTime;
            this.WarTileVersion = warTileVersion;
            this.MaxTeamMemberNum = maxTeamMemberNum;
            this.UseSupportFlg = useSupportFlg;
        }

        #region Json属性

        /// <summary>max_set_card_num</summary>
        public int MaxSetCardNum { get; set; }
        /// <summary>max_village_num</summary>
        public int MaxVillageNum { get; set; }
        /// <summary>chat_polling_interval</summary>
        public int ChatPollingInterval { get; set; }
        /// <summary>dispatch_cancellation_limit_time</summary>
        public int DispatchCancellationLimitTime { get; set; }
        /// <summary>war_tile_version (null when the key is absent)</summary>
        public string WarTileVersion { get; set; }
        /// <summary>max_team_member_num</summary>
        public int MaxTeamMemberNum { get; set; }
        /// <summary>use_support_flg</summary>
        public bool UseSupportFlg { get; set; }

        #endregion

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            // Each entry is one key with its value already rendered as JSON text, in the order the
            // properties are declared.
            var dictionary = new[] {
                "\"max_set_card_num\":" + JsonExtensions.ToJson(MaxSetCardNum),
                "\"max_village_num\":" + JsonExtensions.ToJson(MaxVillageNum),
                "\"chat_polling_interval\":" + JsonExtensions.ToJson(ChatPollingInterval),
                "\"dispatch_cancellation_limit_time\":" + JsonExtensions.ToJson(DispatchCancellationLimitTime),
                "\"war_tile_version\":" + JsonExtensions.ToJson(WarTileVersion),
                "\"max_team_member_num\":" + JsonExtensions.ToJson(MaxTeamMemberNum),
                "\"use_support_flg\":" + JsonExtensions.ToJson(UseSupportFlg),
            };
            // string.Join puts commas only between entries, so seven entries give seven members
            // and no trailing comma.
            return "{" + string.Join(",", dictionary) + "}";
        }

        /// <summary>
        /// Neither reads nor changes this instance; it returns what Parse builds from json.
        /// </summary>
        public WarInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        /// <summary>
        /// The text goes to LitJson first, so malformed JSON fails there before any mapping.
        /// </summary>
        public static WarInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static WarInfo Parse(JsonData jsonData)
        {
            // The typed null names WarInfo as the type Create returns.
            return jsonData.Create((WarInfo)null);
        }

        public static List<WarInfo> ParseList(string json)
        {
            // Here the typed null names List<WarInfo>, so Create returns a list rather than one
            // object.
            return JsonMapper.ToObject(json).Create((List<WarInfo>)null);
        }
    }
}
