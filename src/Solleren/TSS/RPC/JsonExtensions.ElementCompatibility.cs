/*
 * Converts ElementCompatibility to and from LitJson data. Its two Element-typed properties are
 * read through the enum overload of Create, and writing goes through the item's ToString.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        public static string ToJson(this ElementCompatibility item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        
        public static JsonData ToJsonData(this ElementCompatibility item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        
        public static JsonData ToJsonData(
            this IEnumerable<ElementCompatibility> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        
        public static ElementCompatibility Create(this JsonData jsonData, ElementCompatibility dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new ElementCompatibility();
            
			{
				JsonData data;
				// Element.None is passed only to pick the Element overload of Create, and both
				// keys use it. A missing key leaves the property as a new ElementCompatibility
				// holds it.
				if(jsonData.TryGetValue("element", out data))
					item.Element = Create(data, Element.None);
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("weak_element", out data))
					item.WeakElement = Create(data, Element.None);
			}
			
            return item;
        }
        
        public static List<ElementCompatibility> Create(this JsonData jsonData, List<ElementCompatibility> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
                return null;
            var list = new List<ElementCompatibility>();
            // The output length always equals jsonData.Count, with a null entry wherever an
            // element isn't an object.
            for (var i = 0; i < jsonData.Count; ++i)
                list.Add(jsonData[i].Create((ElementCompatibility)null));
            return list;
        }
    }
}
