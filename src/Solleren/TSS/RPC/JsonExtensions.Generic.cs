using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// Any value without a ToJson of its own is written through its ToString, which for the
        /// RPC entities is their JSON text (as in every typed ToJson here); null gives "null".
        /// </summary>
        public static string ToJson(this object item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Arrays of plain values, as the requests send them (ids, names ...). Null entries stay in
        /// their slot as JSON null.
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<int> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        public static JsonData ToJsonData(this IEnumerable<int?> list)
        {
            return list.ToJsonData(x => x == null ? null : x.Value.ToJsonData());
        }

        public static JsonData ToJsonData(this IEnumerable<string> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Generic form of the typed loaders: jsonData.Create&lt;T&gt;() runs the
        /// Create(this JsonData, T dummy) overload of this class that is written for T, exactly as
        /// jsonData.Create((T)null) would. The dummy only selects the overload.
        /// </summary>
        public static T Create<T>(this JsonData jsonData, T dummy = default(T))
        {
            return TypedLoader<T>.Load(jsonData);
        }

        /// <summary>
        /// Finds the typed Create overload for T once and keeps it as a delegate.
        /// </summary>
        private static class TypedLoader<T>
        {
            public static readonly Func<JsonData, T> Load = Find();

            private static Func<JsonData, T> Find()
            {
                var method = typeof(JsonExtensions).GetMethods(BindingFlags.Public | BindingFlags.Static)
                    .FirstOrDefault(m => m.Name == "Create" && !m.IsGenericMethodDefinition && m.ReturnType == typeof(T)
                        && m.GetParameters().Length == 2
                        && m.GetParameters()[0].ParameterType == typeof(JsonData)
                        && m.GetParameters()[1].ParameterType == typeof(T));
                if (method == null)
                    return json => { throw new NotSupportedException("JsonExtensions has no Create for " + typeof(T)); };
                var typed = (Func<JsonData, T, T>)Delegate.CreateDelegate(typeof(Func<JsonData, T, T>), method);
                return json => typed(json, default(T));
            }
        }
    }
}
