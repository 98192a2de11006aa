/*
 * Holds one friend entry (id, play and greeting flags, message-block flag, name and village
 * coordinates) and converts it to and from JSON. ToString builds the JSON object by hand with
 * snake_case keys. The Parse overloads and LoadJson read data through the LitJson Create
 * extension, and ParseList reads a whole JSON document into a list.
 */
using System;
using System.Collections.Generic;

using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class KakaoFriendInfo : IJsonLoadable<KakaoFriendInfo>
{
	//
	// 생성자
	//
	public KakaoFriendInfo()
	{
	}
	
	public KakaoFriendInfo(string kakaoId, bool isGamePlay, bool isSendGreeting,
			bool isMessageBlocked, string userName, int villageX, int villageY)
	{
		KakaoId = kakaoId;
		IsGamePlay = isGamePlay;
		IsSendGreeting = isSendGreeting;
		IsMessageBlocked = isMessageBlocked;
		UserName = userName;
		VillageX = villageX;
		VillageY = villageY;
	}
	
	//
	// 프로퍼티
	//
	public string KakaoId { get; set; }
	public bool IsGamePlay { get; set; }
	public bool IsSendGreeting { get; set; }
	public bool IsMessageBlocked { get; set; }
	public string UserName { get; set; }
	public int VillageX { get; set; }
	public int VillageY { get; set; }
	
	//
	// 메소드
	//
	public override string ToString()
	{
		// Each token is one key:value pair, and these keys are the JSON field names, so renaming
		// one changes the emitted format.
		string[] tokens = {
			"\"kakao_id\":" + JsonExtensions.ToJson(KakaoId),
			"\"is_game_play\":" + JsonExtensions.ToJson(IsGamePlay),
			"\"is_send_greeting\":" + JsonExtensions.ToJson(IsSendGreeting),
			"\"is_message_blocked\":" + JsonExtensions.ToJson(IsMessageBlocked),
			"\"user_name\":" + JsonExtensions.ToJson(UserName),
			"\"village_x\":" + JsonExtensions.ToJson(VillageX),
			"\"village_y\":" + JsonExtensions.ToJson(VillageY)
		};
		return "{" + String.Join(",", tokens) + "}";
	}
	
	/// <summary>
	/// Returns Parse's result rather than filling this instance, so callers must use the returned
	/// object.
	/// </summary>
	public KakaoFriendInfo LoadJson(JsonData json) { return Parse(json); }
	
	public static KakaoFriendInfo Parse(string json)
	{
		return Parse(JsonMapper.ToObject(json));
	}
	
	public static KakaoFriendInfo Parse(JsonData jsonData)
	{
		return jsonData.Create<KakaoFriendInfo>(null);
	}
	
	public static List<KakaoFriendInfo> ParseList(string json)
	{
		return JsonMapper.ToObject(json).Create<List<KakaoFriendInfo>>(null);
	}
}

} // namespace Solleren.TSS.RPC
