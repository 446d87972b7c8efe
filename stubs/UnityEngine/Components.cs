// Stand-in for Unity's rendering, animation and audio components. Nothing is drawn or heard:
// each keeps the state the scripts set and read (a clip plays for its length, a light keeps its
// range). Art (textures, clips, materials) is a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Component types that keep only the fields scripts read back, with property setters, playback
    /// and batching reduced to field updates or empty bodies.
    /// </summary>
    public class Texture : Object { }
    public class Shader : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Shader shader;
        public void CopyPropertiesFromMaterial(Material m) { color = m.color; mainTexture = m.mainTexture; mainTextureOffset = m.mainTextureOffset; }
        /// <summary>
        /// Only the name "_Color" is stored; any other property name is ignored, unlike Unity,
        /// which sets whichever named property the shader has.
        /// </summary>
        public void SetColor(string name, Color c) { if (name == "_Color") color = c; }
        public void SetTextureOffset(string name, Vector2 o) { if (name == "_MainTex") mainTextureOffset = o; }
    }

    // A renderer has one material, made when first asked for.
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        /// <summary>
        /// Returns the shared material itself, unlike Unity, which makes a per-renderer copy on
        /// first access, so changes here reach anything else holding the same Material.
        /// </summary>
        public Material material { get { if (sharedMaterial == null) sharedMaterial = new Material { name = name }; return sharedMaterial; } }
        /// <summary>
        /// Always exactly one element, unlike Unity, which returns every material slot of the
        /// renderer.
        /// </summary>
        public Material[] sharedMaterials { get { return new[] { material }; } }
        public Material[] materials { get { return sharedMaterials; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Transform[] bones = new Transform[0]; }
    // Nothing is drawn, so the line's points are not kept.
    public class LineRenderer : Renderer
    {
        public void SetVertexCount(int count) { }
        public void SetPosition(int index, Vector3 position) { }
    }
    public class TrailRenderer : Renderer { public float time = 5; }

    public enum LightRenderMode { Auto }
    public class Light : Behaviour
    {
        public float range = 10;
        public LightRenderMode renderMode;
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public bool enableEmission = true;
        public float emissionRate = 10;
        public bool isPlaying { get { return playing; } }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.playing = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.playing = false; }
        IEnumerable<ParticleSystem> Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
    }
    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public int particleCount;
        public void Emit(int count) { particleCount += count; }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode;
    }

    // Nothing is drawn, so mixing transforms and blend weights have no effect here.
    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public bool enabled;
        public float time, weight;
        public int layer;
        public WrapMode wrapMode;
        public AnimationBlendMode blendMode;
        public float length { get { return clip == null ? 0 : clip.length; } }
        public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
        public void AddMixingTransform(Transform mix, bool recursive = true) { }
    }

    // Plays its states by time: a Once clip stops at its end, a Loop wraps, ClampForever holds.
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        public AnimationClip clip;
        public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
        public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

        public void AddClip(AnimationClip c, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { name = newName, clip = c, wrapMode = c.wrapMode });
        }

        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer)
        {
            AnimationState s = this[name];
            if (s == null) { Debug.Log("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
            foreach (AnimationState o in states)
                if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.time = 0; }
            s.enabled = true;
            return true;
        }
        /// <summary>
        /// Switches at once and ignores fadeLength, unlike Unity, which fades the states' weights
        /// over that time.
        /// </summary>
        public void CrossFade(string name, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { Play(name, mode); }
        public void Blend(string name, float targetWeight = 1, float fadeLength = 0.3f)
        {
            AnimationState s = this[name];
            if (s != null) s.enabled = targetWeight > 0;
        }
        public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
        public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0; }

        void Awake() { if (clip != null && this[clip.name] == null) AddClip(clip, clip.name); }
        void Start() { if (clip != null) Play(clip.name); }
        void Update()
        {
            foreach (AnimationState s in states.ToList())
            {
                if (!s.enabled) continue;
                s.time += Time.deltaTime;
                if (s.length <= 0 || s.time < s.length) continue;
                if (s.wrapMode == WrapMode.Loop) s.time = Mathf.Repeat(s.time, s.length);
                else if (s.wrapMode == WrapMode.ClampForever) s.time = s.length;
                else { s.enabled = false; s.time = 0; }
            }
        }
    }

    public class AudioClip : Object { public float length; }

    // Plays for its clip's length (or until stopped when looping); disabling it stops it.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, time;
        public bool loop, playOnAwake = true;
        bool playing, paused;
        public bool isPlaying { get { return playing && !paused; } }
        public void Play() { playing = true; paused = false; time = 0; }
        public void Stop() { playing = false; paused = false; time = 0; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
        /// <summary>
        /// Empty, unlike Unity, which plays the clip; neither this nor PlayClipAtPoint changes
        /// isPlaying or time.
        /// </summary>
        public void PlayOneShot(AudioClip c, float volumeScale = 1) { }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume = 1) { }
        void Start() { if (playOnAwake && clip != null) Play(); }
        void OnDisable() { Stop(); }
        void Update()
        {
            if (!isPlaying) return;
            time += Time.deltaTime;
            float len = clip == null ? 0 : clip.length;
            if (time >= len) { if (loop && len > 0) time %= len; else Stop(); }
        }
    }

    // Maps world and screen points plainly: a perspective (or orthographic) view along the
    // camera's forward axis onto the 1280x720 screen.
    public class Camera : Behaviour
    {
        const float FieldOfView = 60, NearClipPlane = 0.3f;
        public float orthographicSize = 5;
        public bool orthographic;
        public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
        public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>(); } }
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        float HalfHeight(float z) { return orthographic ? orthographicSize : z * Mathf.Sin(FieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(FieldOfView * 0.5f * Mathf.Deg2Rad); }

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
        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, NearClipPlane)), far = ScreenToWorldPoint(new Vector3(s.x, s.y, NearClipPlane + 1));
            return new Ray(near, far - near);
        }
    }

    /// <summary>
    /// Empty, unlike Unity, which merges the static meshes under root for batching.
    /// </summary>
    public static class StaticBatchingUtility { public static void Combine(GameObject root) { } }
}
