// Part of the plain stand-in for the Unity engine: animation, audio, camera, rendering and asset classes that keep what is set.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Rendering;

namespace UnityEngine
{
    // Plays states by name; every clip lasts 0.25 s and normalizedTime keeps growing past 1.
    public class Animator : Behaviour
    {
        internal string m_state;
        internal float m_time;
        internal Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
        public float speed { get; set; } = 1f;
        public void Play(string stateName) { m_state = stateName; m_time = 0f; }
        public void SetBool(string name, bool value) { m_bools[name] = value; }
        public bool GetBool(string name) { return m_bools.TryGetValue(name, out bool v) && v; }
        // A state played backwards (speed -1) reports that speed; its normalizedTime still runs from 0 to 1.
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { m_name = m_state, m_normalizedTime = m_time / 0.25f, m_speed = speed }; }
    }

    public struct AnimatorStateInfo
    {
        internal string m_name;
        internal float m_normalizedTime, m_speed;
        public bool IsName(string name) { return m_name != null && (name == m_name || name == "Base Layer." + m_name); }
        public float normalizedTime { get { return m_normalizedTime; } }
        public float speed { get { return m_speed; } }
    }

    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        [NonSerialized] bool m_playing, m_paused;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float pitch { get; set; } = 1f;
        public float volume { get; set; } = 1f;
        public bool isPlaying { get { return m_playing && !m_paused; } }
        public void Play() { m_playing = true; m_paused = false; }
        /// <summary>
        /// Ignores the scheduled time and starts at once, unlike Unity's PlayScheduled, which waits
        /// until the audio clock reaches the given time.
        /// </summary>
        public void PlayScheduled(double time) { Play(); }
        public void Stop() { m_playing = m_paused = false; }
        public void Pause() { m_paused = true; }
        public void UnPause() { m_paused = false; }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public sealed class AudioSettings
    {
        /// <summary>
        /// Derived from the frame counter, so it moves only when Time.frameCount does. In Unity,
        /// dspTime follows the audio system's own sample clock.
        /// </summary>
        public static double dspTime { get { return Time.frameCount * (double)EngineHost.frameTime; } }
    }

    public sealed class Camera : Behaviour
    {
        internal Rect? m_pixelRect;
        public static Camera main { get { return EngineHost.MainCamera(); } }
        public Rect pixelRect { get { return m_pixelRect ?? new Rect(0f, 0f, Screen.width, Screen.height); } set { m_pixelRect = value; } }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }
        /// <summary>
        /// Both conversions return the point unchanged, with no projection, so screen and world
        /// coordinates coincide here. In Unity they map through the camera's view, projection and
        /// pixel rectangle.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
    }

    public class Renderer : Component
    {
        internal Material m_material;
        [NonSerialized] bool m_ownMaterial;
        public bool enabled { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        public bool useLightProbes { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public Material sharedMaterial { get { return m_material; } set { m_material = value; m_ownMaterial = false; } }

        // As in Unity, the first read makes this renderer its own copy of the material.
        public Material material
        {
            get
            {
                if (!m_ownMaterial) { m_material = m_material is null ? new Material() : new Material(m_material) { name = m_material.name + " (Instance)" }; m_ownMaterial = true; }
                return m_material;
            }
            set { sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public sealed class MeshFilter : Component
    {
        internal Mesh m_mesh;
        [NonSerialized] bool m_ownMesh;
        public Mesh sharedMesh { get { return m_mesh; } set { m_mesh = value; m_ownMesh = false; } }

        public Mesh mesh
        {
            get
            {
                if (!m_ownMesh) { m_mesh = m_mesh is null ? new Mesh() : new Mesh { m_vertices = m_mesh.m_vertices, bounds = m_mesh.bounds, name = m_mesh.name + " Instance" }; m_ownMesh = true; }
                return m_mesh;
            }
            set { sharedMesh = value; }
        }
    }

    public sealed class Mesh : Object
    {
        static Mesh s_quad;
        internal Vector3[] m_vertices = new Vector3[0];
        public Vector3[] vertices { get { return (Vector3[])m_vertices.Clone(); } set { m_vertices = (Vector3[])value.Clone(); } }
        public Bounds bounds { get; set; }

        internal static Mesh Quad()
        {
            if (s_quad is null || s_quad.destroyed)
                s_quad = new Mesh { name = "Quad", m_vertices = new[] { new Vector3(-0.5f, -0.5f, 0f), new Vector3(0.5f, -0.5f, 0f), new Vector3(-0.5f, 0.5f, 0f), new Vector3(0.5f, 0.5f, 0f) }, bounds = new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f)) };
            return s_quad;
        }
    }

    public class Material : Object
    {
        internal Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
        internal Dictionary<string, float> m_floats = new Dictionary<string, float>();
        public int renderQueue { get; set; } = 2000;
        public Vector2 mainTextureOffset { get; set; }
        public Material() { }
        public Material(Material source)
        {
            m_name = source.m_name;
            m_colors = new Dictionary<string, Color>(source.m_colors);
            m_floats = new Dictionary<string, float>(source.m_floats);
            renderQueue = source.renderQueue;
            mainTextureOffset = source.mainTextureOffset;
        }
        public void SetColor(string name, Color value) { m_colors[name] = value; }
        public void SetFloat(string name, float value) { m_floats[name] = value; }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        internal Color32[] m_pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; m_pixels = new Color32[width * height]; }
        public void SetPixels32(Color32[] colors) { m_pixels = (Color32[])colors.Clone(); }
        /// <summary>
        /// Empty, unlike Unity, where Apply uploads the changed pixels to the GPU. Here SetPixels32
        /// alone stores them.
        /// </summary>
        public void Apply() { }
    }

    // Plays nothing: isPlaying stays true for two seconds of frames after Play.
    public sealed class MovieTexture : Texture
    {
        [NonSerialized] int m_startFrame = -1;
        public bool isPlaying { get { return m_startFrame >= 0 && (Time.frameCount - m_startFrame) * EngineHost.frameTime < 2f; } }
        public void Play() { m_startFrame = Time.frameCount; }
    }

    public sealed class Sprite : Object
    {
        internal Texture2D m_texture;
        internal Rect m_rect;
        internal Vector2 m_pivot;
        public Rect rect { get { return m_rect; } }
        public Texture2D texture { get { return m_texture; } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { m_texture = texture, m_rect = rect, m_pivot = pivot, name = texture is null ? "" : texture.name }; }
    }

    public sealed class TextAsset : Object
    {
        internal byte[] m_bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_bytes = System.Text.Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }
        public byte[] bytes { get { return m_bytes; } }
        public string text { get { using (StreamReader r = new StreamReader(new MemoryStream(m_bytes), System.Text.Encoding.UTF8, true)) return r.ReadToEnd(); } }
        public override string ToString() { return text; }
    }

    public sealed class Font : Object { }
}
