/*
 * Holds one short message (id, optional author, title, date string, and plain and HTML bodies) and
 * converts it to and from JSON. ToString hand-builds a snake_case JSON object, and the Parse
 * overloads, LoadJson and ParseList read through the LitJson Create extension.
 */
using System;
using System.Collections.Generic;

using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public class OneLineMessage : IJsonLoadable<OneLineMessage>
{
	//
	// 생성자
	//
	public OneLineMessage()
	{
	}
	
	public OneLineMessage(int messageId, int? authorId, string title, string date,
			string bodyText, string bodyHtml)
	{
		MessageId = messageId;
		AuthorId = authorId;
		Title = title;
		Date = date;
		BodyText = bodyText;
		BodyHtml = bodyHtml;
	}
	
	//
	// 프로퍼티
	//
	public int MessageId { get; set; }
	public int? AuthorId { get; set; }
	public string Title { get; set; }
	public string Date { get; set; }
	public string BodyText { get; set; }
	public string BodyHtml { get; set; }
	
	//
	// 메소드
	//
	public override string ToString()
	{
		// AuthorId and BodyHtml may be unset; in that case they are written as the bare JSON
		// literal null and not passed to ToJson.
		string authorIdJson = (AuthorId == null) ? "null" : JsonExtensions.ToJson(AuthorId);
		string bodyHtmlJson = (BodyHtml == null) ? "null" : JsonExtensions.ToJson(BodyHtml);

		string[] tokens = {
			"\"message_id\":" + JsonExtensions.ToJson(MessageId),
			"\"author_id\":" + authorIdJson,
			"\"title\":" + JsonExtensions.ToJson(Title),
			"\"date\":" + JsonExtensions.ToJson(Date),
			"\"body_text\":" + JsonExtensions.ToJson(BodyText),
			"\"body_html\":" + bodyHtmlJson
		};
		return "{" + String.Join(",", tokens) + "}";
	}
	
	/// <summary>
	/// Returns Parse's result instead of filling this instance.
	/// </summary>
	public OneLineMessage LoadJson(JsonData json) { return Parse(json); }
	
	public static OneLineMessage Parse(string json)
	{
		return Parse(JsonMapper.ToObject(json));
	}
	
	public static OneLineMessage Parse(JsonData jsonData)
	{
		return jsonData.Create<OneLineMessage>(null);
	}
	
	public static List<OneLineMessage> ParseList(string json)
	{
		return JsonMapper.ToObject(json).Create<List<OneLineMessage>>(null);
	}
}

} // namespace Solleren.TSS.RPC
