// Stand-in for the engine's player loop, and the part a host drives: scenes built in code, frames,
// input, the immediate-mode GUI records. Life cycle as the engine runs it: Awake and OnEnable when an
// object is first active, Start before the first Update, then Update and OnGUI every frame; message
// methods are found by name at any access level, most derived class first; an exception thrown in a
// callback is logged and the frame goes on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class PendingInvoke
		{
			public MonoBehaviour behaviour;
			public string method;
			public float due;
			public float rate;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int building;
		static GameObject hovered;
		static GameObject pressed;
		static string guiPress;
		static string guiTyped;
		static string guiFocus;
		static bool guiSelected;
		internal static string pendingLevel;

		/// <summary>Where Debug.Log and print go.</summary>
		public static Action<string> Output = Console.WriteLine;
		/// <summary>The player prefs file (setting GAME_PREFS).</summary>
		public static string PrefsPath = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt";
		/// <summary>The folder Resources.Load reads text assets from (setting GAME_RESOURCES).</summary>
		public static string ResourcesPath = Environment.GetEnvironmentVariable("GAME_RESOURCES") ?? "Resources";
		public static bool QuitRequested;
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static readonly List<string> GuiItems = new List<string>();
		/// <summary>The object the pointer is on.</summary>
		public static GameObject Pointed { get; private set; }

		public static IEnumerable<GameObject> Objects
		{
			get { return objects.Where(o => !o.destroyed); }
		}

		public static void AddScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>
		/// Drops every object, tween, invoke and input state, and sets the clock back; scenes stay.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			toDestroy.Clear();
			invokes.Clear();
			iTween.Clear();
			Input.held.Clear();
			Input.down.Clear();
			Input.up.Clear();
			Input.touches.Clear();
			Input.mouseHeld = Input.mouseDown = Input.mouseUp = false;
			hovered = pressed = Pointed = null;
			guiPress = guiTyped = guiFocus = pendingLevel = null;
			guiSelected = false;
			GuiItems.Clear();
			QuitRequested = false;
			Time.time = 0f;
			Time.timeScale = 1f;
			Application.loadedLevelName = string.Empty;
		}

		/// <summary>
		/// Builds a scene now: every object not kept by DontDestroyOnLoad is destroyed, the scene's
		/// builder runs, then the new objects wake.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			}
			hovered = pressed = Pointed = null;
			Application.loadedLevelName = name;
			int before = objects.Count;
			building++;
			try
			{
				build();
			}
			finally
			{
				building--;
			}
			foreach (GameObject go in objects.Skip(before).ToArray())
			{
				if (go.transform.parent == null) Refresh(go);
			}
		}

		/// <summary>
		/// Takes an object out of the scene: no life cycle, not found; Instantiate copies it in.
		/// </summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject node in Tree(go))
			{
				node.isPrefab = true;
				objects.Remove(node);
			}
			return go;
		}

		/// <summary>
		/// One frame of dt seconds, scaled by Time.timeScale.
		/// </summary>
		public static void Frame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			MouseMessages();
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.onEnabled && !b.started)
				{
					b.started = true;
					Call(b, "Start", null, false);
				}
			}
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.onEnabled && b.started) Call(b, "Update", null, false);
			}
			RunInvokes();
			iTween.Step();
			GuiItems.Clear();
			GUILayout.BeginFrame();
			Event.current = new Event();
			if (Input.down.Count > 0)
			{
				Event.current.type = EventType.keyDown;
				Event.current.keyCode = Input.down.First();
			}
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.onEnabled || !b.started) continue;
				GUI.changed = false;
				Call(b, "OnGUI", null, false);
			}
			if (guiPress != null) Output("gui: no button '" + guiPress + "' was drawn");
			guiPress = guiTyped = null;
			foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
			toDestroy.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
			Input.down.Clear();
			Input.up.Clear();
			Input.mouseDown = Input.mouseUp = false;
		}

		// Input, as the host sets it between frames.

		public static void SetKey(KeyCode key, bool held)
		{
			if (held && Input.held.Add(key)) Input.down.Add(key);
			if (!held && Input.held.Remove(key)) Input.up.Add(key);
		}

		public static void SetMouseButton(bool held)
		{
			if (held && !Input.mouseHeld) Input.mouseDown = true;
			if (!held && Input.mouseHeld) Input.mouseUp = true;
			Input.mouseHeld = held;
		}

		public static void SetMousePosition(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
		}

		/// <summary>
		/// Puts the pointer on an object (null: on nothing) and the mouse on its screen point.
		/// </summary>
		public static void PointAt(GameObject go)
		{
			Pointed = go;
			if (go != null && Camera.main != null) Input.mousePosition = Camera.main.WorldToScreenPoint(go.transform.position);
		}

		public static void SetTouches(params Touch[] touches)
		{
			Input.touches.Clear();
			Input.touches.AddRange(touches);
		}

		/// <summary>The OnGUI button with this label returns true in the next frame.</summary>
		public static void GuiPress(string label)
		{
			guiPress = label;
		}

		/// <summary>The focused text field takes this text in the next frame.</summary>
		public static void GuiType(string text)
		{
			guiTyped = text;
		}

		// What the game's objects call.

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray())
			{
				foreach (GameObject go in Tree(child.gameObject)) yield return go;
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.destroyed && !go.destroyed) yield return b;
				}
			}
		}

		/// <summary>
		/// Wakes and enables (or disables) the behaviours under go to match their active state.
		/// </summary>
		internal static void Refresh(GameObject go)
		{
			if (building > 0 || go == null || go.isPrefab || go.destroyed) return;
			foreach (GameObject node in Tree(go).ToArray())
			{
				foreach (Component c in node.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.destroyed) continue;
					if (node.activeInHierarchy && !b.awoken)
					{
						b.awoken = true;
						Call(b, "Awake", null, false);
					}
					bool on = node.activeInHierarchy && b.enabled && !node.destroyed;
					if (on && !b.onEnabled)
					{
						b.onEnabled = true;
						Call(b, "OnEnable", null, false);
					}
					else if (!on && b.onEnabled)
					{
						b.onEnabled = false;
						Call(b, "OnDisable", null, false);
					}
				}
			}
		}

		internal static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in objects)
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		internal static void KeepOnLoad(Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go != null) go.keepOnLoad = true;
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			Component component = obj as Component;
			if (component != null)
			{
				component.destroyed = true;
				if (component.gameObject != null) component.gameObject.components.Remove(component);
				invokes.RemoveAll(i => ReferenceEquals(i.behaviour, component));
				return;
			}
			GameObject go = (GameObject)obj;
			foreach (GameObject node in Tree(go).ToArray())
			{
				node.destroyed = true;
				foreach (Component c in node.components) c.destroyed = true;
				objects.Remove(node);
				invokes.RemoveAll(i => ReferenceEquals(i.behaviour.gameObject, node));
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		/// <summary>
		/// Copies a hierarchy the engine's way: new components of the same types, their state copied
		/// and references into the original pointed at the copies.
		/// </summary>
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			building++;
			GameObject copy;
			try
			{
				copy = CopyTree(source, null, map);
			}
			finally
			{
				building--;
			}
			Func<object, object> remap = o =>
			{
				Object mapped;
				return o is Object && map.TryGetValue((Object)o, out mapped) ? mapped : o;
			};
			foreach (var pair in map)
			{
				if (pair.Key is Component) ((Component)pair.Value).CopyFrom((Component)pair.Key, remap);
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Refresh(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.isActive = source.isActive;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		// Messages.

		internal static void AddInvoke(MonoBehaviour b, string method, float delay, float rate)
		{
			PendingInvoke i = new PendingInvoke();
			i.behaviour = b;
			i.method = method;
			i.due = Time.time + delay;
			i.rate = rate;
			invokes.Add(i);
		}

		internal static void CancelInvoke(MonoBehaviour b, string method)
		{
			invokes.RemoveAll(i => ReferenceEquals(i.behaviour, b) && (method == null || i.method == method));
		}

		// Invokes run on scaled time, so a time scale of 0 holds them.
		static void RunInvokes()
		{
			foreach (PendingInvoke i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.time < i.due) continue;
				if (i.rate > 0f) i.due += i.rate;
				else invokes.Remove(i);
				Call(i.behaviour, i.method, null, true);
			}
		}

		internal static void SendMessage(GameObject go, string method, object value)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.destroyed) received |= Call(b, method, value, false);
			}
			if (!received) Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		static void MouseMessages()
		{
			GameObject over = Pointed;
			if (over != null && (!over.activeInHierarchy || over.collider == null || !over.collider.enabled)) over = null;
			if (over != hovered)
			{
				if (hovered != null) Send(hovered, "OnMouseExit");
				hovered = over;
				if (over != null) Send(over, "OnMouseEnter");
			}
			if (over == null) hovered = null;
			if (over != null) Send(over, "OnMouseOver");
			if (Input.mouseDown && over != null)
			{
				pressed = over;
				Send(over, "OnMouseDown");
			}
			if (Input.mouseUp && pressed != null)
			{
				Send(pressed, "OnMouseUp");
				pressed = null;
			}
		}

		static void Send(GameObject go, string method)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.onEnabled) Call(b, method, null, false);
			}
		}

		static MethodInfo FindMethod(Type type, string name, bool withValue)
		{
			string key = type.FullName + "." + name + (withValue ? "/1" : "/0");
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				MethodInfo[] candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name).ToArray();
				found = candidates.FirstOrDefault(m => m.GetParameters().Length == (withValue ? 1 : 0))
					?? candidates.FirstOrDefault(m => m.GetParameters().Length == 0)
					?? candidates.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].IsOptional);
			}
			methods[key] = found;
			return found;
		}

		/// <summary>
		/// Calls a message method by name; false when the behaviour has none.
		/// </summary>
		static bool Call(MonoBehaviour b, string name, object value, bool required)
		{
			MethodInfo m = FindMethod(b.GetType(), name, value != null);
			if (m == null)
			{
				if (required) Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
				return false;
			}
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new object[] { value ?? (ps[0].IsOptional ? ps[0].DefaultValue : null) };
			try
			{
				m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Debug.LogError(e);
			}
			return true;
		}

		// The immediate-mode GUI.

		internal static bool GuiButton(string label)
		{
			GuiItems.Add("[button] " + label);
			if (!GUI.enabled || guiPress == null || guiPress.Trim() != label.Trim()) return false;
			guiPress = null;
			return true;
		}

		/// <summary>
		/// A field with a rect takes the focus, its text selected, when the mouse goes down inside it;
		/// typed text replaces the selection or goes to the end of the focused field, or of the first
		/// field drawn when none has the focus.
		/// </summary>
		internal static string GuiTextField(string id, Rect? rect, string text, int maxLength)
		{
			if (rect.HasValue && Input.mouseDown && rect.Value.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			{
				guiFocus = id;
				guiSelected = true;
			}
			if (guiTyped != null && GUI.enabled && (guiFocus == id || guiFocus == null))
			{
				text = (guiSelected ? string.Empty : text) + guiTyped;
				guiSelected = false;
				if (maxLength >= 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
				guiTyped = null;
				GUI.changed = true;
			}
			GuiItems.Add("[field] " + text);
			return text;
		}
	}
}
