/*
 * Converts ExpressionParameter, which holds a list of numeric coefficients, to and from LitJson
 * data, singly or as lists.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        public static string ToJson(this ExpressionParameter item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        
        public static JsonData ToJsonData(this ExpressionParameter item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        
        public static JsonData ToJsonData(
            this IEnumerable<ExpressionParameter> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        
        public static ExpressionParameter Create(this JsonData jsonData, ExpressionParameter dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new ExpressionParameter();
            
			{
				JsonData data;
				// The coefficient array is turned back into JSON text and reparsed as
				// List<double>, so [1, 0.5, -2] becomes 1.0, 0.5 and -2.0. A missing or null key
				// leaves Coefficients as constructed, since no else branch clears it.
				if(jsonData.TryGetValue("coefficients", out data))
				{
					if (data != null)
						item.Coefficients = JsonMapper.ToObject<List<double>>(data.ToJson());
				}
			}
			
            return item;
        }
        
        public static List<ExpressionParameter> Create(this JsonData jsonData, List<ExpressionParameter> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
                return null;
            var list = new List<ExpressionParameter>();
            // Each array entry becomes one ExpressionParameter, or null if the entry is not an
            // object.
            for (var i = 0; i < jsonData.Count; ++i)
                list.Add(jsonData[i].Create((ExpressionParameter)null));
            return list;
        }
    }
}
