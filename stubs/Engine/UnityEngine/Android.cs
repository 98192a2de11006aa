// Stand-in for part of the Unity engine: Android's Java bridge as a plain device that records the calls and answers default values;
// the game's activity shows its native dialogs on the screen, gives a push registration id and tells that no purchase is unconsumed.
using System;
using System.Collections.Generic;
using System.IO;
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

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
            if (ClassName == Activity && (methodName == "ShowGameExitDialog" || methodName == "ShowReturnTitleDialog"))
                NativeDialog.Show(methodName, args.Select(a => a as string).ToArray());
            // the store holds no purchase left unconsumed (none was paid)
            if (ClassName == Activity && methodName == "checkUnconsumedPurchases")
                SendLater("IsNoRestoreItem", "true");
        }

        // The activity's UnitySendMessage to the game's platform object, which reaches it in a later frame.
        static void SendLater(string method, string value)
        {
            GameObject target = GameObject.Find("GameModel");
            if ((object)target != null) target.GetComponent<MonoBehaviour>().StartCoroutine(Later(target, method, value));
        }

        static System.Collections.IEnumerator Later(GameObject target, string method, string value)
        {
            yield return null;
            target.SendMessage(method, value);
        }
        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            if (ClassName == Activity && methodName == "GetRegistrationID" && typeof(T) == typeof(string)) return (T)(object)RegistrationId();
            return Answer<T>(ClassName + "." + methodName);
        }

        // The game's activity, as UnityPlayer.currentActivity answers it.
        const string Activity = "com.unity3d.player.UnityPlayer.currentActivity";

        // The push service's id for this install: made at the first asking, kept on the device.
        static string RegistrationId()
        {
            string file = Path.Combine(EngineHost.DataPath, "registration_id");
            if (!File.Exists(file)) File.WriteAllText(file, Guid.NewGuid().ToString("N"));
            return File.ReadAllText(file);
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

    /// <summary>
    /// A native dialog of the activity (title, message, then the choices' texts) on the screen: a tap on a choice
    /// (positiveButton, negativeButton) closes it; the game exit dialog's first choice ends the app, the others
    /// send the game's platform object AndroidDialogCallBack with "yes" (the first choice) or "no".
    /// </summary>
    public class NativeDialog : Component, IHostText
    {
        string text;

        public string HostText { get { return text; } }

        internal static void Show(string kind, string[] args)
        {
            GameObject go = new GameObject("NativeDialog");
            Object.DontDestroyOnLoad(go);
            go.AddComponent<NativeDialog>().text = string.Join(": ", args.Take(2));
            for (int i = 2; i < args.Length; i++)
            {
                GameObject choice = new GameObject(i == 2 ? "positiveButton" : "negativeButton");
                choice.transform.SetParent(go.transform, false);
                NativeDialogButton button = choice.AddComponent<NativeDialogButton>();
                button.text = args[i];
                button.answer = kind == "ShowGameExitDialog" && i == 2 ? (Action)Application.Quit
                    : () => { GameObject target = GameObject.Find("GameModel"); if ((object)target != null) target.SendMessage("AndroidDialogCallBack", button.name == "positiveButton" ? "yes" : "no"); };
            }
        }

        // The back key on a dialog closes it without an answer.
        internal static bool Cancel()
        {
            NativeDialog shown = EngineHost.AllObjects.SelectMany(g => g.components.OfType<NativeDialog>()).LastOrDefault();
            if ((object)shown == null) return false;
            Object.DestroyImmediate(shown.gameObject);
            return true;
        }
    }

    public class NativeDialogButton : Component, IHostControl
    {
        internal string text;
        internal Action answer;

        public string HostText { get { return text; } }

        public void HostTap()
        {
            Object.DestroyImmediate(transform.parent.gameObject);
            answer();
        }

        public void HostType(string text) { }
    }
}
