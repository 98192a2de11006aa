using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// チャット発言情報
    /// One remark of a chat group. UnreadFlg and DeletableFlg are client-side state that the
    /// chat model sets; they are not part of the JSON.
    /// </summary>
    public class ChatInfo : IJsonLoadable<ChatInfo>
    {
        public ChatInfo()
        {
        }

        public ChatInfo(int remarkId, int groupIdentifierId, string allianceName, int allianceId, ChatDispGroupType dispGroupType, ChatRemarkType remarkType, ChatLinkType linkType, int remarkUserId, string remarkUserName, string message, string remarkDate, bool cardDisplayFlg, DrawnLotCard drawnCard, bool shouted)
        {
            this.RemarkId = remarkId;
            this.GroupIdentifierId = groupIdentifierId;
            this.AllianceName = allianceName;
            this.AllianceId = allianceId;
            this.DispGroupType = dispGroupType;
            this.RemarkType = remarkType;
            this.LinkType = linkType;
            this.RemarkUserId = remarkUserId;
            this.RemarkUserName = remarkUserName;
            this.Message = message;
            this.RemarkDate = remarkDate;
            this.CardDisplayFlg = cardDisplayFlg;
            this.DrawnCard = drawnCard;
            this.Shouted = shouted;
        }

        #region Json属性

        /// <summary>remark_id</summary>
        public int RemarkId { get; set; }
        /// <summary>group_identifier_id</summary>
        public int GroupIdentifierId { get; set; }
        /// <summary>alliance_name (null when the key is absent)</summary>
        public string AllianceName { get; set; }
        /// <summary>alliance_id</summary>
        public int AllianceId { get; set; }
        /// <summary>disp_group_type</summary>
        public ChatDispGroupType DispGroupType { get; set; }
        /// <summary>remark_type</summary>
        public ChatRemarkType RemarkType { get; set; }
        /// <summary>link_type</summary>
        public ChatLinkType LinkType { get; set; }
        /// <summary>remark_user_id</summary>
        public int RemarkUserId { get; set; }
        /// <summary>remark_user_name</summary>
        public string RemarkUserName { get; set; }
        /// <summary>message</summary>
        public string Message { get; set; }
        /// <summary>remark_date</summary>
        public string RemarkDate { get; set; }
        /// <summary>card_display_flg</summary>
        public bool CardDisplayFlg { get; set; }
        /// <summary>drawn_card (null when the key is absent)</summary>
        public DrawnLotCard DrawnCard { get; set; }
        /// <summary>shouted</summary>
        public bool Shouted { get; set; }

        #endregion

        /// <summary>
        /// 未読フラグ (client side; set by the chat model, cleared once the remark is shown)
        /// </summary>
        public bool UnreadFlg { get; set; }

        /// <summary>
        /// 削除可能フラグ (client side; set by the chat model, the delete request is judged by the server)
        /// </summary>
        public bool DeletableFlg { get; set; }

        /// <summary>
        /// Copies the remark, so a view can change its own copy's flags without touching the list
        /// entry it was given. The drawn card is shared; it is only read.
        /// </summary>
        public ChatInfo DeepCopy()
        {
            return (ChatInfo)this.MemberwiseClone();
        }

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            var dictionary = new[] {
                "\"remark_id\":" + JsonExtensions.ToJson(RemarkId),
                "\"group_identifier_id\":" + JsonExtensions.ToJson(GroupIdentifierId),
                "\"alliance_name\":" + JsonExtensions.ToJson(AllianceName),
                "\"alliance_id\":" + JsonExtensions.ToJson(AllianceId),
                "\"disp_group_type\":" + JsonExtensions.ToJson(DispGroupType),
                "\"remark_type\":" + JsonExtensions.ToJson(RemarkType),
                "\"link_type\":" + JsonExtensions.ToJson(LinkType),
                "\"remark_user_id\":" + JsonExtensions.ToJson(RemarkUserId),
                "\"remark_user_name\":" + JsonExtensions.ToJson(RemarkUserName),
                "\"message\":" + JsonExtensions.ToJson(Message),
                "\"remark_date\":" + JsonExtensions.ToJson(RemarkDate),
                "\"card_display_flg\":" + JsonExtensions.ToJson(CardDisplayFlg),
                "\"drawn_card\":" + JsonExtensions.ToJson(DrawnCard),
                "\"shouted\":" + JsonExtensions.ToJson(Shouted),
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        public ChatInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static ChatInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static ChatInfo Parse(JsonData jsonData)
        {
            return jsonData.Create((ChatInfo)null);
        }

        public static List<ChatInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<ChatInfo>)null);
        }
    }
}
