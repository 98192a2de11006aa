/*
 * Carries the list of base capture entries returned after a deletion and converts it to and from
 * JSON; string input is parsed into JsonData before the object is built.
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
	public class DeleteBaseCaptureResponse: IJsonLoadable<DeleteBaseCaptureResponse>
	{		
		public DeleteBaseCaptureResponse(){
		}
		public System.Collections.Generic.List<BaseCaptureInfo> InfoList {get;set;}
		public override string ToString()
		{
			string[] a = new string[1];
			// A null list writes the literal null, and an empty list writes [] because Join over
			// no elements yields an empty string; otherwise each entry's ToJson output is joined
			// with commas.
			a[0] = "\"info_list\":" + (InfoList == null ? "null" : "[" + string.Join(",", (InfoList.Select((BaseCaptureInfo i) => i.ToJson()).ToArray())) + "]");
			return "{" + string.Join(",", a) + "}";
		}
		public DeleteBaseCaptureResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static DeleteBaseCaptureResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static DeleteBaseCaptureResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as DeleteBaseCaptureResponse);
		}
	}
}
