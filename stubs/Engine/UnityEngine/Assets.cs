// Stand-in for part of the Unity engine: assets as plain data holders (materials, shaders, textures, meshes, clips, text, bundles).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public int renderQueue { get; set; } = 2000;
        /// <summary>
        /// Always true in this stub, unlike Unity, which answers whether the shader runs on the
        /// current graphics hardware.
        /// </summary>
        public bool isSupported { get { return true; } }

        // Every shader name is found: the stand-in has no shader files, only their names.
        public static Shader Find(string name)
        {
            if (name == null) return null;
            Shader s;
            if (!shaders.TryGetValue(name, out s))
            {
                s = new Shader();
                s.name = name;
                shaders[name] = s;
            }
            return s;
        }

        public static int PropertyToID(string name)
        {
            int id;
            if (!ids.TryGetValue(name, out id)) ids[name] = id = ids.Count + 1;
            return id;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        readonly HashSet<string> keywords = new HashSet<string>();
        int m_RenderQueue = -1;

        public Material(Shader shader) { this.shader = shader; name = (object)shader == null ? "" : shader.name; }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            m_RenderQueue = source.m_RenderQueue;
            foreach (KeyValuePair<string, object> p in source.properties) properties[p.Key] = p.Value;
            foreach (string k in source.keywords) keywords.Add(k);
        }

        public Material(string contents) { shader = Shader.Find(contents); }

        public Shader shader { get; set; }
        public int renderQueue
        {
            get { return m_RenderQueue >= 0 ? m_RenderQueue : (object)shader == null ? 2000 : shader.renderQueue; }
            set { m_RenderQueue = value; }
        }
        public string[] shaderKeywords { get { return keywords.ToArray(); } set { keywords.Clear(); foreach (string k in value) keywords.Add(k); } }
        /// <summary>
        /// A fixed count of one pass in this stub, unlike Unity, which gives the number of passes
        /// in the material's shader.
        /// </summary>
        public int passCount { get { return 1; } }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        T Get<T>(string name, T fallback)
        {
            object v;
            return properties.TryGetValue(name, out v) && v is T ? (T)v : fallback;
        }

        /// <summary>
        /// Always true in this stub, so callers go on to set a property whatever the shader; Unity
        /// answers false when the material's shader has no such property.
        /// </summary>
        public bool HasProperty(string name) { return true; }
        public void SetColor(string name, Color value) { properties[name] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public void SetInt(string name, int value) { properties[name] = (float)value; }
        public int GetInt(string name) { return (int)Get(name, 0f); }
        public void SetVector(string name, Vector4 value) { properties[name] = value; }
        public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
        public void SetTexture(string name, Texture value) { properties[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public void SetTextureOffset(string name, Vector2 value) { properties[name + "_ST_offset"] = value; }
        public Vector2 GetTextureOffset(string name) { return Get(name + "_ST_offset", Vector2.zero); }
        public void SetTextureScale(string name, Vector2 value) { properties[name + "_ST_scale"] = value; }
        public Vector2 GetTextureScale(string name) { return Get(name + "_ST_scale", Vector2.one); }
        public void SetMatrix(string name, Matrix4x4 value) { properties[name] = value; }
        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
        public void SetPass(int pass) { }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            foreach (KeyValuePair<string, object> p in mat.properties) properties[p.Key] = p.Value;
        }
    }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;

        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; }
        public float mipMapBias { get; set; }
        public Vector2 texelSize { get { return new Vector2(m_Width == 0 ? 0f : 1f / m_Width, m_Height == 0 ? 0f : 1f / m_Height); } }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height, format, mipmap, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
        {
            m_Width = width;
            m_Height = height;
            this.format = format;
            pixels = new Color[Math.Max(0, width * height)];
        }

        public TextureFormat format { get; private set; }
        public int mipmapCount { get { return 1; } }

        /// <summary>
        /// Each read builds a new 4x4 texture here, so two reads are never the same object; in
        /// Unity this property is one shared built-in texture.
        /// </summary>
        public static Texture2D whiteTexture { get { Texture2D t = new Texture2D(4, 4); t.SetPixels(Enumerable.Repeat(Color.white, 16).ToArray()); return t; } }
        public static Texture2D blackTexture { get { Texture2D t = new Texture2D(4, 4); t.SetPixels(Enumerable.Repeat(Color.black, 16).ToArray()); return t; } }

        /// <summary>
        /// Coordinates outside the texture are always clamped to the edge here, e.g. (-3, 7) on a
        /// 4x4 texture reads (0, 3); Unity clamps or repeats them by the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            if (pixels.Length == 0) return Color.clear;
            x = Mathf.Clamp(x, 0, m_Width - 1);
            y = Mathf.Clamp(y, 0, m_Height - 1);
            return pixels[y * m_Width + x];
        }
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < m_Width && y < m_Height) pixels[y * m_Width + x] = color;
        }
        /// <summary>
        /// No blending in this stub: the UV is scaled and cut to one pixel, e.g. (0.5, 0.5) on a
        /// 4x4 texture reads pixel (2, 2); Unity interpolates the four nearest pixels.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * m_Width), (int)(v * m_Height)); }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public Color32[] GetPixels32() { return pixels.Select(c => (Color32)c).ToArray(); }
        public void SetPixels(Color[] colors) { if (colors.Length == pixels.Length) pixels = (Color[])colors.Clone(); }
        public void SetPixels32(Color32[] colors) { if (colors.Length == pixels.Length) pixels = colors.Select(c => (Color)c).ToArray(); }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public bool Resize(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            pixels = new Color[Math.Max(0, width * height)];
            return true;
        }
        public void Compress(bool highQuality) { }

        // Reads the size from a PNG or JPEG header; the pixels stay blank (no image decoding).
        public bool LoadImage(byte[] data)
        {
            int w, h;
            if (!ImageSize(data, out w, out h)) return false;
            Resize(w, h);
            return true;
        }

        /// <summary>
        /// Both encoders give an empty array in this stub, unlike Unity, which gives the encoded
        /// image bytes.
        /// </summary>
        public byte[] EncodeToPNG() { return new byte[0]; }
        public byte[] EncodeToJPG() { return new byte[0]; }

        internal static bool ImageSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null || d.Length < 24) return false;
            if (d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte marker = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xC3)
                    {
                        h = (d[i + 5] << 8) | d[i + 6];
                        w = (d[i + 7] << 8) | d[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector4[] tangents { get; set; } = new Vector4[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public Bounds bounds { get; set; }
        public int vertexCount { get { return vertices.Length; } }
        public int subMeshCount { get; set; } = 1;

        public void Clear() { Clear(true); }
        /// <summary>
        /// Only positions, triangles, the first UV set, normals and colors are emptied here; uv2,
        /// tangents, colors32 and bounds keep their old values, while Unity's Clear empties all
        /// vertex data and triangles.
        /// </summary>
        public void Clear(bool keepVertexLayout)
        {
            vertices = new Vector3[0];
            triangles = new int[0];
            uv = new Vector2[0];
            normals = new Vector3[0];
            colors = new Color[0];
        }
        /// <summary>
        /// Normals become zero vectors here, one per vertex; Unity computes them from the triangles
        /// and vertex positions.
        /// </summary>
        public void RecalculateNormals() { normals = new Vector3[vertices.Length]; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        public void MarkDynamic() { }
        /// <summary>
        /// The submesh index is ignored in this stub, so each call replaces the only triangle list,
        /// and GetTriangles hands back that list for any index; Unity keeps a separate list per
        /// submesh.
        /// </summary>
        public void SetTriangles(int[] triangles, int submesh) { this.triangles = triangles; }
        public int[] GetTriangles(int submesh) { return triangles; }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
        public int samples { get; set; }
        public int frequency { get; set; } = 44100;
        public int channels { get; set; } = 2;
        public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }
        public bool LoadAudioData() { return true; }
        public bool UnloadAudioData() { return true; }
    }

    // A blank clip (no curves): it lasts its length (at least up to its last event) and sends its events as it plays.
    public class AnimationClip : Object
    {
        readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();
        float m_Length;

        public float length
        {
            get { return Math.Max(m_Length, m_Events.Count == 0 ? 0f : m_Events.Max(e => e.time)); }
            set { m_Length = value; }
        }
        public AnimationEvent[] events
        {
            get { return m_Events.ToArray(); }
            set { m_Events.Clear(); if (value != null) m_Events.AddRange(value); }
        }
        public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
        public Bounds localBounds { get; set; }
    }

    // A message that a clip sends, at its time, to the scripts on the playing animation's object.
    public class AnimationEvent
    {
        public string functionName { get; set; } = "";
        public float time { get; set; }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes ?? new byte[0]; }

        public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }

        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }

        public override string ToString() { return text; }
    }

    public class Font : Object
    {
        public Material material { get; set; }
        public int fontSize { get; set; }
        public bool dynamic { get { return true; } }
    }

    // A bundle with no assets in it: what it is asked for is a blank placeholder.
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> loaded = new List<AssetBundle>();

        public Object mainAsset { get { return null; } }
        public bool isStreamedSceneAssetBundle { get { return false; } }

        internal static AssetBundle Create(string name)
        {
            AssetBundle b = new AssetBundle();
            b.name = name ?? "";
            loaded.Add(b);
            return b;
        }

        public static AssetBundle LoadFromFile(string path) { return File.Exists(path) ? Create(Path.GetFileName(path)) : null; }
        public static AssetBundle LoadFromMemory(byte[] binary) { return Create(""); }
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return Create(""); }
        public static AssetBundle[] GetAllLoadedAssetBundles() { return loaded.ToArray(); }

        public bool Contains(string name) { return false; }
        public string[] GetAllAssetNames() { return new string[0]; }
        public string[] GetAllScenePaths() { return new string[0]; }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(GameObject)); }
        public Object LoadAsset(string name, Type type) { return Resources.Blank(name, type); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object[] LoadAllAssets() { return new Object[0]; }
        public Object[] LoadAllAssets(Type type) { return new Object[0]; }
        // the missing art of a bundle is one blank asset of the kind asked for (a guide bundle: one blank page)
        public T[] LoadAllAssets<T>() where T : Object { return new[] { (T)LoadAsset(name, typeof(T)) }; }
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            return new AssetBundleRequest { m_Asset = LoadAsset(name, type), m_IsDone = true };
        }
        public AssetBundleRequest LoadAssetAsync<T>(string name) { return LoadAssetAsync(name, typeof(T)); }
        public Object Load(string name) { return LoadAsset(name); }
        public Object Load(string name, Type type) { return LoadAsset(name, type); }
        public Object[] LoadAll() { return new Object[0]; }
        public Object[] LoadAll(Type type) { return new Object[0]; }

        public void Unload(bool unloadAllLoadedObjects)
        {
            loaded.Remove(this);
            destroyed = true;
        }
    }
}
