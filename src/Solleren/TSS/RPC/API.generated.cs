/*
 * Response objects for a group of server calls are defined here, and each one converts between its
 * public properties and JSON. Incoming data takes one path: Parse(string) uses LitJson's
 * JsonMapper.ToObject to build a JsonData tree, and Parse(JsonData) passes that tree to the Create
 * extension to build the typed object. The instance method LoadJson sends the same call to the
 * static Parse, so these classes can be loaded through IJsonLoadable. Going the other way,
 * ToString builds the JSON text by hand. It joins one "key":value piece per property and writes
 * the literal null for members that are guarded and unset. No state is shared between the classes,
 * and no call order is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
namespace Solleren.TSS.RPC
{
    //■■■■■■■■■■
    //■■■■■■■■■■
    //■■■マジカルくじ
    //■■■■■■■■■■
    //■■■■■■■■■■

    /// <summary>
    /// サーバー呼出しGetPictureBox
    /// JSONString作成部分
    /// </summary>
	public class GetPictureBoxResponse : IJsonLoadable<GetPictureBoxResponse>
	{
        ///<summary>カード#</summary>
    	public List<System.Nullable<int>> CardNumbers { get; set; }
        ///<summary>報酬情報</summary>
    	public List<PictureBoxRewardItem> Rewards { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // One string is built for each property, in the order the keys will appear in the
		  // output. When a list is null, the literal null is written. Otherwise each element goes
		  // through JsonExtensions.ToJson and the results are joined inside brackets. For example,
		  // Rewards holding two items gives "rewards":[<item1>,<item2>], and an empty list gives
		  // "rewards":[].
		  string[] ary = new string[] {
		    "\"card_numbers\":" +
		    (this.CardNumbers == null ? "null" : "[" + string.Join(",", this.CardNumbers.Select(i => JsonExtensions.ToJson(i) ).ToArray()) + "]"),
		    "\"rewards\":" +
		    (this.Rewards == null ? "null" : "[" + string.Join(",", this.Rewards.Select(i => JsonExtensions.ToJson(i) ).ToArray()) + "]")
		  };
		  // string.Join puts commas only between the pieces, so two pieces give
		  // {"card_numbers":…,"rewards":…} with no trailing comma. Reordering the array reorders
		  // the keys.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// This method does not fill in the current instance. It returns a new object from the
		/// static Parse, so callers must use the return value.
		/// </summary>
		public GetPictureBoxResponse LoadJson (JsonData json)
		{
			// Overload resolution picks Parse(JsonData) here, because json already has that type.
			return Parse (json);
		}
		
		// 値のみParse
		public static GetPictureBoxResponse Parse(string json)
		{
			// The text is parsed into a JsonData tree first, so a syntax error in the string is
			// raised by the mapper before any response object exists.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static GetPictureBoxResponse Parse(JsonData jsonData)
		{
			// The null cast supplies no data. Its static type is what lets the generic Create
			// extension know to produce a GetPictureBoxResponse.
			return ((JsonData)jsonData).Create((GetPictureBoxResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しAcquirePictureBoxReward
    /// JSONString作成部分
    /// </summary>
	public class AcquirePictureBoxRewardResponse : IJsonLoadable<AcquirePictureBoxRewardResponse>
	{

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // This response declares no properties, so the array of key/value pieces starts and
		  // stays empty.
		  string[] ary = new string[] {};
		  // Joining an empty array yields an empty string, so the result is always exactly "{}".
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// LoadJson returns the object that Parse builds and leaves this instance unchanged.
		/// </summary>
		public AcquirePictureBoxRewardResponse LoadJson (JsonData json)
		{
			// Parse(JsonData) is the overload bound here.
			return Parse (json);
		}
		
		// 値のみParse
		public static AcquirePictureBoxRewardResponse Parse(string json)
		{
			// The text becomes a JsonData tree, which the JsonData overload below then converts.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static AcquirePictureBoxRewardResponse Parse(JsonData jsonData)
		{
			// The null cast only names the target type for Create. Because the class has no
			// properties, ToString gives "{}" no matter what this returns.
			return ((JsonData)jsonData).Create((AcquirePictureBoxRewardResponse)null);
		}

	}

    //■■■■■■■■■■
    //■■■■■■■■■■
    //■■■operated_territory
    //■■■■■■■■■■
    //■■■■■■■■■■

    /// <summary>
    /// サーバー呼出しGetOperatedTerritoryInfo
    /// JSONString作成部分
    /// </summary>
	public class GetOperatedTerritoryInfoResponse : IJsonLoadable<GetOperatedTerritoryInfoResponse>
	{
        ///<summary>操作都城情報</summary>
    	public OperatedTerritoryInfo OperatedTerritoryInfo { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // OperatedTerritoryInfo has no null check. How an unset value is written depends
		  // entirely on JsonExtensions.ToJson.
		  string[] ary = new string[] {
		    "\"operated_territory_info\":" +
		    JsonExtensions.ToJson(this.OperatedTerritoryInfo)
		  };
		  // With a single piece there is no comma, and the output is
		  // {"operated_territory_info":…}.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// A fresh object comes back from Parse, and this instance is not modified.
		/// </summary>
		public GetOperatedTerritoryInfoResponse LoadJson (JsonData json)
		{
			// Binds to Parse(JsonData), since the argument is already a tree.
			return Parse (json);
		}
		
		// 値のみParse
		public static GetOperatedTerritoryInfoResponse Parse(string json)
		{
			// String input is parsed by JsonMapper.ToObject before conversion.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static GetOperatedTerritoryInfoResponse Parse(JsonData jsonData)
		{
			// The typed null tells Create which type to produce.
			return ((JsonData)jsonData).Create((GetOperatedTerritoryInfoResponse)null);
		}

	}

    //■■■■■■■■■■
    //■■■■■■■■■■
    //■■■チャット
    //■■■■■■■■■■
    //■■■■■■■■■■

    /// <summary>
    /// サーバー呼出しGetNewChatInfo
    /// JSONString作成部分
    /// </summary>
	public class GetNewChatInfoResponse : IJsonLoadable<GetNewChatInfoResponse>
	{
        ///<summary>自分が属しているグループのチャット情報</summary>
    	public List<ChatGroupInfo> GroupInfoList { get; set; }
        ///<summary>チャット内容</summary>
    	public List<ChatInfo> ChatInfoList { get; set; }
        ///<summary>叫び可能人数(0の場合は不可)</summary>
    	public int AllianceNum { get; set; }
        ///<summary>叫びを送る条件</summary>
    	public ChatShoutConditionInfo ShoutConditionInfo { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // GroupInfoList is passed straight to Select without a null check, so it must be set
		  // before ToString is called. ChatInfoList, by contrast, falls back to the literal null.
		  // AllianceNum is an int and therefore always has a value to write.
		  string[] ary = new string[] {
		    "\"group_info_list\":[" + string.Join(",", GroupInfoList.Select(i => JsonExtensions.ToJson(i) ).ToArray()) + "]",
		    "\"chat_info_list\":" +
		    (this.ChatInfoList == null ? "null" : "[" + string.Join(",", this.ChatInfoList.Select(i => JsonExtensions.ToJson(i) ).ToArray()) + "]"),
		    "\"alliance_num\":" + JsonExtensions.ToJson(this.AllianceNum),
		    "\"shout_condition_info\":" +
		    JsonExtensions.ToJson(this.ShoutConditionInfo)
		  };
		  // The four pieces are joined in the order group_info_list, chat_info_list, alliance_num,
		  // shout_condition_info.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// The parsed result is returned, not stored in this instance.
		/// </summary>
		public GetNewChatInfoResponse LoadJson (JsonData json)
		{
			// Forwards to the JsonData overload.
			return Parse (json);
		}
		
		// 値のみParse
		public static GetNewChatInfoResponse Parse(string json)
		{
			// A malformed string is reported by the mapper at this step.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static GetNewChatInfoResponse Parse(JsonData jsonData)
		{
			// The target type of Create comes from the cast on null.
			return ((JsonData)jsonData).Create((GetNewChatInfoResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しGetChatInfo
    /// JSONString作成部分
    /// </summary>
	public class GetChatInfoResponse : IJsonLoadable<GetChatInfoResponse>
	{
        ///<summary>チャット内容</summary>
    	public List<ChatInfo> ChatInfoList { get; set; }
        ///<summary>叫びを送る条件</summary>
    	public ChatShoutConditionInfo ShoutConditionInfo { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // ChatInfoList is guarded and written as null when unset. ShoutConditionInfo goes to
		  // ToJson unguarded, so its null output depends on that helper.
		  string[] ary = new string[] {
		    "\"chat_info_list\":" +
		    (this.ChatInfoList == null ? "null" : "[" + string.Join(",", this.ChatInfoList.Select(i => JsonExtensions.ToJson(i) ).ToArray()) + "]"),
		    "\"shout_condition_info\":" +
		    JsonExtensions.ToJson(this.ShoutConditionInfo)
		  };
		  // Two pieces give one separating comma: {"chat_info_list":…,"shout_condition_info":…}.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// A new GetChatInfoResponse is returned from Parse.
		/// </summary>
		public GetChatInfoResponse LoadJson (JsonData json)
		{
			// Resolves to Parse(JsonData).
			return Parse (json);
		}
		
		// 値のみParse
		public static GetChatInfoResponse Parse(string json)
		{
			// The text is turned into JsonData first.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static GetChatInfoResponse Parse(JsonData jsonData)
		{
			// The null argument only selects the type that Create returns.
			return ((JsonData)jsonData).Create((GetChatInfoResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しSayChatRemark
    /// JSONString作成部分
    /// </summary>
	public class SayChatRemarkResponse : IJsonLoadable<SayChatRemarkResponse>
	{
        ///<summary>チャット内容</summary>
    	public List<ChatInfo> ChatInfoList { get; set; }
        ///<summary>叫びを送る条件</summary>
    	public ChatShoutConditionInfo ShoutConditionInfo { get; set; }
        ///<summary>自分の残り叫び回数（公開チャットのみ)</summary>
    	public System.Nullable<int> RemainRemarkNum { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // RemainRemarkNum is checked before ToJson is called, so an unset value always comes out
		  // as the literal null. A set value, such as 3, is passed to ToJson as the nullable
		  // itself.
		  string[] ary = new string[] {
		    "\"chat_info_list\":" +
		    (this.ChatInfoList == null ? "null" : "[" + string.Join(",", this.ChatInfoList.Select(i => JsonExtensions.ToJson(i) ).ToArray()) + "]"),
		    "\"shout_condition_info\":" +
		    JsonExtensions.ToJson(this.ShoutConditionInfo),
		    "\"remain_remark_num\":" +
		    (this.RemainRemarkNum == null ? "null" : JsonExtensions.ToJson(this.RemainRemarkNum))
		  };
		  // Three pieces are joined, giving two commas between the keys.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// This instance is left as it was, and the result of Parse is returned.
		/// </summary>
		public SayChatRemarkResponse LoadJson (JsonData json)
		{
			// Binds to the JsonData overload.
			return Parse (json);
		}
		
		// 値のみParse
		public static SayChatRemarkResponse Parse(string json)
		{
			// The string is parsed into a tree before conversion.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static SayChatRemarkResponse Parse(JsonData jsonData)
		{
			// The cast on null gives Create its target type.
			return ((JsonData)jsonData).Create((SayChatRemarkResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しDeleteChatRemark
    /// JSONString作成部分
    /// </summary>
	public class DeleteChatRemarkResponse : IJsonLoadable<DeleteChatRemarkResponse>
	{
        ///<summary>チャット内容</summary>
    	public List<ChatInfo> ChatInfoList { get; set; }
        ///<summary>叫びを送る条件</summary>
    	public ChatShoutConditionInfo ShoutConditionInfo { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // The null check on the list is the same as in the other chat responses. The shout
		  // condition is written through ToJson without a guard.
		  string[] ary = new string[] {
		    "\"chat_info_list\":" +
		    (this.ChatInfoList == null ? "null" : "[" + string.Join(",", this.ChatInfoList.Select(i => JsonExtensions.ToJson(i) ).ToArray()) + "]"),
		    "\"shout_condition_info\":" +
		    JsonExtensions.ToJson(this.ShoutConditionInfo)
		  };
		  // Output shape: {"chat_info_list":…,"shout_condition_info":…}.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// The caller must keep the returned object, because this method does not modify the
		/// current one.
		/// </summary>
		public DeleteChatRemarkResponse LoadJson (JsonData json)
		{
			// Forwards to Parse(JsonData).
			return Parse (json);
		}
		
		// 値のみParse
		public static DeleteChatRemarkResponse Parse(string json)
		{
			// Parsing to JsonData happens here, before any typed object is built.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static DeleteChatRemarkResponse Parse(JsonData jsonData)
		{
			// The typed null names DeleteChatRemarkResponse as the type for Create.
			return ((JsonData)jsonData).Create((DeleteChatRemarkResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しCreateGroupChat
    /// JSONString作成部分
    /// </summary>
	public class CreateGroupChatResponse : IJsonLoadable<CreateGroupChatResponse>
	{
        ///<summary>作ったグループの情報</summary>
    	public GroupChatInfo GroupChatInfo { get; set; }
        ///<summary>叫びを送る条件</summary>
    	public ChatShoutConditionInfo ShoutConditionInfo { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // Neither property has a null check. GroupChatInfo and ShoutConditionInfo both rely on
		  // ToJson for how unset values are written.
		  string[] ary = new string[] {
		    "\"group_chat_info\":" +
		    JsonExtensions.ToJson(this.GroupChatInfo),
		    "\"shout_condition_info\":" +
		    JsonExtensions.ToJson(this.ShoutConditionInfo)
		  };
		  // Two pieces are joined with a single comma.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// Returns what Parse builds.
		/// </summary>
		public CreateGroupChatResponse LoadJson (JsonData json)
		{
			// Resolves to the JsonData overload.
			return Parse (json);
		}
		
		// 値のみParse
		public static CreateGroupChatResponse Parse(string json)
		{
			// The raw text goes through JsonMapper.ToObject first.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static CreateGroupChatResponse Parse(JsonData jsonData)
		{
			// Create infers its target from the cast on null.
			return ((JsonData)jsonData).Create((CreateGroupChatResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しEditGroupChat
    /// JSONString作成部分
    /// </summary>
	public class EditGroupChatResponse : IJsonLoadable<EditGroupChatResponse>
	{
        ///<summary>作成したグループの情報</summary>
    	public GroupChatInfo GroupChatInfo { get; set; }
        ///<summary>チャット内容</summary>
    	public List<ChatInfo> ChatInfoList { get; set; }
        ///<summary>叫びを送る条件</summary>
    	public ChatShoutConditionInfo ShoutConditionInfo { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // Only the list is guarded here. GroupChatInfo and ShoutConditionInfo go to ToJson as
		  // they are, in the key order group_chat_info, chat_info_list, shout_condition_info.
		  string[] ary = new string[] {
		    "\"group_chat_info\":" +
		    JsonExtensions.ToJson(this.GroupChatInfo),
		    "\"chat_info_list\":" +
		    (this.ChatInfoList == null ? "null" : "[" + string.Join(",", this.ChatInfoList.Select(i => JsonExtensions.ToJson(i) ).ToArray()) + "]"),
		    "\"shout_condition_info\":" +
		    JsonExtensions.ToJson(this.ShoutConditionInfo)
		  };
		  // Three pieces, separated by two commas.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// A fresh object is returned, and this one is untouched.
		/// </summary>
		public EditGroupChatResponse LoadJson (JsonData json)
		{
			// Binds to Parse(JsonData).
			return Parse (json);
		}
		
		// 値のみParse
		public static EditGroupChatResponse Parse(string json)
		{
			// The text is parsed to a tree before conversion.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static EditGroupChatResponse Parse(JsonData jsonData)
		{
			// The null cast only carries the type.
			return ((JsonData)jsonData).Create((EditGroupChatResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しDeleteGroupChat
    /// JSONString作成部分
    /// </summary>
	public class DeleteGroupChatResponse : IJsonLoadable<DeleteGroupChatResponse>
	{
        ///<summary>叫びを送る条件</summary>
    	public ChatShoutConditionInfo ShoutConditionInfo { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // There is a single unguarded piece, so the output is {"shout_condition_info":…} with
		  // whatever ToJson writes for the value.
		  string[] ary = new string[] {
		    "\"shout_condition_info\":" +
		    JsonExtensions.ToJson(this.ShoutConditionInfo)
		  };
		  // With one entry, Join adds no comma.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// The result of Parse is returned instead of being copied into this instance.
		/// </summary>
		public DeleteGroupChatResponse LoadJson (JsonData json)
		{
			// Forwards to the JsonData overload.
			return Parse (json);
		}
		
		// 値のみParse
		public static DeleteGroupChatResponse Parse(string json)
		{
			// A syntax error in json surfaces from the mapper call.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static DeleteGroupChatResponse Parse(JsonData jsonData)
		{
			// Target type for Create is taken from the typed null.
			return ((JsonData)jsonData).Create((DeleteGroupChatResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しGetGroupChatInfo
    /// JSONString作成部分
    /// </summary>
	public class GetGroupChatInfoResponse : IJsonLoadable<GetGroupChatInfoResponse>
	{
        ///<summary>グループ情報</summary>
    	public GroupChatInfo GroupChatInfo { get; set; }
        ///<summary>叫びを送る条件</summary>
    	public ChatShoutConditionInfo ShoutConditionInfo { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // Both values go to ToJson without null checks, in the same key order as the
		  // CreateGroupChat response.
		  string[] ary = new string[] {
		    "\"group_chat_info\":" +
		    JsonExtensions.ToJson(this.GroupChatInfo),
		    "\"shout_condition_info\":" +
		    JsonExtensions.ToJson(this.ShoutConditionInfo)
		  };
		  // Joined as {"group_chat_info":…,"shout_condition_info":…}.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// The caller receives a new object from Parse.
		/// </summary>
		public GetGroupChatInfoResponse LoadJson (JsonData json)
		{
			// Resolves to Parse(JsonData).
			return Parse (json);
		}
		
		// 値のみParse
		public static GetGroupChatInfoResponse Parse(string json)
		{
			// The string is converted to JsonData first.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static GetGroupChatInfoResponse Parse(JsonData jsonData)
		{
			// The cast on null chooses GetGroupChatInfoResponse for Create.
			return ((JsonData)jsonData).Create((GetGroupChatInfoResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しGetGroupChatMemberList
    /// JSONString作成部分
    /// </summary>
	public class GetGroupChatMemberListResponse : IJsonLoadable<GetGroupChatMemberListResponse>
	{
        ///<summary>メンバー情報</summary>
    	public List<GroupChatMemberInfo> MemberList { get; set; }
        ///<summary>叫びを送る条件</summary>
    	public ChatShoutConditionInfo ShoutConditionInfo { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // An unset MemberList is written as null. An empty one is written as [], so the two
		  // cases stay distinct in the output.
		  string[] ary = new string[] {
		    "\"member_list\":" +
		    (this.MemberList == null ? "null" : "[" + string.Join(",", this.MemberList.Select(i => JsonExtensions.ToJson(i) ).ToArray()) + "]"),
		    "\"shout_condition_info\":" +
		    JsonExtensions.ToJson(this.ShoutConditionInfo)
		  };
		  // Two pieces, one comma.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// Returns the parsed object and leaves this one unchanged.
		/// </summary>
		public GetGroupChatMemberListResponse LoadJson (JsonData json)
		{
			// Binds to the JsonData overload.
			return Parse (json);
		}
		
		// 値のみParse
		public static GetGroupChatMemberListResponse Parse(string json)
		{
			// The text becomes a tree via JsonMapper.ToObject.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static GetGroupChatMemberListResponse Parse(JsonData jsonData)
		{
			// The typed null gives Create its return type.
			return ((JsonData)jsonData).Create((GetGroupChatMemberListResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しSearchUserByName
    /// JSONString作成部分
    /// </summary>
	public class SearchUserByNameResponse : IJsonLoadable<SearchUserByNameResponse>
	{
        ///<summary>ユーザー情報</summary>
    	public GroupChatMemberInfo UserInfo { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // When UserInfo is unset, the output is {"user_info":null}. The guard keeps the null
		  // from reaching ToJson.
		  string[] ary = new string[] {
		    "\"user_info\":" +
		    (this.UserInfo == null ? "null" : JsonExtensions.ToJson(this.UserInfo))
		  };
		  // A single piece, so there is no comma inside the braces.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// LoadJson returns the object that Parse produces.
		/// </summary>
		public SearchUserByNameResponse LoadJson (JsonData json)
		{
			// Forwards to Parse(JsonData).
			return Parse (json);
		}
		
		// 値のみParse
		public static SearchUserByNameResponse Parse(string json)
		{
			// Parsing into JsonData happens before conversion.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static SearchUserByNameResponse Parse(JsonData jsonData)
		{
			// The null cast supplies only the target type.
			return ((JsonData)jsonData).Create((SearchUserByNameResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しInvitePrivateChatMember
    /// JSONString作成部分
    /// </summary>
	public class InvitePrivateChatMemberResponse : IJsonLoadable<InvitePrivateChatMemberResponse>
	{

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // No properties are declared, so no pieces are produced.
		  string[] ary = new string[] {};
		  // The empty join makes the output always "{}".
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// Returns a new object from Parse.
		/// </summary>
		public InvitePrivateChatMemberResponse LoadJson (JsonData json)
		{
			// Binds to the JsonData overload.
			return Parse (json);
		}
		
		// 値のみParse
		public static InvitePrivateChatMemberResponse Parse(string json)
		{
			// The string is parsed to a tree first.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static InvitePrivateChatMemberResponse Parse(JsonData jsonData)
		{
			// Create gets its target type from the cast on null.
			return ((JsonData)jsonData).Create((InvitePrivateChatMemberResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しLeaveGroupChatMember
    /// JSONString作成部分
    /// </summary>
	public class LeaveGroupChatMemberResponse : IJsonLoadable<LeaveGroupChatMemberResponse>
	{
        ///<summary>叫びを送る条件</summary>
    	public ChatShoutConditionInfo ShoutConditionInfo { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // The shout condition is the only key, and it is written through ToJson without a guard.
		  string[] ary = new string[] {
		    "\"shout_condition_info\":" +
		    JsonExtensions.ToJson(this.ShoutConditionInfo)
		  };
		  // Output shape: {"shout_condition_info":…}.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// This instance is not filled in, and the parsed object is returned.
		/// </summary>
		public LeaveGroupChatMemberResponse LoadJson (JsonData json)
		{
			// Resolves to Parse(JsonData).
			return Parse (json);
		}
		
		// 値のみParse
		public static LeaveGroupChatMemberResponse Parse(string json)
		{
			// JsonMapper.ToObject turns the text into JsonData here.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static LeaveGroupChatMemberResponse Parse(JsonData jsonData)
		{
			// The typed null names the type that Create builds.
			return ((JsonData)jsonData).Create((LeaveGroupChatMemberResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しBanishPrivateChatMember
    /// JSONString作成部分
    /// </summary>
	public class BanishPrivateChatMemberResponse : IJsonLoadable<BanishPrivateChatMemberResponse>
	{

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // With no properties, the array of pieces is empty.
		  string[] ary = new string[] {};
		  // The result is always "{}".
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// The caller must use the object returned from Parse.
		/// </summary>
		public BanishPrivateChatMemberResponse LoadJson (JsonData json)
		{
			// Forwards to the JsonData overload.
			return Parse (json);
		}
		
		// 値のみParse
		public static BanishPrivateChatMemberResponse Parse(string json)
		{
			// The string goes through the mapper before conversion.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static BanishPrivateChatMemberResponse Parse(JsonData jsonData)
		{
			// The cast on null only selects the type for Create.
			return ((JsonData)jsonData).Create((BanishPrivateChatMemberResponse)null);
		}

	}

    //■■■■■■■■■■
    //■■■■■■■■■■
    //■■■プロフィール(他人)参照
    //■■■■■■■■■■
    //■■■■■■■■■■

    /// <summary>
    /// サーバー呼出しGetUserProfile
    /// JSONString作成部分
    /// </summary>
	public class GetUserProfileResponse : IJsonLoadable<GetUserProfileResponse>
	{
        ///<summary>ユーザー情報</summary>
    	public SimpleUser User { get; set; }
        ///<summary>同盟</summary>
    	public Alliance Alliance { get; set; }
        ///<summary>同盟役職</summary>
    	public AlliancePost AlliancePostType { get; set; }
        ///<summary>都城名</summary>
    	public string VillageName { get; set; }
        ///<summary>ユーザーが所有する都城の座標</summary>
    	public Position VillagePosition { get; set; }
        ///<summary>所持都城数</summary>
    	public int VillageCount { get; set; }
        ///<summary>ユーザーの総人口</summary>
    	public int UserTotalPopulation { get; set; }
        ///<summary>ランキング情報</summary>
    	public ProfileRankingInfo Ranking { get; set; }
        ///<summary>トロフィー情報</summary>
    	public List<TrophyInfo> Trophys { get; set; }
        ///<summary>コメント</summary>
    	public string Comment { get; set; }
        ///<summary>都城強奪不可期限</summary>
    	public string CannotJoinPeriodTime { get; set; }
        ///<summary>残起死回生制限期限</summary>
    	public string DefeatedPeriodTime { get; set; }
        ///<summary>都城保護残り時間の表示</summary>
    	public string ProtectedPeriodTime { get; set; }
        ///<summary>休戦中であるか</summary>
    	public bool InTruce { get; set; }
        ///<summary>アカウント凍結停止中か</summary>
    	public bool IsSuspendedAccount { get; set; }
        ///<summary>ユーザー名変更可能か</summary>
    	public bool CanChangeUserName { get; set; }
        ///<summary>改ざん戦闘履歴ボタンの表示可否</summary>
    	public bool ShowHistoryButton { get; set; }
        ///<summary>シリアルコードボタンの表示可否</summary>
    	public bool ShowSerialButton { get; set; }
        ///<summary>友達招待コードボタンの表示可否</summary>
    	public bool ShowFriendInvitationButton { get; set; }
        ///<summary>SNS設定ボタンの表示可否</summary>
    	public bool ShowSnsButton { get; set; }
        ///<summary>報酬受取設定ボタンの表示可否</summary>
    	public bool ShowRewardSettingsButton { get; set; }
        ///<summary>メールマガジンボタンの表示可否</summary>
    	public bool ShowMailMagazineButton { get; set; }
        ///<summary>ブラック登録可能な最大人数</summary>
    	public int BlackListMax { get; set; }
        ///<summary>友達通行手形の送信可否</summary>
    	public bool CanInvite { get; set; }
        ///<summary>警告文</summary>
    	public string InviteWarningMessage { get; set; }
        ///<summary>通常メール画面を開くURI</summary>
    	public string OpenNormalMailUri { get; set; }
        ///<summary>友達通行手形送信画面を開くURI</summary>
    	public string OpenInviteMailUri { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // Null handling differs by member here. User, Alliance, AlliancePostType, VillageName,
		  // VillagePosition and Ranking go to ToJson unguarded. Trophys is passed straight to
		  // Select, so it must be non-null. Comment, the three period-time strings,
		  // InviteWarningMessage and both URI strings are guarded and written as null. The int and
		  // bool members always have a value to write.
		  string[] ary = new string[] {
		    "\"user\":" +
		    JsonExtensions.ToJson(this.User),
		    "\"alliance\":" +
		    JsonExtensions.ToJson(this.Alliance),
		    "\"alliance_post_type\":" +
		    JsonExtensions.ToJson(this.AlliancePostType),
		    "\"village_name\":" +
		    JsonExtensions.ToJson(this.VillageName),
		    "\"village_position\":" +
		    JsonExtensions.ToJson(this.VillagePosition),
		    "\"village_count\":" + JsonExtensions.ToJson(this.VillageCount),
		    "\"user_total_population\":" + JsonExtensions.ToJson(this.UserTotalPopulation),
		    "\"ranking\":" +
		    JsonExtensions.ToJson(this.Ranking),
		    "\"trophys\":[" + string.Join(",", this.Trophys.Select(i => JsonExtensions.ToJson(i) ).ToArray()) + "]",
		    "\"comment\":" +
		    (this.Comment == null ? "null" : JsonExtensions.ToJson(this.Comment)),
		    "\"cannot_join_period_time\":" +
		    (this.CannotJoinPeriodTime == null ? "null" : JsonExtensions.ToJson(this.CannotJoinPeriodTime)),
		    "\"defeated_period_time\":" +
		    (this.DefeatedPeriodTime == null ? "null" : JsonExtensions.ToJson(this.DefeatedPeriodTime)),
		    "\"protected_period_time\":" +
		    (this.ProtectedPeriodTime == null ? "null" : JsonExtensions.ToJson(this.ProtectedPeriodTime)),
		    "\"in_truce\":" + JsonExtensions.ToJson(this.InTruce),
		    "\"is_suspended_account\":" + JsonExtensions.ToJson(this.IsSuspendedAccount),
		    "\"can_change_user_name\":" + JsonExtensions.ToJson(this.CanChangeUserName),
		    "\"show_history_button\":" + JsonExtensions.ToJson(this.ShowHistoryButton),
		    "\"show_serial_button\":" + JsonExtensions.ToJson(this.ShowSerialButton),
		    "\"show_friend_invitation_button\":" + JsonExtensions.ToJson(this.ShowFriendInvitationButton),
		    "\"show_sns_button\":" + JsonExtensions.ToJson(this.ShowSnsButton),
		    "\"show_reward_settings_button\":" + JsonExtensions.ToJson(this.ShowRewardSettingsButton),
		    "\"show_mail_magazine_button\":" + JsonExtensions.ToJson(this.ShowMailMagazineButton),
		    "\"black_list_max\":" + JsonExtensions.ToJson(this.BlackListMax),
		    "\"can_invite\":" + JsonExtensions.ToJson(this.CanInvite),
		    "\"invite_warning_message\":" +
		    (this.InviteWarningMessage == null ? "null" : JsonExtensions.ToJson(this.InviteWarningMessage)),
		    "\"open_normal_mail_uri\":" +
		    (this.OpenNormalMailUri == null ? "null" : JsonExtensions.ToJson(this.OpenNormalMailUri)),
		    "\"open_invite_mail_uri\":" +
		    (this.OpenInviteMailUri == null ? "null" : JsonExtensions.ToJson(this.OpenInviteMailUri))
		  };
		  // The pieces are joined in declaration order, so the key sequence in the output matches
		  // the property order of this class.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// Returns the object Parse builds, not this instance.
		/// </summary>
		public GetUserProfileResponse LoadJson (JsonData json)
		{
			// Binds to Parse(JsonData).
			return Parse (json);
		}
		
		// 値のみParse
		public static GetUserProfileResponse Parse(string json)
		{
			// The text is parsed into JsonData before conversion.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static GetUserProfileResponse Parse(JsonData jsonData)
		{
			// The typed null lets Create infer GetUserProfileResponse.
			return ((JsonData)jsonData).Create((GetUserProfileResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しGetAllianceMemberVillageInfo
    /// JSONString作成部分
    /// </summary>
	public class GetAllianceMemberVillageInfoResponse : IJsonLoadable<GetAllianceMemberVillageInfoResponse>
	{
        ///<summary>都城情報</summary>
    	public List<ProfileVillageInfo> VillageList { get; set; }
        ///<summary>同盟情報</summary>
    	public Alliance MyAllianceInfo { get; set; }
        ///<summary>同盟役職</summary>
    	public System.Nullable<AlliancePost> MyAlliancePost { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // All three members are guarded. MyAlliancePost is a nullable enum, so an unset value
		  // becomes the literal null, and a set value is passed to ToJson as the nullable.
		  string[] ary = new string[] {
		    "\"village_list\":" +
		    (this.VillageList == null ? "null" : "[" + string.Join(",", this.VillageList.Select(i => JsonExtensions.ToJson(i) ).ToArray()) + "]"),
		    "\"my_alliance_info\":" +
		    (this.MyAllianceInfo == null ? "null" : JsonExtensions.ToJson(this.MyAllianceInfo)),
		    "\"my_alliance_post\":" +
		    (this.MyAlliancePost == null ? "null" : JsonExtensions.ToJson(this.MyAlliancePost))
		  };
		  // Three pieces are joined with two commas.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// A new object comes back from Parse.
		/// </summary>
		public GetAllianceMemberVillageInfoResponse LoadJson (JsonData json)
		{
			// Resolves to the JsonData overload.
			return Parse (json);
		}
		
		// 値のみParse
		public static GetAllianceMemberVillageInfoResponse Parse(string json)
		{
			// The raw string is parsed via JsonMapper.ToObject.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static GetAllianceMemberVillageInfoResponse Parse(JsonData jsonData)
		{
			// The cast on null supplies the type for Create.
			return ((JsonData)jsonData).Create((GetAllianceMemberVillageInfoResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しCheckBrowseVillageAuthority
    /// JSONString作成部分
    /// </summary>
	public class CheckBrowseVillageAuthorityResponse : IJsonLoadable<CheckBrowseVillageAuthorityResponse>
	{
        ///<summary>所属する同盟内の都城情報閲覧権限の有無</summary>
    	public bool HasAuthority { get; set; }
        ///<summary>同盟情報</summary>
    	public Alliance MyAllianceInfo { get; set; }
        ///<summary>同盟役職</summary>
    	public System.Nullable<AlliancePost> MyAlliancePost { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // HasAuthority is a bool and is always written. The alliance info and post are guarded
		  // in the same way as in GetAllianceMemberVillageInfoResponse.
		  string[] ary = new string[] {
		    "\"has_authority\":" + JsonExtensions.ToJson(this.HasAuthority),
		    "\"my_alliance_info\":" +
		    (this.MyAllianceInfo == null ? "null" : JsonExtensions.ToJson(this.MyAllianceInfo)),
		    "\"my_alliance_post\":" +
		    (this.MyAlliancePost == null ? "null" : JsonExtensions.ToJson(this.MyAlliancePost))
		  };
		  // Key order: has_authority, my_alliance_info, my_alliance_post.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// Returns the parsed object and leaves this one as it is.
		/// </summary>
		public CheckBrowseVillageAuthorityResponse LoadJson (JsonData json)
		{
			// Forwards to Parse(JsonData).
			return Parse (json);
		}
		
		// 値のみParse
		public static CheckBrowseVillageAuthorityResponse Parse(string json)
		{
			// JSON text is converted to a tree first.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static CheckBrowseVillageAuthorityResponse Parse(JsonData jsonData)
		{
			// The typed null selects the return type of Create.
			return ((JsonData)jsonData).Create((CheckBrowseVillageAuthorityResponse)null);
		}

	}

    //■■■■■■■■■■
    //■■■■■■■■■■
    //■■■プロフィール
    //■■■■■■■■■■
    //■■■■■■■■■■
    /// <summary>
    /// サーバー呼出しChangeProfileComment
    /// JSONString作成部分
    /// </summary>
	public class ChangeProfileCommentResponse : IJsonLoadable<ChangeProfileCommentResponse>
	{
        ///<summary>コメント</summary>
    	public string Comment { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // An unset Comment is written as null without calling ToJson.
		  string[] ary = new string[] {
		    "\"comment\":" +
		    (this.Comment == null ? "null" : JsonExtensions.ToJson(this.Comment))
		  };
		  // A single entry gives {"comment":…}.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// The object returned by Parse is the result.
		/// </summary>
		public ChangeProfileCommentResponse LoadJson (JsonData json)
		{
			// Binds to the JsonData overload.
			return Parse (json);
		}
		
		// 値のみParse
		public static ChangeProfileCommentResponse Parse(string json)
		{
			// The string is parsed into JsonData before conversion.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static ChangeProfileCommentResponse Parse(JsonData jsonData)
		{
			// Create takes its target type from the cast on null.
			return ((JsonData)jsonData).Create((ChangeProfileCommentResponse)null);
		}

	}

    /// <summary>
    /// サーバー呼出しChangeUserName
    /// JSONString作成部分
    /// </summary>
	public class ChangeUserNameResponse : IJsonLoadable<ChangeUserNameResponse>
	{
        ///<summary>ユーザー名</summary>
    	public string Name { get; set; }

		/// <summary>
		/// JSON文字列取得 
		/// JSON部分のみ
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
		  // Unlike Comment in the class above, Name has no null check, so how an unset name is
		  // written rests on JsonExtensions.ToJson.
		  string[] ary = new string[] {
		    "\"name\":" + JsonExtensions.ToJson(this.Name)
		  };
		  // One piece, so the output is {"name":…}.
		  return "{" + string.Join(",", ary) + "}";
		}
		/// <summary>
		/// A fresh object is returned from Parse.
		/// </summary>
		public ChangeUserNameResponse LoadJson (JsonData json)
		{
			// Resolves to Parse(JsonData).
			return Parse (json);
		}
		
		// 値のみParse
		public static ChangeUserNameResponse Parse(string json)
		{
			// The text passes through JsonMapper.ToObject first.
			return Parse(JsonMapper.ToObject(json));
		}

		// JsonData版Parse
		public static ChangeUserNameResponse Parse(JsonData jsonData)
		{
			// The null cast only carries the type ChangeUserNameResponse for Create.
			return ((JsonData)jsonData).Create((ChangeUserNameResponse)null);
		}

	}

}
