// Stand-in for the Unity engine's runtime services (UnityEngine): logging, randomness, saved
// preferences, resources, audio, the web request and the device. Only the members that the game's
// scripts call; the phone's browser and speaker are not rebuilt, so opening an address and playing a
// clip print what they would do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Random
	{
		private static readonly System.Random _random = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max)
		{
			return _random.Next(min, max);
		}

		public static float value { get { return (float)_random.NextDouble(); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
		public Texture texture { get; set; }
	}

	/// <summary>Kept in PlayerPrefs.txt in the folder that UNITY_PLAYERPREFS_DIR names, else beside the program.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> _values;

		private static string FilePath
		{
			get { return Path.Combine(Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS_DIR") ?? AppContext.BaseDirectory, "PlayerPrefs.txt"); }
		}

		private static Dictionary<string, int> Values
		{
			get
			{
				if (_values == null)
				{
					_values = File.Exists(FilePath)
						? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
						: new Dictionary<string, int>();
				}
				return _values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	/// <summary>Reads the Resources folder that UNITY_RESOURCES_DIR names, else the one beside the program.</summary>
	public static class Resources
	{
		internal static string Folder
		{
			get { return Environment.GetEnvironmentVariable("UNITY_RESOURCES_DIR") ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		/// <summary>Each file of the folder is a clip named by its file name without extension.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			var folder = Path.Combine(Folder, path);
			if (!Directory.Exists(folder)) return new T[0];
			return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => (T)(Object)new AudioClip { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
		}
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
	}

	public class AudioSource : MonoBehaviour
	{
		/// <summary>Prints the clip's name, unless the listener is paused.</summary>
		public void PlayOneShot(AudioClip clip)
		{
			if (!AudioListener.pause) Debug.Log("Playing sound " + clip.name);
		}
	}

	public static class Application
	{
		public static string version { get { return typeof(Application).Assembly.GetName().Version.ToString(3); } }
		public static string systemLanguage { get { return CultureInfo.CurrentUICulture.EnglishName; } }

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	/// <summary>Posts the form at once; a coroutine that yields it resumes when the reply has come.</summary>
	public sealed class WWW
	{
		private readonly Task _reply;

		public WWW(string url, WWWForm form)
		{
			_reply = new HttpClient().PostAsync(url, new FormUrlEncodedContent(form.fields));
		}

		internal void WaitForReply()
		{
			try
			{
				_reply.Wait(TimeSpan.FromSeconds(10));
			}
			catch (AggregateException)
			{
				// A failed request ends like one that got its reply, as in Unity.
			}
		}
	}
}
