/*
 * Builds Expression objects, each an id plus a list of ExpressionParameter entries, from LitJson
 * data, and turns them back into JSON text through ToString.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        public static string ToJson(this Expression item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        
        public static JsonData ToJsonData(this Expression item)
        {
            // Round-trips through text: the ToString output is parsed again into a JsonData tree.
            return JsonMapper.ToObject(item.ToString());
        }
        
        public static JsonData ToJsonData(
            this IEnumerable<Expression> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        
        public static Expression Create(this JsonData jsonData, Expression dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new Expression();
            
			{
				JsonData data;
				if(jsonData.TryGetValue("expression_id", out data))
					item.ExpressionId = (int)data;
			}
			
			{
				JsonData data;
				// Reads the array through the ExpressionParameter list overload, so a non-array
				// value gives null and each non-object element gives a null entry. A missing key
				// leaves ParametersByLevel as constructed.
				if(jsonData.TryGetValue("parameters_by_level", out data))
					item.ParametersByLevel = Create(data, (List<ExpressionParameter>)null);
			}
			
            return item;
        }
        
        public static List<Expression> Create(this JsonData jsonData, List<Expression> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
                return null;
            var list = new List<Expression>();
            for (var i = 0; i < jsonData.Count; ++i)
                list.Add(jsonData[i].Create((Expression)null));
            return list;
        }
    }
}
