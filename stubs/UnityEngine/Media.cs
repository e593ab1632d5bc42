// Stand-in for Unity: plain holders for the render, sound, animation, texture and web parts, and the trigger collider.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Material : Object
    {
        public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Color color = Color.white;

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }
    }

    public class Renderer : Component
    {
        Material instance;
        public bool enabled = true;

        public Material material
        {
            // A renderer with no material gets a new white Material, unlike Unity, which gives the
            // renderer its own copy of its shared material.
            get { return instance ?? (instance = new Material()); }
            set { instance = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Animator : Behaviour
    {
        public string playedState;

        public void Play(string stateName)
        {
            // Only the state name is recorded and nothing is animated, unlike Unity, which plays
            // that state.
            playedState = stateName;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called, unlike Unity, where it turns false once the
        /// clip has finished.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Collider : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Canvas : Behaviour
    {
    }

    public struct Keyframe
    {
        public float time, value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                    return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
            }
            return keys[keys.Length - 1].value;
        }
    }

    public enum TextureFormat
    {
        RGBA32 = 4
    }

    public class Texture2D : Object
    {
        Color[] pixels;

        public int width { get; private set; }
        public int height { get; private set; }
        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = true)
        {
            this.width = width;
            this.height = height;
            this.format = format;
            pixels = new Color[width * height];
        }

        /// <summary>Rows run from the bottom up, as in Unity.</summary>
        public bool LoadImage(byte[] data)
        {
            ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            width = image.Width;
            height = image.Height;
            pixels = new Color[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int i = ((height - 1 - y) * width + x) * 4;
                    pixels[y * width + x] = new Color(image.Data[i] / 255f, image.Data[i + 1] / 255f, image.Data[i + 2] / 255f, image.Data[i + 3] / 255f);
                }
            }
            // Always gives true, unlike Unity, which gives false when the data cannot be decoded.
            return true;
        }

        public byte[] EncodeToJPG()
        {
            var data = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color c = pixels[y * width + x];
                    int i = ((height - 1 - y) * width + x) * 4;
                    data[i] = (byte)(c.r * 255f);
                    data[i + 1] = (byte)(c.g * 255f);
                    data[i + 2] = (byte)(c.b * 255f);
                    data[i + 3] = (byte)(c.a * 255f);
                }
            }
            using (var stream = new MemoryStream())
            {
                new ImageWriter().WriteJpg(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, 75);
                return stream.ToArray();
            }
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
            return block;
        }

        public void SetPixels(Color[] colors)
        {
            pixels = colors.ToArray();
        }

        public void Apply()
        {
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The texture and pivot are ignored and only the rect is kept, unlike Unity's Sprite,
            // which keeps both.
            return new Sprite { rect = rect };
        }
    }

    /// <summary>
    /// An HTTP GET. UNITY_WWW_BASE_URL sends every request to that base on this machine; without it a
    /// host other than this machine answers with an error at once.
    /// </summary>
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<byte[]> request;

        public WWW(string url)
        {
            string baseUrl = Environment.GetEnvironmentVariable("UNITY_WWW_BASE_URL");
            var uri = new Uri(url);
            if (!string.IsNullOrEmpty(baseUrl)) uri = new Uri(new Uri(baseUrl), uri.PathAndQuery);
            else if (!uri.IsLoopback)
            {
                refused = "Cannot resolve destination host: " + uri.Host;
                return;
            }
            request = client.GetByteArrayAsync(uri);
        }

        readonly string refused;

        public override bool keepWaiting { get { return request != null && !request.IsCompleted; } }

        public string error { get { return refused ?? (request.IsFaulted ? request.Exception.InnerException.Message : null); } }

        public byte[] bytes { get { return request != null && request.IsCompletedSuccessfully ? request.Result : null; } }

        public Texture2D texture
        {
            get
            {
                var tex = new Texture2D(2, 2);
                tex.LoadImage(bytes);
                return tex;
            }
        }
    }
}
