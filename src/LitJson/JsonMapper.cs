using System;

namespace LitJson.Solleren
{
    /// <summary>
    /// Reads JSON text into JsonData or typed values, and writes objects as JSON text.
    /// </summary>
    public static class JsonMapper
    {
        /// <summary>
        /// Parses JSON text, a bare value (true, 5, "x") as well; a syntax error throws JsonException.
        /// </summary>
        public static JsonData ToObject(string json)
        {
            try
            {
                // LitJson reads only an object or an array at the top: the text is read as an array's one item
                var list = global::LitJson.JsonMapper.ToObject("[" + json + "]");
                return JsonData.Wrap(list.Count != 0 ? list[0] : new global::LitJson.JsonData());
            }
            catch (global::LitJson.JsonException e)
            {
                throw new JsonException(e.Message, e);
            }
        }

        /// <summary>
        /// Parses JSON text into T (e.g. List&lt;int?&gt;); a syntax error throws JsonException.
        /// </summary>
        public static T ToObject<T>(string json)
        {
            try
            {
                return global::LitJson.JsonMapper.ToObject<T>(json);
            }
            catch (global::LitJson.JsonException e)
            {
                throw new JsonException(e.Message, e);
            }
        }

        public static string ToJson(object obj)
        {
            var data = obj as JsonData;
            return data != null ? data.ToJson() : global::LitJson.JsonMapper.ToJson(obj);
        }

        /// <summary>
        /// Registers a conversion used by ToObject&lt;T&gt; when a JSON value of type TJson is read into TValue.
        /// </summary>
        public static void RegisterImporter<TJson, TValue>(Func<TJson, TValue> importer)
        {
            global::LitJson.JsonMapper.RegisterImporter<TJson, TValue>(input => importer(input));
        }
    }
}
