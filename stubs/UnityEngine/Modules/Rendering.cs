// Stand-in for UnityEngine's Camera, Light, renderers, Material, textures and Sprite (Unity engine, not rebuilt): they keep what they are given; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);

        // the enabled camera tagged MainCamera
        public static Camera main
        {
            get
            {
                foreach (var go in UnityHost.AllObjects())
                    if (go.activeInHierarchy && go.CompareTag("MainCamera"))
                        foreach (var cam in go.GetComponents<Camera>())
                            if (cam.enabled) return cam;
                return null;
            }
        }

        // perspective: the point at distance z in front of the camera under the screen point (x, y)
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = position.z * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float aspect = (float)Screen.width / Screen.height;
            var local = new Vector3((position.x / Screen.width * 2f - 1f) * halfHeight * aspect,
                (position.y / Screen.height * 2f - 1f) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class Light : Behaviour
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Color color { get => colors.TryGetValue("_Color", out var c) ? c : Color.white; set => colors["_Color"] = value; }

        public void SetColor(string name, Color value) => colors[name] = value;
        public void SetTexture(string name, Texture value) => textures[name] = value;
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class AnimationCurve
    {
        readonly List<Vector2> keys = new List<Vector2>(); // (time, value)

        public void AddKey(float time, float value) => keys.Add(new Vector2(time, value));
    }

    public class LineRenderer : Renderer
    {
        List<Vector3> positions = new List<Vector3>();
        Color startColor = Color.white, endColor = Color.white;
        float startWidth = 1f, endWidth = 1f;

        public AnimationCurve widthCurve { get; set; }
        public float widthMultiplier { get; set; } = 1f;
        public int positionCount => positions.Count;

        public void SetVertexCount(int count)
        {
            while (positions.Count < count) positions.Add(Vector3.zero);
            if (positions.Count > count) positions.RemoveRange(count, positions.Count - count);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class Texture : Object
    {
    }

    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    // pixels are kept in memory; EncodeToPNG writes them in the stand-in's own compressed form, which LoadImage reads back
    public class Texture2D : Texture
    {
        const int Magic = 0x32584554; // "TEX2"
        Color[] pixels;

        public int width { get; private set; }
        public int height { get; private set; }
        public TextureFormat format { get; }

        Texture2D() : this(1, 1) { }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            format = textureFormat;
            Resize(width, height);
        }

        void Resize(int w, int h)
        {
            width = w;
            height = h;
            pixels = new Color[w * h];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
        }

        Color Pixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];

        public Color GetPixelBilinear(float u, float v)
        {
            float fx = u * width - 0.5f, fy = v * height - 0.5f;
            int x = (int)Math.Floor(fx), y = (int)Math.Floor(fy);
            float tx = fx - x, ty = fy - y;
            Color Mix(Color a, Color b, float t) =>
                new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
            return Mix(Mix(Pixel(x, y), Pixel(x + 1, y), tx), Mix(Pixel(x, y + 1), Pixel(x + 1, y + 1), tx), ty);
        }

        // nothing is rendered, so the screen has no pixels to copy: the texture keeps its own
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var raw = new byte[pixels.Length * 4];
            for (int i = 0; i < pixels.Length; i++)
            {
                Color c = pixels[i];
                raw[i * 4] = ToByte(c.r); raw[i * 4 + 1] = ToByte(c.g); raw[i * 4 + 2] = ToByte(c.b); raw[i * 4 + 3] = ToByte(c.a);
            }
            var output = new MemoryStream();
            var writer = new BinaryWriter(output);
            writer.Write(Magic);
            writer.Write(width);
            writer.Write(height);
            using (var deflate = new DeflateStream(output, CompressionLevel.Optimal, true)) deflate.Write(raw, 0, raw.Length);
            return output.ToArray();
        }

        static byte ToByte(float f) => (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f);

        // reads what EncodeToPNG wrote and takes its size; other data is refused (false) and the texture is left as it was
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 12 || BitConverter.ToInt32(data, 0) != Magic) return false;
            int w = BitConverter.ToInt32(data, 4), h = BitConverter.ToInt32(data, 8);
            var raw = new byte[w * h * 4];
            using (var deflate = new DeflateStream(new MemoryStream(data, 12, data.Length - 12), CompressionMode.Decompress))
                deflate.ReadExactly(raw, 0, raw.Length);
            Resize(w, h);
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = new Color(raw[i * 4] / 255f, raw[i * 4 + 1] / 255f, raw[i * 4 + 2] / 255f, raw[i * 4 + 3] / 255f);
            return true;
        }
    }

    public class Sprite : Object
    {
        Sprite() { }

        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }
}
