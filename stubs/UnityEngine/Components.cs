// Stand-in for Unity's rendering, animation and audio components. Nothing is drawn or heard:
// each keeps the state the scripts set and read (a clip plays for its length, a light keeps its
// intensity). Art (textures, meshes, clips, materials) is a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture { }
    public class Mesh : Object { public Bounds bounds; }
    public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
        public Shader shader;
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material() { }
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; }
        public void CopyPropertiesFromMaterial(Material m) { color = m.color; mainTexture = m.mainTexture; mainTextureOffset = m.mainTextureOffset; }
        public void SetColor(string name, Color c) { if (name == "_Color") color = c; props[name] = c; }
        public Color GetColor(string name) { object v; return name == "_Color" ? color : props.TryGetValue(name, out v) ? (Color)v : Color.white; }
        public void SetFloat(string name, float f) { props[name] = f; }
        public float GetFloat(string name) { object v; return props.TryGetValue(name, out v) ? (float)v : 0; }
        public void SetTextureOffset(string name, Vector2 o) { if (name == "_MainTex") mainTextureOffset = o; props[name + "_ST"] = o; }
        public Vector2 GetTextureOffset(string name) { object v; return name == "_MainTex" ? mainTextureOffset : props.TryGetValue(name + "_ST", out v) ? (Vector2)v : Vector2.zero; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        public Material[] sharedMaterials = new Material[0];
        public bool castShadows, receiveShadows;
        public Material material
        {
            get { if (sharedMaterial == null) sharedMaterial = new Material { name = name }; return sharedMaterial; }
            set { sharedMaterial = value; }
        }
        public Material[] materials { get { return sharedMaterials.Length > 0 ? sharedMaterials : new[] { material }; } set { sharedMaterials = value; } }
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; public Transform[] bones = new Transform[0]; }
    public class MeshFilter : Component { public Mesh mesh, sharedMesh; }
    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[0];
        public bool useWorldSpace = true;
        public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public void SetWidth(float start, float end) { }
        public void SetColors(Color start, Color end) { }
    }
    public class TrailRenderer : Renderer { public float time = 5, startWidth = 1, endWidth; }

    public enum LightType { Spot, Directional, Point }
    public enum LightRenderMode { Auto, ForcePixel, ForceVertex }
    public class Light : Behaviour
    {
        public float intensity = 1, range = 10, spotAngle = 30;
        public Color color = Color.white;
        public LightType type = LightType.Point;
        public LightRenderMode renderMode;
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public bool playOnAwake = true, loop = true, enableEmission = true;
        public float emissionRate = 10, startSpeed = 5, startSize = 1, startLifetime = 5, duration = 5, playbackSpeed = 1;
        public Color startColor = Color.white;
        public int particleCount;
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.playing = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.playing = false; }
        public void Pause() { playing = false; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.particleCount = 0; }
        public void Emit(int count) { particleCount += count; }
        public bool IsAlive() { return playing || particleCount > 0; }
        IEnumerable<ParticleSystem> Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
    }
    public class ParticleEmitter : Component
    {
        public bool emit = true, enabled = true;
        public float minEmission, maxEmission, minSize, maxSize, minEnergy, maxEnergy;
        public int particleCount;
        public void Emit() { particleCount++; }
        public void Emit(int count) { particleCount += count; }
        public void ClearParticles() { particleCount = 0; }
    }
    public class ParticleAnimator : Component { public bool autodestruct; }
    public class ParticleRenderer : Renderer { }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public float frameRate = 30f;
        public WrapMode wrapMode;
    }

    public class AnimationState
    {
        internal Animation owner;
        internal readonly List<Transform> mixing = new List<Transform>();
        public string name;
        public AnimationClip clip;
        public bool enabled;
        public float time, speed = 1, weight;
        public int layer;
        public WrapMode wrapMode;
        public AnimationBlendMode blendMode;
        public float length { get { return clip == null ? 0 : clip.length; } }
        public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
        public float normalizedSpeed { get { return length > 0 ? speed / length : 0; } set { speed = value * length; } }
        public void AddMixingTransform(Transform mix, bool recursive = true) { mixing.Add(mix); }
        public void RemoveMixingTransform(Transform mix) { mixing.Remove(mix); }
    }

    // Plays its states by time: a Once clip stops at its end, a Loop wraps, ClampForever holds.
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        public AnimationClip clip;
        public bool playAutomatically = true, animatePhysics;
        public WrapMode wrapMode;
        public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
        public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
        public int GetClipCount() { return states.Count; }
        public bool isPlaying { get { return states.Any(s => s.enabled); } }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
        public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s == null ? null : s.clip; }

        public void AddClip(AnimationClip c, string newName)
        {
            RemoveClip(newName);
            states.Add(new AnimationState { owner = this, name = newName, clip = c, wrapMode = c == null ? wrapMode : c.wrapMode });
        }
        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }

        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer)
        {
            AnimationState s = this[name];
            if (s == null) { Debug.Log("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
            foreach (AnimationState o in states)
                if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.time = 0; o.weight = 0; }
            s.enabled = true; s.weight = 1;
            return true;
        }
        public void CrossFade(string name, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { Play(name, mode); }
        public void Blend(string name, float targetWeight = 1, float fadeLength = 0.3f)
        {
            AnimationState s = this[name];
            if (s == null) return;
            s.enabled = targetWeight > 0; s.weight = targetWeight;
        }
        public AnimationState PlayQueued(string name, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer) { Play(name, mode); return this[name]; }
        public AnimationState CrossFadeQueued(string name, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer) { return PlayQueued(name, queue, mode); }
        public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
        public void Rewind() { foreach (AnimationState s in states) s.time = 0; }
        public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0; }
        public void Sample() { }

        void Awake() { if (clip != null && this[clip.name] == null) AddClip(clip, clip.name); }
        void Start() { if (playAutomatically && clip != null) Play(clip.name); }
        void Update()
        {
            foreach (AnimationState s in states.ToList())
            {
                if (!s.enabled) continue;
                s.time += Time.deltaTime * s.speed;
                WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                if (s.length <= 0 || s.time < s.length && s.time >= 0) continue;
                if (w == WrapMode.Loop || w == WrapMode.PingPong) s.time = s.length > 0 ? Mathf.Repeat(s.time, s.length) : 0;
                else if (w == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0, s.length);
                else { s.enabled = false; s.time = 0; }
            }
        }
    }

    public class AudioClip : Object
    {
        public float length;
        public int samples, channels = 1, frequency = 44100;
    }

    // Plays for its clip's length (or until stopped when looping).
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, time, minDistance = 1, maxDistance = 500, panLevel, spatialBlend;
        public bool loop, mute, playOnAwake = true, ignoreListenerVolume, ignoreListenerPause;
        bool playing, paused;
        public bool isPlaying { get { return playing && !paused; } }
        public void Play() { playing = true; paused = false; time = 0; }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); }
        public void Stop() { playing = false; paused = false; time = 0; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
        public void PlayOneShot(AudioClip c, float volumeScale = 1) { }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume = 1) { }
        void Start() { if (playOnAwake && clip != null) Play(); }
        void Update()
        {
            if (!isPlaying) return;
            time += Time.deltaTime * pitch;
            float len = clip == null ? 0 : clip.length;
            if (time >= len) { if (loop && len > 0) time %= len; else Stop(); }
        }
    }
    public class AudioListener : Behaviour { public static float volume = 1; public static bool pause; }

    // Maps world and screen points plainly: a perspective (or orthographic) view along the
    // camera's forward axis onto the 1280x720 screen.
    public class Camera : Behaviour
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5, depth;
        public bool orthographic;
        public int cullingMask = -1;
        public Color backgroundColor = Color.black;
        public Rect rect = new Rect(0, 0, 1, 1);
        public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
        public static Camera current { get { return main; } }
        public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>(); } }
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
        float HalfHeight(float z) { return orthographic ? orthographicSize : z * Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad); }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = HalfHeight(Math.Max(Math.Abs(l.z), 1e-4f));
            return new Vector3(0.5f + l.x / (h * aspect) * 0.5f, 0.5f + l.y / h * 0.5f, l.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float h = HalfHeight(v.z);
            Vector3 l = new Vector3((v.x - 0.5f) * 2 * h * aspect, (v.y - 0.5f) * 2 * h, v.z);
            return transform.position + transform.rotation * l;
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
        public Vector3 ScreenToViewportPoint(Vector3 s) { return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
        public Vector3 ViewportToScreenPoint(Vector3 v) { return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane)), far = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane + 1));
            return new Ray(near, far - near);
        }
        public Ray ViewportPointToRay(Vector3 v) { return ScreenPointToRay(ViewportToScreenPoint(v)); }
    }

    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject root) { }
        public static void Combine(GameObject[] gos, GameObject root) { }
    }
}
