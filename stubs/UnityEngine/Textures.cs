// Stand-in for the engine's textures and webcam. Texture2D holds raw data. WebCamTexture reads
// its frames from the binary PGM/PPM image files (P5/P6) in the folder that the setting
// UNITY_WEBCAM_DIR names, one file a frame in name order, starting over after the last; with no
// such folder there is no webcam device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public enum TextureFormat { R16 = 9 }

    public class Texture2D : Texture
    {
        public readonly TextureFormat format;
        byte[] data;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
        }

        public void LoadRawTextureData(byte[] data) { this.data = (byte[])data.Clone(); }

        /// <summary>Nothing to upload; the data stays as loaded.</summary>
        public void Apply() { }

        public byte[] GetRawTextureData() { return data; }
    }

    public struct WebCamDevice
    {
        public string name { get; internal set; }
    }

    public class WebCamTexture : Texture
    {
        static readonly List<WebCamTexture> playing = new List<WebCamTexture>();
        static readonly string[] extensions = { ".pgm", ".ppm", ".pnm" };
        readonly string[] files;
        int next;
        Color32[] pixels = new Color32[0];

        public string deviceName { get; private set; }
        public bool isPlaying { get; private set; }
        public bool didUpdateThisFrame { get; private set; }

        static string Folder { get { return Environment.GetEnvironmentVariable("UNITY_WEBCAM_DIR"); } }

        static string[] Frames()
        {
            string folder = Folder;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return new string[0];
            List<string> files = new List<string>();
            foreach (string file in Directory.GetFiles(folder))
                if (Array.IndexOf(extensions, Path.GetExtension(file).ToLowerInvariant()) >= 0) files.Add(file);
            files.Sort(StringComparer.Ordinal);
            return files.ToArray();
        }

        /// <summary>One device, named after the frames folder, when it holds frames.</summary>
        public static WebCamDevice[] devices
        {
            get
            {
                if (Frames().Length == 0) return new WebCamDevice[0];
                return new[] { new WebCamDevice { name = Path.GetFileName(Path.GetFullPath(Folder).TrimEnd(Path.DirectorySeparatorChar)) } };
            }
        }

        /// <summary>The frames' own size is used; the requested one is a preference only.</summary>
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
        {
            this.deviceName = deviceName;
            files = Frames();
            width = height = 16;
        }

        /// <summary>Opens the device: the first frame gives the size.</summary>
        public void Play()
        {
            if (files.Length == 0) throw new InvalidOperationException("Could not start webcam " + deviceName);
            if (!isPlaying) playing.Add(this);
            isPlaying = true;
            Load(files[0]);
        }

        public void Stop()
        {
            isPlaying = false;
            didUpdateThisFrame = false;
            playing.Remove(this);
        }

        /// <summary>Each frame, every playing webcam takes its next file.</summary>
        internal static void Tick()
        {
            foreach (WebCamTexture cam in playing)
            {
                cam.Load(cam.files[cam.next]);
                cam.next = (cam.next + 1) % cam.files.Length;
                cam.didUpdateThisFrame = true;
            }
        }

        internal static void Reset() { playing.Clear(); }

        /// <summary>The pixels row by row from the bottom, as the engine gives them.</summary>
        public Color32[] GetPixels32(Color32[] colors)
        {
            Array.Copy(pixels, colors, pixels.Length);
            return colors;
        }

        /// <summary>Reads a binary PGM (grey) or PPM (colour) file; 16-bit samples keep their high byte.</summary>
        void Load(string file)
        {
            byte[] bytes = File.ReadAllBytes(file);
            int at = 0;
            string[] header = new string[4];
            for (int i = 0; i < 4; i++)
            {
                while (true)
                {
                    while (char.IsWhiteSpace((char)bytes[at])) at++;
                    if (bytes[at] != '#') break;
                    while (bytes[at] != '\n') at++;
                }
                int start = at;
                while (!char.IsWhiteSpace((char)bytes[at])) at++;
                header[i] = Encoding.ASCII.GetString(bytes, start, at - start);
            }
            at++;
            if (header[0] != "P5" && header[0] != "P6") throw new InvalidDataException(file + ": not a binary PGM or PPM image");
            int w = int.Parse(header[1]), h = int.Parse(header[2]), channels = header[0] == "P6" ? 3 : 1, size = int.Parse(header[3]) > 255 ? 2 : 1;
            width = w;
            height = h;
            pixels = new Color32[w * h];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int p = at + ((y * w + x) * channels) * size;
                    byte r = bytes[p], g = channels == 3 ? bytes[p + size] : r, b = channels == 3 ? bytes[p + 2 * size] : r;
                    pixels[(h - 1 - y) * w + x] = new Color32(r, g, b, 255);
                }
            }
        }
    }
}
