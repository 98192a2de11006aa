/*
 * Holds a one-field response, a user name, and converts it between JSON and an object. Parse turns
 * JSON text or a parsed tree into an instance, and ToString writes the instance back as a JSON
 * object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class CheckYabageTransferCodeResponse : IJsonLoadable<CheckYabageTransferCodeResponse>
	{
		public CheckYabageTransferCodeResponse()
		{
		}

		public string YabageUserName { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// An unset name is written as the JSON literal null, so the key is present in the
			// output whether or not a name was received.
			props.Add("\"yabage_user_name\":" + (YabageUserName == null ? "null" : YabageUserName.ToJson()));
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public CheckYabageTransferCodeResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static CheckYabageTransferCodeResponse Parse(string json)
		{
			return CheckYabageTransferCodeResponse.Parse(JsonMapper.ToObject(json));
		}

		public static CheckYabageTransferCodeResponse Parse(JsonData jsonData)
		{
			// The typed null argument does nothing except pick the matching Create extension
			// overload, and that overload builds and fills the instance.
			return jsonData.Create((CheckYabageTransferCodeResponse)null);
		}
	}
}
