// Stand-in for the engine's camera (projections that follow its transform, field of view and
// pixel size), canvases, renderers and materials, audio sources and particle systems. Nothing is
// drawn or played: these hold their values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>Vertical field of view in degrees.</summary>
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;

        /// <summary>The first enabled camera on a live object tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.Live<Camera>().Find(c => c.enabled && c.gameObject.tag == "MainCamera"); }
        }

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public float aspect { get { return pixelWidth / (float)pixelHeight; } }

        /// <summary>x and y from 0 to 1 across the view, z the distance in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3(0.5f + 0.5f * p.x / (p.z * tan * aspect), 0.5f + 0.5f * p.y / (p.z * tan), p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        /// <summary>The world point at screen pixel (x, y) and z units in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float x = (position.x / pixelWidth * 2f - 1f) * position.z * tan * aspect;
            float y = (position.y / pixelHeight * 2f - 1f) * position.z * tan;
            return transform.position + transform.rotation * new Vector3(x, y, position.z);
        }
    }

    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material() { name = "Default-Material"; }
        public Material(Material source) { name = source.name; colors = new Dictionary<string, Color>(source.colors); }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
        public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : Color.white; }
    }

    /// <summary>Draws nothing; its bounds are those of a unit cube under its transform.</summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        [System.NonSerialized] bool ownMaterial;

        /// <summary>This renderer's own material, copied from the shared one on first use.</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial) { sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material(); ownMaterial = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; ownMaterial = true; }
        }

        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }

    public class AudioClip : Object { }

    /// <summary>Plays nothing; Play and Stop set isPlaying. playOnAwake plays it when enabled.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool playOnAwake = true;
        [System.NonSerialized] bool playing;

        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }

        void OnEnable() { if (playOnAwake) Play(); }
        void OnDisable() { playing = false; }
    }

    /// <summary>Emits nothing; Play and Stop set isEmitting, emission holds the rate.</summary>
    public class ParticleSystem : Component
    {
        public bool playOnAwake = true;
        internal float rate = 10f;
        [System.NonSerialized] bool emitting;

        public bool isEmitting { get { return emitting; } }
        public void Play() { emitting = true; }
        public void Stop() { emitting = false; }
        public EmissionModule emission { get { return new EmissionModule(this); } }

        void OnEnable() { if (playOnAwake) Play(); }

        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public MinMaxCurve rateOverTime
            {
                get { return system.rate; }
                set { system.rate = value.constant; }
            }
        }

        public struct MinMaxCurve
        {
            public float constant;

            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }
    }
}
