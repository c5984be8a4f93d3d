// Stand-in for the engine's services: time, input (set by the host), screen, application and scene
// loading, player prefs (a file), resources (a folder; textures are blank placeholders), log and a
// physics raycast that hits the object the host points at.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode
	{
		A, B, C, E, H, I, K, N, O, R, S, T, U,
		Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6,
		Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6,
		F1, F2, F3, F4, F5, F6, F9, F10, F11, F12,
		Escape, Return, Delete, End, PageDown
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>
	/// The host sets what is held, pressed and released in each frame (see Engine).
	/// </summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		internal static bool mouseHeld;
		internal static bool mouseDown;
		internal static bool mouseUp;
		internal static readonly List<Touch> touches = new List<Touch>();

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public enum ScreenOrientation
	{
		LandscapeLeft,
		LandscapeRight
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static ScreenOrientation orientation { get; set; }
		public static bool fullScreen { get; set; }
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
		IPhonePlayer
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static bool runInBackground { get; set; }

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		/// <summary>
		/// Reachable while this machine has a network interface other than loopback up.
		/// </summary>
		public static NetworkReachability internetReachability
		{
			get
			{
				bool up = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
					&& n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
				return up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
		}

		/// <summary>
		/// The scene changes at the end of the frame, as in the engine.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
			Debug.Log("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}
	}

	/// <summary>
	/// Kept in the file Engine.PrefsPath names and written at once on every change.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != Engine.PrefsPath)
				{
					loadedFrom = Engine.PrefsPath;
					values = new Dictionary<string, string>();
					if (File.Exists(loadedFrom))
					{
						foreach (string line in File.ReadAllLines(loadedFrom))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = Uri.UnescapeDataString(line.Substring(tab + 1));
						}
					}
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(loadedFrom, values.Select(p => p.Key + "\t" + Uri.EscapeDataString(p.Value)));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string s;
			int v;
			return Values.TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string s;
			float v;
			return Values.TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string s;
			return Values.TryGetValue(key, out s) ? s : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	/// <summary>
	/// Text assets are files in the folder Engine.ResourcesPath names. No art ships, so a texture is
	/// a blank placeholder named after its path, kept until UnloadUnusedAssets.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

		public static Object Load(string path, Type type)
		{
			if (typeof(Texture).IsAssignableFrom(type))
			{
				Texture2D t;
				if (!textures.TryGetValue(path, out t))
				{
					t = new Texture2D(1, 1);
					t.name = path;
					textures[path] = t;
				}
				return t;
			}
			foreach (string extension in new[] { ".xml", ".txt", string.Empty })
			{
				string file = Path.Combine(Engine.ResourcesPath, path + extension);
				if (type == typeof(TextAsset) && File.Exists(file))
				{
					TextAsset asset = new TextAsset(File.ReadAllText(file));
					asset.name = path;
					return asset;
				}
			}
			return null;
		}

		public static void UnloadUnusedAssets()
		{
			textures.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Output(message == null ? "Null" : message.ToString());
		}

		public static void LogError(object message)
		{
			Engine.Output("Error: " + (message == null ? "Null" : message.ToString()));
		}
	}

	/// <summary>
	/// No geometry: a ray hits the active object with an enabled collider that the host points at.
	/// </summary>
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			GameObject go = Engine.Pointed;
			if (go == null || !go.activeInHierarchy || go.collider == null || !go.collider.enabled) return false;
			hitInfo.transform = go.transform;
			hitInfo.point = new Vector3(ray.origin.x, ray.origin.y, go.transform.position.z);
			return true;
		}
	}
}
