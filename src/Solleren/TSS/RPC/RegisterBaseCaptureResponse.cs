/*
 * Carries the base capture list after a registration together with an error message string, and
 * converts both to and from JSON; text is parsed into JsonData before Parse(JsonData) builds the
 * object.
 */
using UnityEngine;
using Solleren.SLG.RPC;
using LitJson.Solleren;
using System.Linq;

using System.Collections.Generic;
using LitJson.Solleren;
using Solleren.SLG.RPC;
using Solleren.SLG;

namespace Solleren.TSS.RPC
{
	public class RegisterBaseCaptureResponse: IJsonLoadable<RegisterBaseCaptureResponse>
	{		
		public RegisterBaseCaptureResponse(){
		}
		public System.Collections.Generic.List<BaseCaptureInfo> InfoList {get;set;}
		public string RegisterErrorMessage {get;set;}
		public override string ToString()
		{
			string[] a = new string[2];
			a[0] = "\"info_list\":" + (InfoList == null ? "null" : "[" + string.Join(",", (InfoList.Select((BaseCaptureInfo i) => i.ToJson()).ToArray())) + "]");
			// A null message is written as the bare literal null; otherwise the string's ToJson
			// supplies the value, so an empty message and a null one produce different output.
			a[1] = "\"register_error_message\":" + (RegisterErrorMessage == null ? "null" : RegisterErrorMessage.ToJson());
			return "{" + string.Join(",", a) + "}";
		}
		public RegisterBaseCaptureResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static RegisterBaseCaptureResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static RegisterBaseCaptureResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as RegisterBaseCaptureResponse);
		}
	}
}
