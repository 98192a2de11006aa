// Stand-in for part of the Unity engine: PlayerPrefs (kept in a file under EngineHost.DataPath) and Resources (read from EngineHost.ResourcesPath).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class PlayerPrefsException : Exception
    {
        public PlayerPrefsException(string error) : base(error) { }
    }

    public static class PlayerPrefs
    {
        // key -> "i:<int>", "f:<float>" or "s:<string>"; the file holds one "key<TAB>value" a line, tabs/newlines escaped.
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(EngineHost.DataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                string path = Path.GetFullPath(FilePath);
                if (values != null && loadedFrom == path) return values;
                values = new Dictionary<string, string>();
                loadedFrom = path;
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                    }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)), new UTF8Encoding(false));
        }

        static string Raw(string key, char kind)
        {
            string v;
            return key != null && Values.TryGetValue(key, out v) && v.Length >= 2 && v[0] == kind ? v.Substring(2) : null;
        }

        public static bool HasKey(string key) { return key != null && Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (key != null) Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void SetInt(string key, int value) { Values[key] = "i:" + value.ToString(CultureInfo.InvariantCulture); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string raw = Raw(key, 'i');
            int v;
            return raw != null && int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static void SetFloat(string key, float value) { Values[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            string raw = Raw(key, 'f');
            float v;
            return raw != null && float.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static void SetString(string key, string value) { Values[key] = "s:" + (value ?? ""); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Raw(key, 's') ?? defaultValue; }
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".csv", ".tsv", ".xml", ".html", ".htm", ".yaml", ".md" };
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        static string FindFile(string path)
        {
            string baseName = Path.Combine(EngineHost.ResourcesPath, path.Replace('\\', '/'));
            foreach (string ext in textExtensions)
                if (File.Exists(baseName + ext)) return baseName + ext;
            return null;
        }

        // The asset's kind as the engine would know it from the asset file; here from the folder it sits in.
        static Type KindFromPath(string path)
        {
            string folder = Path.GetFileName(Path.GetDirectoryName(path.Replace('\\', '/')) ?? "").ToLowerInvariant();
            if (folder.EndsWith("materials") || folder.EndsWith("material")) return typeof(Material);
            if (folder.EndsWith("textures") || folder.EndsWith("texture") || folder.EndsWith("images")) return typeof(Texture2D);
            if (folder.EndsWith("sounds") || folder.EndsWith("audio") || folder.EndsWith("bgm") || folder.EndsWith("se")) return typeof(AudioClip);
            return typeof(GameObject);
        }

        public static Object Load(string path) { return Load(path, null); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            Type type = systemTypeInstance;
            string file = FindFile(path);
            if (file != null && (type == null || type.IsAssignableFrom(typeof(TextAsset))))
            {
                TextAsset t = new TextAsset(File.ReadAllBytes(file));
                t.name = Path.GetFileName(path);
                return t;
            }
            if (type == null || type == typeof(Object)) type = KindFromPath(path);
            if (type == typeof(TextAsset)) return null;
            string key = type.FullName + "|" + path;
            Object cached;
            if (loaded.TryGetValue(key, out cached) && Object.IsAlive(cached)) return cached;
            // When a path has no file, a blank asset of the resolved kind is still returned and
            // cached. Unity returns null when nothing is found at the path.
            Object asset = Blank(path, type);
            if ((object)asset != null) loaded[key] = asset;
            return asset;
        }

        // Missing art: a blank placeholder of the kind asked for (a prefab is a placeholder GameObject).
        internal static Object Blank(string path, Type type)
        {
            string name = Path.GetFileName((path ?? "").Replace('\\', '/'));
            if (type == null || type == typeof(Object) || type == typeof(GameObject))
            {
                GameObject go = new GameObject(name, true);
                go.placeholder = true;
                return go;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(name, true);
                go.placeholder = true;
                return go.GetComponent(type);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return null;
            Object o;
            if (type == typeof(Texture) || type == typeof(Texture2D)) o = new Texture2D(2, 2);
            else if (type == typeof(Material)) o = new Material(Shader.Find("Unlit/Texture"));
            else if (type == typeof(Shader)) o = Shader.Find(name);
            else
            {
                try
                {
                    o = (Object)Activator.CreateInstance(type, true);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            o.name = name;
            return o;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).OfType<T>().ToArray(); }

        // Text files are read; missing art is blank: each art file (any other) of the folder is a blank asset of
        // the kind asked for, and a folder without one gives one blank asset.
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            bool art = !systemTypeInstance.IsAssignableFrom(typeof(TextAsset));
            string dir = Path.Combine(EngineHost.ResourcesPath, path ?? "");
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).ToArray() : new string[0];
            List<Object> found = new List<Object>();
            foreach (string file in files)
            {
                if (textExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()) == art) continue;
                string name = Path.GetFileNameWithoutExtension(file);
                if (art) found.Add(Load(Path.Combine(path ?? "", name), systemTypeInstance));
                else found.Add(new TextAsset(File.ReadAllBytes(file)) { name = name });
            }
            // Unity returns an empty array for a folder with nothing of the requested type.
            if (art && found.Count == 0) found.Add(Load(path, systemTypeInstance));
            return found.Where(o => (object)o != null).ToArray();
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            // The load runs at once and the request is already done when returned. Unity loads
            // over later frames and reports isDone as false until then.
            return new ResourceRequest { m_Asset = Load(path, type), m_IsDone = true };
        }

        /// <summary>
        /// The body is empty, so nothing is unloaded and the asset stays cached in loaded. Unity
        /// frees the asset's memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Only cache entries whose objects were destroyed are dropped, and the operation is
            // already done. Unity unloads unreferenced assets over later frames.
            foreach (string key in loaded.Where(p => !Object.IsAlive(p.Value)).Select(p => p.Key).ToList()) loaded.Remove(key);
            return new AsyncOperation { m_IsDone = true };
        }

        /// <summary>
        /// Gives a blank of the asked type rather than the engine's built-in asset that Unity
        /// returns for the path.
        /// </summary>
        public static T GetBuiltinResource<T>(string path) where T : Object { return (T)Blank(path, typeof(T)); }
    }
}
