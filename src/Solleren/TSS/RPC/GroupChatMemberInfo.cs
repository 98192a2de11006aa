/*
 * RPC data for one group chat member: a user plus nullable home coordinates, group membership,
 * alliance post and login status. ToString builds JSON text by hand. LoadJson and the Parse
 * overloads read through LitJson. DeepCopy gives the copy its own User object.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GroupChatMemberInfo : IJsonLoadable<GroupChatMemberInfo>
    {
        public GroupChatMemberInfo() { }

        /// <param name="user">内容</param>
        /// <param name="homeX">ホーム拠点のX座標</param>
        /// <param name="homeY">ホーム拠点のY座標</param>
        /// <param name="joinGroup">協力グループに参加しているか</param>
        /// <param name="alliancePostType">連合の役職</param>
        /// <param name="loginStatus">在線状態</param>
        public GroupChatMemberInfo(SimpleUser user, int? homeX, int? homeY, bool? joinGroup, AlliancePost? alliancePostType, LoginStatusType? loginStatus)
        {
            User = user;
            HomeX = homeX;
            HomeY = homeY;
            JoinGroup = joinGroup;
            AlliancePostType = alliancePostType;
            LoginStatus = loginStatus;
        }

        public GroupChatMemberInfo DeepCopy()
        {
            // MemberwiseClone copies the nullable value-type members; only User is replaced with
            // its own copy.
            var o = (GroupChatMemberInfo) MemberwiseClone();
            var User_copy = User.DeepCopy();
            o.User = User_copy;
            return o;
        }

        /// <summary> 内容</summary>
        public SimpleUser User { get; set; }

        /// <summary>ホーム拠点のX座標</summary>
        public int? HomeX { get; set; }

        /// <summary> ホーム拠点のY座標</summary>
        public int? HomeY { get; set; }

        /// <summary>協力グループに参加しているか</summary>
        public bool? JoinGroup { get; set; }

        /// <summary>連合の役職</summary>
        public AlliancePost? AlliancePostType { get; set; }

        /// <summary>在線状態</summary>
        public LoginStatusType? LoginStatus { get; set; }

        public override string ToString()
        {
            // Keys are written in a fixed order, and any missing nullable member becomes a literal
            // null; a null HomeY, for example, gives "home_y":null.
            var strs = new[]
            {
                "\"user\":" + User.ToJson(),
                "\"home_x\":" + (HomeX == null ? "null" : HomeX.ToJson()),
                "\"home_y\":" + (HomeY == null ? "null" : HomeY.ToJson()),
                "\"join_group\":" + (JoinGroup == null ? "null" : JoinGroup.ToJson()),
                "\"alliance_post_type\":" + (AlliancePostType == null ? "null" : AlliancePostType.ToJson()),
                "\"login_status\":" + (LoginStatus == null ? "null" : LoginStatus.ToJson())
            };
            // Joins the pairs with commas inside braces and adds no whitespace.
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Does not fill this instance; it returns a new object built by Parse.
        /// </summary>
        public GroupChatMemberInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GroupChatMemberInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GroupChatMemberInfo Parse(JsonData jsonData)
        {
            // The typed null gives Create the target type it should build.
            return jsonData.Create((GroupChatMemberInfo)null);
        }

        public static List<GroupChatMemberInfo> ParseList(string json)
        {
            // Parses JSON array text into a list of members.
            return JsonMapper.ToObject(json).Create((List<GroupChatMemberInfo>)null);
        }
    }
}
