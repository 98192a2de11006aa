// Stand-in for part of the Unity engine: Android's Java bridge as a plain device that records the calls and answers default values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        // Every call made over the bridge, as "Class.method(arg, ...)", in order.
        public static readonly List<string> Calls = new List<string>();

        readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        // The device is an Android 4.4 one (API level 19).
        static readonly Dictionary<string, object> staticFields = new Dictionary<string, object> { { "android.os.Build$VERSION.SDK_INT", 19 } };

        public AndroidJavaObject(string className, params object[] args)
        {
            ClassName = className;
            Record("<init>", args);
        }

        internal string ClassName { get; private set; }

        protected void Record(string method, object[] args)
        {
            string list = args == null ? "" : string.Join(", ", args.Select(a => a == null ? "null" : a.ToString()));
            lock (Calls) Calls.Add(ClassName + "." + method + "(" + list + ")");
        }

        // A Java object answer is a new recorded object; other answers are the type's default.
        static T Answer<T>(string className)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className);
            if (typeof(T) == typeof(AndroidJavaClass)) return (T)(object)new AndroidJavaClass(className);
            return default(T);
        }

        public void Call(string methodName, params object[] args) { Record(methodName, args); }
        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return Answer<T>(ClassName + "." + methodName);
        }
        public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return Answer<T>(ClassName + "." + methodName);
        }

        public T Get<T>(string fieldName)
        {
            object v;
            return fields.TryGetValue(fieldName, out v) && v is T ? (T)v : Answer<T>(ClassName + "." + fieldName);
        }
        public void Set<T>(string fieldName, T val) { fields[fieldName] = val; }

        public T GetStatic<T>(string fieldName)
        {
            object v;
            lock (staticFields)
                if (staticFields.TryGetValue(ClassName + "." + fieldName, out v) && v is T) return (T)v;
            return Answer<T>(ClassName + "." + fieldName);
        }
        public void SetStatic<T>(string fieldName, T val)
        {
            lock (staticFields) staticFields[ClassName + "." + fieldName] = val;
        }

        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public IntPtr GetRawClass() { return IntPtr.Zero; }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
