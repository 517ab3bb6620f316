// Stand-in for the Unity engine: the device (language, network, links, quitting), saved prefs,
// downloads, sound, animation, UI and scene loading. What a device would do is printed.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Only three languages exist here, and any culture other than Russian or English maps to
	/// Unknown.
	/// </summary>
	public enum SystemLanguage { Russian, English, Unknown }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		internal static bool quit;
		public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
		{
			"ru" => SystemLanguage.Russian,
			"en" => SystemLanguage.English,
			_ => SystemLanguage.Unknown
		};

		public static string loadedLevelName => SceneManager.current;

		public static void LoadLevel(int index)
		{
			SceneManager.LoadScene(index);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Device opens " + url);
		}

		/// <summary>
		/// Unlike Unity, this does not end the process. It sets a flag that makes every later
		/// Player.Frame return at once.
		/// </summary>
		public static void Quit()
		{
			quit = true;
			Console.WriteLine("Device quits the game");
		}
	}

	/// <summary>
	/// Values are held only in memory and are lost when the process ends, unlike Unity, which saves
	/// them to disk.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public class WWW
	{
		static HttpClient client = new HttpClient();
		Task<byte[]> download;

		public WWW(string url)
		{
			download = client.GetByteArrayAsync(url);
		}

		internal bool done => download.IsCompleted;
		public string text => download.IsCompletedSuccessfully ? Encoding.UTF8.GetString(download.Result) : "";
		public Texture2D texture => download.IsCompletedSuccessfully ? new Texture2D { data = download.Result } : null;
		public string error => download.IsCompletedSuccessfully ? null : download.Exception?.GetBaseException().Message ?? "canceled";
	}

	public class WaitForEndOfFrame
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		internal byte[] data;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
		ImmutableDictionary<string, bool> bools = ImmutableDictionary<string, bool>.Empty;

		public void SetBool(string name, bool value)
		{
			bools = bools.SetItem(name, value);
		}

		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Color color;
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		static List<(string name, Action layout)> scenes = new List<(string, Action)>();
		static int requested = -1;
		internal static string current;

		// The host's part, not Unity's API: the build list, index in the order added.
		public static void AddScene(string name, Action layout)
		{
			scenes.Add((name, layout));
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			requested = sceneBuildIndex;
		}

		public static void LoadScene(string sceneName)
		{
			requested = scenes.FindLastIndex(s => s.name == sceneName);
		}

		internal static void Load()
		{
			if (requested < 0)
			{
				return;
			}
			var scene = scenes[requested];
			requested = -1;
			current = scene.name;
			GameObject.all.RemoveAll(g => !g.Any(k => k.kept));
			Console.WriteLine("Scene " + current + " loads");
			scene.layout();
		}
	}
}
