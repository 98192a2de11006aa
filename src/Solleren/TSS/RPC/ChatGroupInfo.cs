using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// チャットグループ情報
    /// One chat group (tab) the user can read or write to.
    /// </summary>
    public class ChatGroupInfo : IJsonLoadable<ChatGroupInfo>
    {
        public ChatGroupInfo()
        {
        }

        public ChatGroupInfo(int identifierId, string name, ChatDispGroupType dispGroupType, bool canShout, int? remainRemarkNum = null)
        {
            this.IdentifierId = identifierId;
            this.Name = name;
            this.DispGroupType = dispGroupType;
            this.CanShout = canShout;
            this.RemainRemarkNum = remainRemarkNum;
        }

        #region Json属性

        /// <summary>identifier_id</summary>
        public int IdentifierId { get; set; }
        /// <summary>name</summary>
        public string Name { get; set; }
        /// <summary>disp_group_type</summary>
        public ChatDispGroupType DispGroupType { get; set; }
        /// <summary>can_shout</summary>
        public bool CanShout { get; set; }
        /// <summary>remain_remark_num (null when the key is absent)</summary>
        public int? RemainRemarkNum { get; set; }

        #endregion

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            var dictionary = new[] {
                "\"identifier_id\":" + JsonExtensions.ToJson(IdentifierId),
                "\"name\":" + JsonExtensions.ToJson(Name),
                "\"disp_group_type\":" + JsonExtensions.ToJson(DispGroupType),
                "\"can_shout\":" + JsonExtensions.ToJson(CanShout),
                "\"remain_remark_num\":" + JsonExtensions.ToJson(RemainRemarkNum),
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        public ChatGroupInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static ChatGroupInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static ChatGroupInfo Parse(JsonData jsonData)
        {
            return jsonData.Create((ChatGroupInfo)null);
        }

        public static List<ChatGroupInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<ChatGroupInfo>)null);
        }
    }
}
