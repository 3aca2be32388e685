// Stand-in for the game engine's assets, sound and downloads (UnityEngine). Textures are PNG files
// read for their size; the speaker prints what it plays; WWW is a real HTTP GET.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine {
    public class Texture : Object {
        public int width, height;
    }

    public class Texture2D : Texture {
        public Texture2D(int width, int height) {
            this.width = width;
            this.height = height;
        }

        // Width and height stand big-endian at bytes 16 and 20 of a PNG.
        internal static Texture2D FromPng(string name, byte[] png) {
            Func<int, int> at = i => png.Length < i + 4 ? 0 : png[i] << 24 | png[i + 1] << 16 | png[i + 2] << 8 | png[i + 3];
            // Only the size is read and no pixels are kept, where Unity decodes the whole image.
            Texture2D t = new Texture2D(at(16), at(20));
            t.name = name;
            return t;
        }
    }

    public static class Resources {
        public static Object Load(string path) {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            return File.Exists(file) ? Texture2D.FromPng(path, File.ReadAllBytes(file)) : null;
        }

        /// <summary>
        /// The type is ignored in this stub; Unity's Resources.Load with a type returns only an
        /// asset of that type, and null otherwise.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) {
            return Load(path);
        }
    }

    public class AudioClip : Object {
    }

    public enum AudioRolloffMode {
        Logarithmic,
        Linear,
        Custom,
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool loop;
        public bool playOnAwake = true;
        public AudioRolloffMode rolloffMode;

        void Say(string what) {
            Console.WriteLine("audio " + what + " " + (clip ? clip.name : "(no clip)"));
        }

        public void Play() { Say("play"); }
        public void Pause() { Say("pause"); }
        public void Stop() { Say("stop"); }
    }

    public class WWW {
        readonly string url;
        readonly Task download;
        byte[] received = new byte[0];
        string failure;

        public WWW(string url) {
            this.url = url;
            download = Get();
        }

        async Task Get() {
            try {
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) }) {
                    using (HttpResponseMessage response = await client.GetAsync(url)) {
                        if (!response.IsSuccessStatusCode) {
                            throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
                        }
                        received = await response.Content.ReadAsByteArrayAsync();
                    }
                }
            } catch (Exception e) {
                failure = e.Message;
            }
        }

        public bool isDone { get { return download.IsCompleted; } }

        // Null while downloading and on success; the reason on any failure.
        public string error { get { return isDone ? failure : null; } }

        public byte[] bytes { get { return isDone ? received : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { return Texture2D.FromPng(url, bytes); } }
    }
}
