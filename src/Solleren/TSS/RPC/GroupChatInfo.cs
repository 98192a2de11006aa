using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// グループチャット情報
    /// A group chat: its group, its brief, its members and its creator.
    /// </summary>
    public class GroupChatInfo : IJsonLoadable<GroupChatInfo>
    {
        public GroupChatInfo()
        {
        }

        public GroupChatInfo(ChatGroupInfo groupInfo, string brief, List<GroupChatMemberInfo> memberList, int createUserId, bool? autoInviteNewMemberFlg)
        {
            this.GroupInfo = groupInfo;
            this.Brief = brief;
            this.MemberList = memberList;
            this.CreateUserId = createUserId;
            this.AutoInviteNewMemberFlg = autoInviteNewMemberFlg;
        }

        #region Json属性

        /// <summary>group_info</summary>
        public ChatGroupInfo GroupInfo { get; set; }
        /// <summary>brief</summary>
        public string Brief { get; set; }
        /// <summary>member_list (null when the key is absent)</summary>
        public List<GroupChatMemberInfo> MemberList { get; set; }
        /// <summary>create_user_id</summary>
        public int CreateUserId { get; set; }
        /// <summary>auto_invite_new_member_flg (null when the key is absent)</summary>
        public bool? AutoInviteNewMemberFlg { get; set; }

        #endregion

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            var dictionary = new[] {
                "\"group_info\":" + JsonExtensions.ToJson(GroupInfo),
                "\"brief\":" + JsonExtensions.ToJson(Brief),
                "\"member_list\":" + (MemberList == null ? "null" : "[" + string.Join(",", MemberList.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"create_user_id\":" + JsonExtensions.ToJson(CreateUserId),
                "\"auto_invite_new_member_flg\":" + JsonExtensions.ToJson(AutoInviteNewMemberFlg),
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        public GroupChatInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GroupChatInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GroupChatInfo Parse(JsonData jsonData)
        {
            return jsonData.Create((GroupChatInfo)null);
        }

        public static List<GroupChatInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<GroupChatInfo>)null);
        }
    }
}
