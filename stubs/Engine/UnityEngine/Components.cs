// Stand-in for part of the Unity engine: built-in components (renderers, colliders, camera, animation, particles, audio). No rendering; of physics, the boxes of colliders (for the triggers).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool m_Instanced;
        bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        /// <summary>
        /// Only the enabled flag and the object's active state count here; in Unity isVisible is
        /// true only while some camera renders the renderer.
        /// </summary>
        public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; }
        public int sortingLayerID { get; set; }
        public bool receiveShadows { get; set; }
        public bool castShadows { get; set; }
        /// <summary>
        /// This is a box at the object's position, sized by its scale; Unity gives the world-space
        /// bounds of the rendered mesh.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }

        // A renderer whose material data is missing has a blank material.
        void EnsureMaterial()
        {
            if (m_Materials.Length == 0) m_Materials = new[] { new Material(Shader.Find("Unlit/Texture")) { name = "Default-Material" } };
        }

        public Material sharedMaterial
        {
            get { EnsureMaterial(); return m_Materials[0]; }
            set { m_Materials = new[] { value }; m_Instanced = false; }
        }

        public Material[] sharedMaterials
        {
            get { EnsureMaterial(); return (Material[])m_Materials.Clone(); }
            set { m_Materials = value ?? new Material[0]; m_Instanced = false; }
        }

        // The engine gives the renderer its own copy of the shared material the first time it is read.
        public Material material
        {
            get
            {
                EnsureMaterial();
                Instance();
                return m_Materials[0];
            }
            set { m_Materials = new[] { value }; m_Instanced = true; }
        }

        public Material[] materials
        {
            get { EnsureMaterial(); Instance(); return (Material[])m_Materials.Clone(); }
            set { m_Materials = value ?? new Material[0]; m_Instanced = true; }
        }

        void Instance()
        {
            if (m_Instanced) return;
            m_Instanced = true;
            for (int i = 0; i < m_Materials.Length; i++)
                if (Object.IsAlive(m_Materials[i]))
                {
                    Material copy = new Material(m_Materials[i]);
                    copy.name = m_Materials[i].name + " (Instance)";
                    m_Materials[i] = copy;
                }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class MeshFilter : Component
    {
        Mesh m_Mesh;
        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
        public Mesh mesh
        {
            // This returns the stored mesh itself and makes an empty one only when none is set;
            // Unity gives the filter its own copy of the shared mesh on first read.
            get { if (m_Mesh == null) m_Mesh = new Mesh(); return m_Mesh; }
            set { m_Mesh = value; }
        }
    }

    public class Collider : Component
    {
        bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get; set; }
        /// <summary>
        /// This is a zero-size box at the object's position; Unity gives the collider's world
        /// bounds. SphereCollider and MeshCollider keep this box, so their radius and mesh change
        /// nothing.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        /// <summary>
        /// This looks only on this object, while Unity also finds a Rigidbody on a parent.
        /// </summary>
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        Vector3 m_Size = Vector3.one;
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }

        // The box in the world: at the object's position, scaled with it (not turned).
        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 extent = Vector3.Scale(m_Size, scale);
                return new Bounds(transform.position + Vector3.Scale(center, scale), new Vector3(Math.Abs(extent.x), Math.Abs(extent.y), Math.Abs(extent.z)));
            }
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// These values are only stored, and nothing moves. A new one starts with mass 0 and
        /// gravity off, unlike Unity, where mass is 1 and gravity is on.
        /// </summary>
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; }
        public Vector3 velocity { get; set; }
        public float mass { get; set; }
    }

    public class ParticleSystem : Component
    {
        bool m_Playing;

        public bool isPlaying { get { return m_Playing; } }
        public bool isStopped { get { return !m_Playing; } }
        public bool isPaused { get; private set; }
        /// <summary>
        /// These settings are only stored and start at zero or false, whereas a new Unity system
        /// loops and has a playback speed of 1.
        /// </summary>
        public bool loop { get; set; }
        public bool playOnAwake { get; set; }
        public float duration { get; set; }
        public int maxParticles { get; set; }
        public float startSize { get; set; }
        public float startSpeed { get; set; }
        public float startLifetime { get; set; }
        public float startDelay { get; set; }
        public float startRotation { get; set; }
        public Color startColor { get; set; }
        public float playbackSpeed { get; set; }
        public float emissionRate { get; set; }
        public bool enableEmission { get; set; }
        public float time { get; set; }
        /// <summary>
        /// This is always 0: Clear, Simulate and Emit do nothing here, where Unity removes,
        /// advances and creates particles.
        /// </summary>
        public int particleCount { get { return 0; } }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            m_Playing = true;
            isPaused = false;
            if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false);
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren)
        {
            m_Playing = false;
            if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false);
        }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren)
        {
            isPaused = true;
            m_Playing = false;
            if (withChildren) foreach (ParticleSystem p in Children()) p.Pause(false);
        }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Simulate(float t, bool withChildren) { }
        public void Simulate(float t, bool withChildren, bool restart) { }
        public void Emit(int count) { }
        /// <summary>
        /// This follows only the playing flag and ignores withChildren; Unity also counts a system
        /// as alive while particles remain.
        /// </summary>
        public bool IsAlive() { return m_Playing; }
        public bool IsAlive(bool withChildren) { return m_Playing; }

        IEnumerable<ParticleSystem> Children()
        {
            return GetComponentsInChildren<ParticleSystem>(true).Where(p => p != this);
        }
    }

    public class Camera : Behaviour
    {
        Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

        public static Camera main
        {
            get
            {
                // The loaded scene's own camera comes before one kept across scenes (DontDestroyOnLoad).
                Camera kept = null;
                foreach (GameObject go in EngineHost.AllObjects)
                {
                    if (!go.activeInHierarchy) continue;
                    foreach (Component c in go.components)
                    {
                        Camera cam = c as Camera;
                        if ((object)cam == null || !cam.enabled) continue;
                        if (go.tag != "MainCamera") continue;
                        if (!go.transform.root.gameObject.dontDestroyOnLoad) return cam;
                        if ((object)kept == null) kept = cam;
                    }
                }
                return kept;
            }
        }

        /// <summary>
        /// This returns the main camera; in Unity it is the camera rendering at that moment, and
        /// null outside rendering.
        /// </summary>
        public static Camera current { get { return main; } }

        public static Camera[] allCameras
        {
            get
            {
                return EngineHost.AllObjects.Where(go => go.activeInHierarchy)
                    .SelectMany(go => go.components.OfType<Camera>()).Where(c => c.enabled).ToArray();
            }
        }

        public static int allCamerasCount { get { return allCameras.Length; } }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; }
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; }
        public Color backgroundColor { get; set; }
        public RenderingPath renderingPath { get; set; }
        public bool useOcclusionCulling { get; set; }
        public bool hdr { get; set; }
        public RenderTexture targetTexture { get; set; }

        public Rect rect { get { return m_Rect; } set { m_Rect = value; } }

        public Rect pixelRect
        {
            get { return new Rect(m_Rect.x * Screen.width, m_Rect.y * Screen.height, m_Rect.width * Screen.width, m_Rect.height * Screen.height); }
            set { m_Rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        }

        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }
        /// <summary>
        /// The ratio always comes from the pixel rectangle, and the setter ignores its value; in
        /// Unity setting aspect overrides the ratio.
        /// </summary>
        public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } set { } }

        // Viewport (0..1) to the camera's own space at distance z, and back (plain projection math).
        Vector3 ViewportToLocal(Vector3 v)
        {
            float halfH = orthographic ? orthographicSize : v.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            float halfW = halfH * aspect;
            return new Vector3((v.x * 2f - 1f) * halfW, (v.y * 2f - 1f) * halfH, v.z);
        }

        Vector3 LocalToViewport(Vector3 p)
        {
            float halfH = orthographic ? orthographicSize : p.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            float halfW = halfH * aspect;
            if (halfH == 0f || halfW == 0f) return new Vector3(0.5f, 0.5f, p.z);
            return new Vector3((p.x / halfW + 1f) / 2f, (p.y / halfH + 1f) / 2f, p.z);
        }

        Vector3 LocalToWorld(Vector3 p) { return transform.position + transform.rotation * p; }
        Vector3 WorldToLocal(Vector3 p) { return Quaternion.Inverse(transform.rotation) * (p - transform.position); }

        public Vector3 ViewportToWorldPoint(Vector3 position) { return LocalToWorld(ViewportToLocal(position)); }
        public Vector3 WorldToViewportPoint(Vector3 position) { return LocalToViewport(WorldToLocal(position)); }
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.width == 0f ? 0f : (position.x - r.x) / r.width, r.height == 0f ? 0f : (position.y - r.y) / r.height, position.z);
        }
        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }

        public Ray ViewportPointToRay(Vector3 position)
        {
            if (orthographic)
            {
                Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
                return new Ray(origin, transform.forward);
            }
            // The ray starts at the camera's position, whereas Unity starts it on the near clip
            // plane.
            Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, 1f));
            return new Ray(transform.position, far - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }

        /// <summary>
        /// This draws nothing; Unity renders the camera here.
        /// </summary>
        public void Render() { }
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// The depth argument is dropped, while Unity keeps it as the depth buffer's bit count.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; }
    }

    [Serializable]
    public class AnimationState
    {
        internal Animation owner;
        internal bool started;

        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        // A playing state is an enabled one.
        public bool enabled { get; set; }
        public float weight { get; set; } = 1f;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float length { get { return (object)clip == null ? 0f : clip.length; } }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 1f; }
            set { time = value * length; }
        }

        public float normalizedSpeed
        {
            get { return length > 0f ? speed / length : speed; }
            set { speed = value * length; }
        }

        WrapMode Mode
        {
            get { return wrapMode != WrapMode.Default ? wrapMode : (object)clip != null ? clip.wrapMode : WrapMode.Default; }
        }

        // One frame of play: the time moves on at the state's speed, the clip's events passed on the way are sent
        // (those at the start too on the first frame), and a clip that doesn't loop stops at its end.
        internal void Step(float deltaTime)
        {
            if ((object)clip == null) { enabled = false; return; }
            float from = time, len = length;
            bool first = !started;
            started = true;
            time += deltaTime * speed;
            WrapMode mode = Mode;
            bool loops = mode == WrapMode.Loop || mode == WrapMode.PingPong;
            if (loops && len > 0f && time >= len)
            {
                time %= len;
                float to = time;
                if (!Send(from, len, first)) Send(0f, to, true);
                return;
            }
            bool ends = !loops && mode != WrapMode.ClampForever && time >= len;
            if (Send(from, Math.Min(time, len), first)) return;
            if (ends) { enabled = false; time = 0f; }
            else if (mode == WrapMode.ClampForever) time = Math.Min(time, len);
        }

        // Sends the events from..to (in time order) to the scripts on the animation's object; true when one of them
        // played or stopped this state meanwhile.
        bool Send(float from, float to, bool includeFrom)
        {
            foreach (AnimationEvent e in clip.events.OrderBy(x => x.time))
            {
                if ((e.time < from || (e.time == from && !includeFrom)) || e.time > to || !owner.isActiveAndEnabled) continue;
                if (!EngineHost.Message(owner.gameObject, e.functionName, null))
                    Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + name + "' has no receiver! Are you missing a component?");
                if (!started || !enabled) return true;
            }
            return false;
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimationCullingType cullingType { get; set; }

        /// <summary>
        /// An unknown name gets a new state with an empty clip of that name, where Unity returns
        /// null.
        /// </summary>
        public AnimationState this[string name] { get { return State(name, true); } }

        AnimationState State(string name, bool create)
        {
            AnimationState s = states.FirstOrDefault(x => x.name == name);
            if (s == null && create)
            {
                AnimationClip c = (object)clip != null && clip.name == name ? clip : new AnimationClip { name = name };
                s = new AnimationState { owner = this, name = name, clip = c };
                states.Add(s);
            }
            return s;
        }

        public bool isPlaying { get { return states.Any(s => s.enabled); } }
        public bool IsPlaying(string name)
        {
            AnimationState s = State(name, false);
            return s != null && s.enabled;
        }

        // One frame of the playing states (the engine's animation step, after Update).
        internal void Step(float deltaTime)
        {
            foreach (AnimationState s in states.Where(x => x.enabled).ToArray())
                if (s.enabled) s.Step(deltaTime);
        }

        public bool Play() { return Play(PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode)
        {
            if ((object)clip == null) return false;
            AnimationState s = states.FirstOrDefault(x => x.clip == clip);
            return Play(s != null ? s.name : clip.name, mode);
        }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            // The mode is ignored and every other state stops, whatever its layer. An unknown name
            // gets a state, so this always returns true; Unity returns false when it can't play
            // the animation.
            AnimationState s = State(animation, true);
            foreach (AnimationState other in states) if (other != s) other.enabled = false;
            s.enabled = true;
            s.started = false;
            s.time = 0f;
            return true;
        }

        /// <summary>
        /// Nothing fades here: the animation switches at once, and fadeLength is ignored.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        /// <summary>
        /// This starts the animation at once instead of after the current one, and returns the
        /// existing state instead of a queued copy.
        /// </summary>
        public AnimationState PlayQueued(string animation) { Play(animation); return State(animation, true); }
        public AnimationState PlayQueued(string animation, QueueMode queue) { Play(animation); return State(animation, true); }
        /// <summary>
        /// Blend and Sample do nothing here, whereas Unity changes a state's weight or applies the
        /// current pose.
        /// </summary>
        public void Blend(string animation) { }
        public void Blend(string animation, float targetWeight) { }

        public void Stop()
        {
            foreach (AnimationState s in states) { s.enabled = false; s.time = 0f; }
        }
        public void Stop(string name)
        {
            AnimationState s = State(name, false);
            if (s != null) { s.enabled = false; s.time = 0f; }
        }
        public void Rewind() { foreach (AnimationState s in states) s.time = 0f; }
        public void Rewind(string name) { AnimationState s = State(name, false); if (s != null) s.time = 0f; }
        public void Sample() { }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            states.Add(new AnimationState { owner = this, name = newName, clip = clip });
        }
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }
        public void RemoveClip(AnimationClip clip) { states.RemoveAll(s => s.clip == clip); }
        public AnimationClip GetClip(string name)
        {
            AnimationState s = State(name, false);
            return s == null ? null : s.clip;
        }
        public int GetClipCount() { return states.Count; }

        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public class AudioSource : Behaviour
    {
        bool m_Playing;
        float m_StartTime;
        double m_ScheduledAt = -1;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool playOnAwake { get; set; }
        public int priority { get; set; }
        public float panStereo { get; set; }
        public float spatialBlend { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool ignoreListenerPause { get; set; }

        // What the program played, in order (a plain recording; no sound).
        public static readonly List<string> Played = new List<string>();

        public float time
        {
            get
            {
                if (!m_Playing || (object)clip == null) return 0f;
                float t = Time.time - m_StartTime;
                return loop && clip.length > 0f ? t % clip.length : Math.Min(t, clip.length);
            }
            set { m_StartTime = Time.time - value; }
        }

        public int timeSamples
        {
            get { return (object)clip == null ? 0 : (int)(time * clip.frequency); }
            set { time = (object)clip == null || clip.frequency == 0 ? 0f : (float)value / clip.frequency; }
        }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing) return false;
                if (m_ScheduledAt >= 0 && AudioSettings.dspTime < m_ScheduledAt) return true;
                if (loop) return true;
                if ((object)clip == null || Time.time - m_StartTime >= clip.length) { m_Playing = false; return false; }
                return true;
            }
        }

        public void Play()
        {
            m_Playing = true;
            m_StartTime = Time.time;
            m_ScheduledAt = -1;
            Played.Add((object)clip == null ? "" : clip.name);
        }
        /// <summary>
        /// The delay is ignored and play starts at once; Unity waits that many samples, counted at
        /// 44.1 kHz.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); m_StartTime = Time.time + delay; }
        public void PlayScheduled(double time)
        {
            Play();
            m_ScheduledAt = time;
            m_StartTime = Time.time + (float)Math.Max(0, time - AudioSettings.dspTime);
        }
        public void SetScheduledStartTime(double time) { m_ScheduledAt = time; }
        /// <summary>
        /// This does nothing, so a scheduled end never stops the source, unlike in Unity.
        /// </summary>
        public void SetScheduledEndTime(double time) { }
        public void PlayOneShot(AudioClip clip) { Played.Add((object)clip == null ? "" : clip.name); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { PlayOneShot(clip); }
        public void Stop() { m_Playing = false; }
        /// <summary>
        /// The start time stays as it was, so after UnPause the time reads as if play had never
        /// paused; Unity resumes where it paused.
        /// </summary>
        public void Pause() { m_Playing = false; }
        public void UnPause() { m_Playing = true; }

        /// <summary>
        /// This only records the name; Unity creates a temporary object with its own audio source
        /// at the position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Played.Add((object)clip == null ? "" : clip.name); }
    }
}
