// The example that does the engine's part: it starts the first scene, runs the frames at a steady
// rate and applies the commands read from standard input between them.
//   dotnet run --project host [-- --speed N] [--scene NAME]     the game (N: simulated time N times real time)
//   dotnet run --project host -- --photon-server [PORT]         the Photon stand-in server
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using ExitGames.Client.Photon.LoadBalancing;
using UnityEngine;

public class Host
{
	public const float FrameTime = 1f / 30f;
	readonly TextWriter output;
	readonly float speed;
	string level = string.Empty;
	List<BasePopUp> open = new List<BasePopUp>();

	/// <summary>
	/// speed 0 runs the frames without waiting, as tests do.
	/// </summary>
	public Host(TextWriter output, float speed)
	{
		this.output = output;
		this.speed = speed;
		Engine.Output = output.WriteLine;
		Scenes.Register();
	}

	public void Start(string scene)
	{
		Engine.LoadLevel(scene);
		Frame();
	}

	public void Frame()
	{
		Engine.Frame(FrameTime);
		if (speed > 0f) Thread.Sleep((int)(1000f * FrameTime / speed));
		if (Application.loadedLevelName != level)
		{
			level = Application.loadedLevelName;
			output.WriteLine("scene: " + level);
		}
		// Popups are reported as they open, so that short-lived ones show too.
		List<BasePopUp> now = Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BasePopUp>()).Where(p => p != null).ToList();
		foreach (BasePopUp p in now.Where(p => !open.Contains(p))) output.WriteLine("popup: " + p.name + Texts(p.gameObject, " | "));
		open = now;
	}

	public void Wait(float seconds)
	{
		for (float t = 0f; t < seconds; t += FrameTime) Frame();
	}

	/// <summary>
	/// Applies one command; false when it asks to quit.
	/// </summary>
	public bool Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			case "click":
				Press(rest, 0f);
				break;
			case "drag":
				int space = rest.LastIndexOf(' ');
				Press(rest.Substring(0, space), float.Parse(rest.Substring(space + 1), CultureInfo.InvariantCulture));
				break;
			case "touch":
				if (!PointAt(rest)) break;
				foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
				{
					Touch t = new Touch();
					t.position = Input.mousePosition;
					t.phase = phase;
					Engine.SetTouches(t);
					Frame();
				}
				Engine.SetTouches();
				Frame();
				break;
			case "hover":
				if (PointAt(rest)) Frame();
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(rest, out key))
				{
					output.WriteLine("no key " + rest);
					break;
				}
				Engine.SetKey(key, true);
				Frame();
				Engine.SetKey(key, false);
				Frame();
				break;
			case "type":
				Engine.GuiType(rest);
				Frame();
				break;
			case "gui":
				Engine.GuiPress(rest);
				Frame();
				break;
			case "wait":
				Wait(float.Parse(rest, CultureInfo.InvariantCulture));
				break;
			case "show":
				Show();
				break;
			case "quit":
				return false;
			case "":
				break;
			default:
				output.WriteLine("commands: click NAME, drag NAME DY, touch NAME, hover NAME, key KEY, type TEXT, gui LABEL, wait SECONDS, show, quit");
				break;
		}
		return !Engine.QuitRequested;
	}

	// Pointer onto the object, button down, the mouse moved dy pixels up in steps, button up, and a
	// frame for what that started.
	void Press(string name, float dy)
	{
		if (!PointAt(name)) return;
		Frame();
		Engine.SetMouseButton(true);
		Frame();
		for (int step = 1; dy != 0f && step <= 10; step++)
		{
			Engine.SetMousePosition(Input.mousePosition + new Vector3(0f, dy / 10f, 0f));
			Frame();
		}
		Engine.SetMouseButton(false);
		Frame();
		Frame();
	}

	bool PointAt(string name)
	{
		GameObject go = Find(name);
		if (go != null) Engine.PointAt(go);
		return go != null;
	}

	/// <summary>
	/// An object by its name or by a path suffix that makes it unique; active ones first. NAME#N
	/// picks the N-th (from 0) of the objects that match NAME.
	/// </summary>
	public GameObject Find(string name)
	{
		int hash = name.LastIndexOf('#'), n = 0;
		string key = hash > 0 && int.TryParse(name.Substring(hash + 1), NumberStyles.None, CultureInfo.InvariantCulture, out n) ? name.Substring(0, hash) : name;
		List<GameObject> found = Engine.Objects.Where(o => Path(o) == key || Path(o).EndsWith("/" + key)).ToList();
		if (found.Count(o => o.activeInHierarchy) > 0) found = found.Where(o => o.activeInHierarchy).ToList();
		if (key != name) found = found.Skip(n).Take(1).ToList();
		if (found.Count == 1) return found[0];
		output.WriteLine(found.Count == 0 ? "no object " + name : "which one: " + string.Join(", ", found.Select(Path)));
		return null;
	}

	static string Path(GameObject go)
	{
		return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
	}

	// A map pointer turns green while its mission has an open room.
	static string Room(ComponentMapPointer pointer)
	{
		return pointer != null && pointer.PointerMeshFilter.renderer.material.color == Color.green ? " (green: " + pointer.RoomName + ")" : string.Empty;
	}

	static string Texts(GameObject root, string separator)
	{
		return string.Concat(root.GetComponentsInChildren<TextMesh>().Where(t => t.text != string.Empty).Select(t => separator + t.text.Replace("\n", " ")));
	}

	/// <summary>
	/// One text screen: the scene, the open popups, the timer, each player's values, the card faces,
	/// the buttons, the texts and textures of active objects and what OnGUI drew.
	/// </summary>
	public void Show()
	{
		output.WriteLine("== " + Application.loadedLevelName + string.Format(CultureInfo.InvariantCulture, "  time {0:F1} s", Time.time));
		output.WriteLine("screen: " + Screen.orientation + (Screen.fullScreen ? ", full screen" : string.Empty));
		foreach (BasePopUp p in open) output.WriteLine("popup: " + p.name);
		CountdownTimer timer = (CountdownTimer)UnityEngine.Object.FindObjectOfType(typeof(CountdownTimer));
		if (timer != null) output.WriteLine("timer: " + timer.CurrentTime);
		if (UnityEngine.Object.FindObjectOfType(typeof(GUIManager)) != null)
		{
			foreach (PlayerObject p in GameConfig.InGame.Players)
			{
				QueueToRip q = p.QueueToRip;
				output.WriteLine(string.Format("player {0} {1} ({2}{3}): amber {4}, escort {5}, field {6}/{7}, meat {8} (+{9}), gold {10} (+{11}), runes {12} (+{13}); to do: drover {14}, play {15}, free play {16}, god {17}, free god {18}, discard {19}",
					GameConfig.InGame.Players.IndexOf(p), p.PlayerName, p.PlayerType, GameConfig.InGame.Players.IndexOf(p) == GameConfig.InGame.CurrentPlayerIndex ? ", to move" : string.Empty,
					p.Amber, p.Caravan, p.FieldIndex, GameConfig.FieldsOfMission[GameConfig.InGame.MissionID].Length - 1,
					p.Meat, p.MeatGeneration, p.Gold, p.GoldGeneration, p.Runes, p.RunesGeneration,
					q.iDrover, q.iPlayCard, q.iPlayCardNoPay, q.iPlayCardGods, q.iPlayCardGodsNoPay, q.iRemoveCard));
			}
		}
		List<GameObject> active = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
		foreach (ComponentCard c in active.Select(o => o.GetComponent<ComponentCard>()).Where(c => c != null))
		{
			output.WriteLine("card " + c.name + ": " + c.CardTexture.renderer.material.mainTexture.name + (c.Locked ? " (locked)" : string.Empty));
		}
		output.WriteLine("buttons: " + string.Join(", ", active.Select(o => o.GetComponent<DialogButton>()).Where(b => b != null)
			.Select(b => Path(b.gameObject) + (b.StatusDisabled ? " (disabled)" : string.Empty) + Room(b.GetComponent<ComponentMapPointer>()))));
		output.WriteLine("colliders: " + string.Join(", ", active.Where(o => o.GetComponent<ColliderEvents>() != null).Select(Path)));
		foreach (GameObject o in active)
		{
			TextMesh t = o.GetComponent<TextMesh>();
			if (t != null && t.text != string.Empty) output.WriteLine(Path(o) + ": " + t.text.Replace("\n", " "));
			Renderer r = o.GetComponent<Renderer>();
			if (r != null && r.material.mainTexture != null && (o.transform.parent == null || o.transform.parent.GetComponent<ComponentCard>() == null)) output.WriteLine(Path(o) + ": [" + r.material.mainTexture.name + "]");
		}
		foreach (string item in Engine.GuiItems) output.WriteLine("gui " + item);
	}

	static void Main(string[] args)
	{
		string scene = "CSplash";
		float speed = 1f;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--photon-server")
			{
				LoadBalancingServer.Run(i + 1 < args.Length ? int.Parse(args[i + 1]) : 5055);
				return;
			}
			if (args[i] == "--scene") scene = args[++i];
			if (args[i] == "--speed") speed = float.Parse(args[++i], CultureInfo.InvariantCulture);
		}
		Host host = new Host(Console.Out, speed);
		ConcurrentQueue<string> commands = new ConcurrentQueue<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) commands.Enqueue(line);
			commands.Enqueue("quit");
		});
		reader.IsBackground = true;
		reader.Start();
		host.Start(scene);
		while (!Engine.QuitRequested)
		{
			string command;
			if (!commands.TryDequeue(out command)) host.Frame();
			else if (!host.Execute(command)) break;
		}
	}
}
