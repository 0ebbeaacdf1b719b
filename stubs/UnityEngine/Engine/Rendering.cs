// Stand-in for the engine's rendering types (renderers, materials, shaders, textures, cameras, lights, settings): plain holders, nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }
    public enum ShadowQuality { Disable = 0, HardOnly = 1, All = 2 }
    public enum ShadowResolution { Low = 0, Medium = 1, High = 2, VeryHigh = 3 }
    public enum ShadowmaskMode { Shadowmask = 0, DistanceShadowmask = 1 }
    public enum ShadowProjection { CloseFit = 0, StableFit = 1 }
    public enum AnisotropicFiltering { Disable = 0, Enable = 1, ForceEnable = 2 }
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    public class Shader : Object
    {
        private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        private static readonly Dictionary<int, object> globals = new Dictionary<int, object>();

        public static int globalMaximumLOD { get; set; } = int.MaxValue;

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
            return id;
        }

        public static void SetGlobalFloat(int nameID, float value) => globals[nameID] = value;
        public static void SetGlobalFloat(string name, float value) => SetGlobalFloat(PropertyToID(name), value);
        public static void SetGlobalColor(int nameID, Color value) => globals[nameID] = (Vector4)value;
        public static void SetGlobalColor(string name, Color value) => SetGlobalColor(PropertyToID(name), value);
        public static void SetGlobalVector(int nameID, Vector4 value) => globals[nameID] = value;
        public static void SetGlobalVector(string name, Vector4 value) => SetGlobalVector(PropertyToID(name), value);
        public static void SetGlobalTexture(int nameID, Texture value) => globals[nameID] = value;
        public static void SetGlobalTexture(string name, Texture value) => SetGlobalTexture(PropertyToID(name), value);
        public static float GetGlobalFloat(int nameID) => globals.TryGetValue(nameID, out object v) && v is float f ? f : 0f;
        public static float GetGlobalFloat(string name) => GetGlobalFloat(PropertyToID(name));
        public static Vector4 GetGlobalVector(int nameID) => globals.TryGetValue(nameID, out object v) && v is Vector4 x ? x : default;
        public static Vector4 GetGlobalVector(string name) => GetGlobalVector(PropertyToID(name));
        public static Color GetGlobalColor(string name) => GetGlobalVector(name);
        public static Texture GetGlobalTexture(string name) => globals.TryGetValue(PropertyToID(name), out object v) ? v as Texture : null;
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        /// <summary>
        /// The shader is ignored and the material starts with no floats; in Unity the shader
        /// defines the material's properties and their defaults.
        /// </summary>
        public Material(Shader shader) { }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            floats = new Dictionary<string, float>(source.floats);
        }

        private Material() { }

        public Color color { get; set; } = Color.white;

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
    }

    public sealed class MaterialPropertyBlock
    {
        private readonly Dictionary<int, Texture> textures = new Dictionary<int, Texture>();

        public void SetTexture(int nameID, Texture value) => textures[nameID] = value;
        public Texture GetTexture(int nameID) => textures.TryGetValue(nameID, out Texture t) ? t : null;

        internal void CopyTo(MaterialPropertyBlock dest)
        {
            dest.textures.Clear();
            foreach (var pair in textures) dest.textures[pair.Key] = pair.Value;
        }
    }

    public class Renderer : Component
    {
        [Serializable]
        private struct Slots { public Material[] items; }

        private Slots slots = new Slots { items = new Material[0] };
        private readonly List<Material> owned = new List<Material>();
        private readonly MaterialPropertyBlock block = new MaterialPropertyBlock();

        public bool enabled { get; set; } = true;

        public Material material
        {
            get => materials.FirstOrDefault();
            set
            {
                Material[] items = slots.items.Length > 0 ? slots.items : new Material[1];
                items[0] = value;
                materials = items;
            }
        }

        // Reading gives this renderer its own copies of the materials set on it, named "<name> (Instance)", as Unity does.
        public Material[] materials
        {
            get
            {
                Material[] items = slots.items;
                for (int i = 0; i < items.Length; i++)
                    if (items[i] != null && !owned.Contains(items[i])) owned.Add(items[i] = new Material(items[i]) { name = items[i].name + " (Instance)" });
                return (Material[])items.Clone();
            }
            set => slots.items = (Material[])value.Clone();
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties) => properties.CopyTo(block);
        public void GetPropertyBlock(MaterialPropertyBlock dest) => block.CopyTo(dest);
    }

    public class MeshRenderer : Renderer { }

    public sealed class Mesh : Object
    {
        private Vector3[] verts = new Vector3[0];

        // Copies in and out, as Unity's are.
        public Vector3[] vertices { get => (Vector3[])verts.Clone(); set => verts = (Vector3[])value.Clone(); }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>
        /// This gives the shared mesh itself, and makes an empty one when none is set; Unity's mesh
        /// getter instead duplicates a shared mesh on first access, so here an edit reaches every
        /// filter that shares the mesh.
        /// </summary>
        public Mesh mesh { get => sharedMesh ?? (sharedMesh = new Mesh()); set => sharedMesh = value; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public sealed class Texture2D : Texture
    {
        private readonly TextureFormat format;
        private Color[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
        }

        private Texture2D() : this(1, 1) { }

        public Color[] GetPixels() => pixels != null ? (Color[])pixels.Clone() : new Color[width * height];
        public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();
        public void Apply() { }

        // Nothing is rendered: what is read from the screen is black (the game reads whole screens).
        public void ReadPixels(Rect source, int destX, int destY) => pixels = Enumerable.Repeat(new Color(0f, 0f, 0f, 1f), width * height).ToArray();

        public byte[] EncodeToPNG()
        {
            int channels = format == TextureFormat.RGB24 ? 3 : 4;
            Color[] colors = GetPixels();
            var data = new MemoryStream();
            using (var z = new ZLibStream(data, CompressionLevel.Fastest, true))
                for (int y = height - 1; y >= 0; y--)
                {
                    var row = new byte[1 + width * channels];
                    for (int x = 0; x < width; x++)
                    {
                        Color32 c = colors[y * width + x];
                        new[] { c.r, c.g, c.b, c.a }.AsSpan(0, channels).CopyTo(row.AsSpan(1 + x * channels));
                    }
                    z.Write(row);
                }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", Int(width).Concat(Int(height)).Concat(new byte[] { 8, (byte)(channels == 4 ? 6 : 2), 0, 0, 0 }).ToArray());
            Chunk(png, "IDAT", data.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static byte[] Int(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

        private static void Chunk(Stream s, string type, byte[] body)
        {
            byte[] typed = type.Select(c => (byte)c).Concat(body).ToArray();
            uint crc = ~0u;
            foreach (byte b in typed)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            s.Write(Int(body.Length));
            s.Write(typed);
            s.Write(Int((int)~crc));
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }

        /// <summary>
        /// The depth argument is ignored; Unity uses it as the bit count of the depth buffer.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class Sprite : Object
    {
        /// <summary>
        /// This is always the default empty rect; in Unity it is the sprite's area within its
        /// texture.
        /// </summary>
        public Rect rect { get; }
    }

    public static class ScreenCapture
    {
        // Writes the (black) screen as a PNG; a relative name goes under persistentDataPath, as on a phone.
        public static void CaptureScreenshot(string filename)
        {
            // The file is written during this call; Unity writes it only after the current frame
            // has finished rendering.
            var shot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            shot.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), shot.EncodeToPNG());
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));

        public RenderTexture targetTexture { get; set; }
        public float fieldOfView { get; set; } = 60f;

        // The viewport's width over its height: the screen's unless set.
        private float? aspectValue;
        public float aspect { get => aspectValue ?? (float)Screen.width / Screen.height; set => aspectValue = value; }

        /// <summary>
        /// This draws nothing; Unity renders the camera's view into its target texture or onto the
        /// screen.
        /// </summary>
        public void Render() { }
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float shadowStrength { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public float spotAngle { get; set; } = 30f;
        public float cookieSize { get; set; } = 10f;
        public int cullingMask { get; set; } = -1;
    }

    public class Projector : Behaviour
    {
        public Material material { get; set; }
        public float aspectRatio { get; set; } = 1f;
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static float fogDensity { get; set; } = 0.01f;
        public static Color fogColor { get; set; }
        public static Color subtractiveShadowColor { get; set; }
        public static Color ambientLight { get; set; }
        public static float reflectionIntensity { get; set; } = 1f;
    }

    public static class QualitySettings
    {
        public static int masterTextureLimit { get; set; }
        public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
        public static ShadowmaskMode shadowmaskMode { get; set; } = ShadowmaskMode.DistanceShadowmask;
        public static ShadowResolution shadowResolution { get; set; } = ShadowResolution.Medium;
        public static ShadowProjection shadowProjection { get; set; } = ShadowProjection.StableFit;
        public static float shadowDistance { get; set; } = 150f;
        public static float lodBias { get; set; } = 1f;
        public static int vSyncCount { get; set; } = 1;
    }

    public static class Gizmos
    {
        internal static readonly List<(string call, Color color, Vector3 a, Vector3 b, float radius)> drawn = new List<(string, Color, Vector3, Vector3, float)>();

        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) => drawn.Add(("DrawLine", color, from, to, 0f));
        public static void DrawWireSphere(Vector3 center, float radius) => drawn.Add(("DrawWireSphere", color, center, center, radius));
    }

    public static class GUILayout
    {
        // The labels of the current frame's OnGUI pass, in order (cleared before each pass).
        internal static readonly List<string> labels = new List<string>();

        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginVertical() { }
        public static void EndVertical() { }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static void Label(string text) => labels.Add(text);
        public static void FlexibleSpace() { }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}
