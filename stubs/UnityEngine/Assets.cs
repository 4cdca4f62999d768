// Stand-in for the Unity engine (not Unity itself): resources, saved preferences, sound and web
// downloads. Sounds are not played: playing one prints "sound: <clip name>".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		// A PNG's width and height stand big-endian at bytes 16 and 20 of its header.
		internal static Texture2D FromPng (byte[] bytes, string name)
		{
			if (bytes.Length < 24 || bytes [1] != 'P' || bytes [2] != 'N' || bytes [3] != 'G') {
				return null;
			}
			Texture2D t = new Texture2D ();
			t.name = name;
			t.width = bytes [16] << 24 | bytes [17] << 16 | bytes [18] << 8 | bytes [19];
			t.height = bytes [20] << 24 | bytes [21] << 16 | bytes [22] << 8 | bytes [23];
			return t;
		}
	}

	public class Sprite : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake;
		public float volume = 1f, pitch = 1f;

		public void Play ()
		{
			if (clip != null) {
				Console.WriteLine ("sound: " + clip.name);
			}
		}

		/// <summary>
		/// The delay is ignored and the clip is announced at once; Unity starts playing only after
		/// delay seconds.
		/// </summary>
		public void PlayDelayed (float delay)
		{
			Play ();
		}

		/// <summary>
		/// Does nothing here, since nothing plays; Unity stops the source's playback.
		/// </summary>
		public void Stop ()
		{
		}

		/// <summary>
		/// Position and volume are ignored here; Unity plays the clip at that point in space at
		/// that volume.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume)
		{
			Console.WriteLine ("sound: " + clip.name);
		}
	}

	public static class Resources
	{
		private static readonly string root = Path.Combine (AppContext.BaseDirectory, "Resources");

		public static Object Load (string path)
		{
			return Load (path, typeof(Object));
		}

		public static T Load<T> (string path) where T : Object
		{
			return Load (path, typeof(T)) as T;
		}

		// A path names one image here, standing for its whole sprite sheet.
		public static T[] LoadAll<T> (string path) where T : Object
		{
			T asset = Load<T> (path);
			return asset == null ? new T[0] : new[] { asset };
		}

		/// <summary>
		/// Does nothing here; Unity unloads assets that nothing references any more.
		/// </summary>
		public static void UnloadUnusedAssets ()
		{
		}

		private static Object Load (string path, Type type)
		{
			GameObject prefab;
			if (Host.prefabs.TryGetValue (path, out prefab)) {
				return prefab;
			}
			string file = Path.Combine (root, path);
			string name = Path.GetFileName (path);
			if (File.Exists (file + ".png")) {
				if (type == typeof(Sprite)) {
					return new Sprite { name = name };
				}
				return Texture2D.FromPng (File.ReadAllBytes (file + ".png"), name);
			}
			if (File.Exists (file + ".wav")) {
				return new AudioClip { name = name, length = WavLength (File.ReadAllBytes (file + ".wav")) };
			}
			foreach (string ext in new[] { ".json", ".txt" }) {
				if (File.Exists (file + ext)) {
					return new TextAsset { name = name, text = File.ReadAllText (file + ext) };
				}
			}
			return null;
		}

		// Seconds of sound: the data chunk's size over the fmt chunk's bytes per second.
		private static float WavLength (byte[] wav)
		{
			int bytesPerSecond = 0;
			for (int i = 12; i + 8 <= wav.Length; i += 8 + BitConverter.ToInt32 (wav, i + 4)) {
				string id = Encoding.ASCII.GetString (wav, i, 4);
				if (id == "fmt ") {
					bytesPerSecond = BitConverter.ToInt32 (wav, i + 16);
				} else if (id == "data" && bytesPerSecond > 0) {
					return (float)BitConverter.ToInt32 (wav, i + 4) / bytesPerSecond;
				}
			}
			return 0;
		}
	}

	// Kept in memory, and in the JSON file that UNITY_PLAYERPREFS names when it is set. A key holds
	// one type at a time; reading it as another type gives the default, as in Unity.
	public static class PlayerPrefs
	{
		private class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int> ();

			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float> ();

			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string> ();
		}

		private static readonly string file = Environment.GetEnvironmentVariable ("UNITY_PLAYERPREFS");
		private static readonly Store store = !string.IsNullOrEmpty (file) && File.Exists (file) ? JsonSerializer.Deserialize<Store> (File.ReadAllText (file)) : new Store ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return Get (store.ints, key, defaultValue);
		}

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			return Get (store.floats, key, defaultValue);
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return Get (store.strings, key, defaultValue);
		}

		public static void SetInt (string key, int value)
		{
			Set (store.ints, key, value);
		}

		public static void SetFloat (string key, float value)
		{
			Set (store.floats, key, value);
		}

		public static void SetString (string key, string value)
		{
			Set (store.strings, key, value);
		}

		public static void DeleteAll ()
		{
			lock (store) {
				store.ints.Clear ();
				store.floats.Clear ();
				store.strings.Clear ();
				Save ();
			}
		}

		private static T Get<T> (Dictionary<string, T> values, string key, T defaultValue)
		{
			lock (store) {
				T value;
				return values.TryGetValue (key, out value) ? value : defaultValue;
			}
		}

		private static void Set<T> (Dictionary<string, T> values, string key, T value)
		{
			lock (store) {
				store.ints.Remove (key);
				store.floats.Remove (key);
				store.strings.Remove (key);
				values [key] = value;
				Save ();
			}
		}

		private static void Save ()
		{
			if (!string.IsNullOrEmpty (file)) {
				File.WriteAllText (file, JsonSerializer.Serialize (store));
			}
		}
	}

	// A real HTTP GET, made at once; HTTP_PROXY, read at each request, can point it at a proxy.
	public class WWW
	{
		private readonly byte[] bytes = new byte[0];
		private readonly string url;
		public readonly string error;

		public WWW (string url)
		{
			this.url = url;
			string proxy = Environment.GetEnvironmentVariable ("HTTP_PROXY");
			HttpClientHandler handler = new HttpClientHandler ();
			handler.UseProxy = !string.IsNullOrEmpty (proxy);
			if (handler.UseProxy) {
				handler.Proxy = new WebProxy (proxy);
			}
			try {
				using (HttpClient client = new HttpClient (handler)) {
					client.Timeout = TimeSpan.FromSeconds (10);
					bytes = client.GetByteArrayAsync (url).GetAwaiter ().GetResult ();
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}

		/// <summary>
		/// Always true here because the constructor waits for the whole request; Unity's stays
		/// false while the download runs.
		/// </summary>
		public bool isDone { get { return true; } }

		public int size { get { return bytes.Length; } }

		public string text { get { return Encoding.UTF8.GetString (bytes); } }

		public Texture2D texture { get { return Texture2D.FromPng (bytes, url); } }
	}
}
