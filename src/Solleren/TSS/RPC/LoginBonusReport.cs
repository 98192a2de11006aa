/*
 * Holds a login bonus title, an optional term and a list of report strings. It converts to and
 * from JSON like the other records in this namespace.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class LoginBonusReport : IJsonLoadable<LoginBonusReport>
	{
		public LoginBonusReport() {}
	
		public LoginBonusReport(string title, string term, List<string> reports)
		{
			Title = title;
			Term = term;
			Reports = reports;
		}
	
		public string Title { get; set; }
		public string Term { get; set; }
		public List<string> Reports { get; set; }
		
		public override string ToString()
		{
			// Each report string is converted by JsonExtensions.ToJson. A null Reports list prints
			// null, and an empty one prints []. Title has no null branch of its own.
			var props = new string[] {
				"\"title\":" + JsonExtensions.ToJson(Title),
				"\"term\":" + (Term == null ? "null" : JsonExtensions.ToJson(Term)),
				"\"reports\":" + (Reports == null ? "null" : "[" + string.Join(",", Reports.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
			};
			return "{" + string.Join(",", props) + "}";
		}
	
		public LoginBonusReport LoadJson(JsonData json)
		{
			// Returns a new instance, not this one.
			return Parse(json);
		}
	
		public static LoginBonusReport Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
	
		public static LoginBonusReport Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (LoginBonusReport)null);
		}
	
		public static List<LoginBonusReport> ParseList(string json)
		{
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<LoginBonusReport>)null);
		}
	}
}
