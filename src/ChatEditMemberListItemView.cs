using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// チャットメンバーリスト（グループ情報編集）１行分のビュー
/// </summary>
public class ChatEditMemberListItemView : NGUIBase
{
    //--------------------------------------------------------------------------
    public GroupChatMemberInfo GroupChatMemberInfo { get; protected set; }
}
