// Stand-in for the Unity engine's platform, file and audio API (UnityEngine): Application,
// PlayerPrefs (a file in persistentDataPath), Resources, WWW, JsonUtility, AudioClip (length read
// with NLayer) and AudioSource (its time runs while it plays; nothing is heard).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The Assets folder: src/. Set by the host.</summary>
        public static string dataPath;
        /// <summary>The app's data folder. Set by the host.</summary>
        public static string persistentDataPath;
        public static bool isMobilePlatform;

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        private static string loadedFrom;

        private static string file { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        private static void load()
        {
            if (loadedFrom == file) return;
            loadedFrom = file;
            values.Clear();
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] kv = line.Split('=');
                values[kv[0]] = int.Parse(kv[1]);
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            load();
            return values.TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            load();
            values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    public static class Resources
    {
        /// <summary>The file of that name under Application.dataPath/Resources; an MP3 comes as an AudioClip.</summary>
        public static Object Load(string path)
        {
            string dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path));
            string found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (found == null || Path.GetExtension(found) != ".mp3") return null;
            return AudioClip.fromMp3(File.ReadAllBytes(found), path);
        }
    }

    public enum AudioType { MPEG }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        internal static AudioClip fromMp3(byte[] data, string name)
        {
            var mp3 = new NLayer.MpegFile(new MemoryStream(data));
            return new AudioClip { name = name, length = (float)mp3.Duration.TotalSeconds };
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float time;
        public float pitch = 1;
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }
        public void PlayDelayed(float delay) { Play(); time -= delay; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; time = 0; }

        internal void advance(float dt)
        {
            if (!isPlaying) return;
            time = Math.Max(0, time + dt * pitch);
            if (time >= clip.length) Stop();
        }
    }

    /// <summary>
    /// file:// reads the file. http(s) is read from the media folder (mediaFolder, set by the host)
    /// at the URL's path; without that folder, or without the file, it fails with an error.
    /// </summary>
    public class WWW : IDisposable
    {
        public static string mediaFolder;
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        private readonly string url;

        public WWW(string url)
        {
            this.url = url;
            var uri = new Uri(url);
            string path = uri.IsFile ? uri.LocalPath : mediaFolder == null ? null : Path.Combine(mediaFolder, uri.AbsolutePath.TrimStart('/'));
            if (path == null) error = "Cannot resolve destination host";
            else if (!File.Exists(path)) error = uri.IsFile ? "Cannot open " + path : "404 Not Found";
            else bytes = File.ReadAllBytes(path);
            isDone = true;
        }

        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            return bytes == null ? null : AudioClip.fromMp3(bytes, url);
        }

        public void Dispose() { bytes = null; }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public class Texture : Object { }
}
