using System;

namespace LitJson.Solleren
{
    /// <summary>
    /// A JSON value (object, array, string, number or boolean) held by a LitJson node.
    /// Adds key lookups that do not throw (TryGetValue, GetValueOrDefault, ContainsKey) and
    /// conversions from JSON null to null for nullable targets.
    /// A JSON null is represented by a null JsonData reference.
    /// </summary>
    public class JsonData
    {
        readonly global::LitJson.JsonData _data;

        /// <summary>
        /// Creates an empty value; it becomes an object or an array on the first key or Add.
        /// </summary>
        public JsonData() : this(new global::LitJson.JsonData()) { }

        JsonData(global::LitJson.JsonData data)
        {
            _data = data;
        }

        internal static JsonData Wrap(global::LitJson.JsonData data)
        {
            return data == null ? null : new JsonData(data);
        }

        static global::LitJson.JsonData Unwrap(JsonData data)
        {
            return data == null ? null : data._data;
        }

        public bool IsObject { get { return _data.IsObject; } }
        public bool IsArray { get { return _data.IsArray; } }
        public bool IsDouble { get { return _data.IsDouble; } }

        /// <summary>
        /// The number of elements of an array or of entries of an object.
        /// </summary>
        public int Count { get { return _data.Count; } }

        public JsonData this[int index]
        {
            get { return Wrap(_data[index]); }
            set { _data[index] = Unwrap(value); }
        }

        public JsonData this[string key]
        {
            get { return Wrap(_data[key]); }
            set { _data[key] = Unwrap(value); }
        }

        /// <summary>
        /// True when this is an object that has the key (its value may be null).
        /// </summary>
        public bool ContainsKey(string key)
        {
            return _data.IsObject && _data.ContainsKey(key);
        }

        /// <summary>
        /// Gets the value of the key when this is an object that has it.
        /// </summary>
        public bool TryGetValue(string key, out JsonData value)
        {
            if (!ContainsKey(key))
            {
                value = null;
                return false;
            }
            value = Wrap(_data[key]);
            return true;
        }

        /// <summary>
        /// The value of the key, or null when this is not an object or has no such key.
        /// </summary>
        public JsonData GetValueOrDefault(string key)
        {
            JsonData value;
            TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// Appends an element (a JsonData, a string, a number, a boolean or null); this becomes an array.
        /// </summary>
        public int Add(object value)
        {
            var data = value as JsonData;
            return _data.Add(data != null ? data._data : value);
        }

        public void Clear()
        {
            _data.Clear();
        }

        public string ToJson()
        {
            return _data.ToJson();
        }

        public override string ToString()
        {
            return _data.ToString();
        }

        public static implicit operator JsonData(bool value) { return new JsonData(new global::LitJson.JsonData(value)); }
        public static implicit operator JsonData(int value) { return new JsonData(new global::LitJson.JsonData(value)); }
        public static implicit operator JsonData(long value) { return new JsonData(new global::LitJson.JsonData(value)); }
        public static implicit operator JsonData(double value) { return new JsonData(new global::LitJson.JsonData(value)); }
        public static implicit operator JsonData(string value) { return value == null ? null : new JsonData(new global::LitJson.JsonData(value)); }
        public static implicit operator JsonData(int? value) { return value == null ? null : (JsonData)value.Value; }

        public static explicit operator bool(JsonData data) { return (bool)Unwrap(data); }
        public static explicit operator int(JsonData data) { return (int)Unwrap(data); }
        public static explicit operator long(JsonData data) { return (long)Unwrap(data); }
        public static explicit operator double(JsonData data) { return (double)Unwrap(data); }
        public static explicit operator string(JsonData data) { return data == null ? null : (string)data._data; }
        public static explicit operator bool?(JsonData data) { return data == null ? (bool?)null : (bool)data; }
        public static explicit operator int?(JsonData data) { return data == null ? (int?)null : (int)data; }
        public static explicit operator long?(JsonData data) { return data == null ? (long?)null : (long)data; }
        public static explicit operator double?(JsonData data) { return data == null ? (double?)null : (double)data; }
    }
}
