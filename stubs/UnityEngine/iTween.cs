// Stand-in for the iTween plug-in: tweens of position, scale, rotation and material colour run on
// scaled time. After "delay" plus "time" the target holds the end value and the "oncomplete" message
// goes to "oncompletetarget" (else the target) with "oncompleteparams".
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	class Tween
	{
		public GameObject target;
		public string kind;
		public Hashtable args;
		public float startTime;
		public float delay;
		public float time;
		public bool begun;
		public Vector3 from;
		public Vector3 to;
		public Color fromColor;
		public Color toColor;
		public string colorName;
	}

	static readonly List<Tween> tweens = new List<Tween>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { Add(target, "rotate", Hash("rotation", rotation, "time", time)); }
	public static void ColorTo(GameObject target, Hashtable args) { Add(target, "color", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Add(target, "fade", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Add(target, "shake", args); }

	public static void Stop(GameObject target)
	{
		tweens.RemoveAll(t => ReferenceEquals(t.target, target));
	}

	internal static void Clear()
	{
		tweens.Clear();
	}

	static void Add(GameObject target, string kind, Hashtable args)
	{
		Hashtable a = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		Tween tw = new Tween();
		tw.target = target;
		tw.kind = kind;
		tw.args = a;
		tw.startTime = Time.time;
		tw.delay = a.ContainsKey("delay") ? Convert.ToSingle(a["delay"]) : 0f;
		tw.time = a.ContainsKey("time") ? Convert.ToSingle(a["time"]) : 1f;
		tw.colorName = a.ContainsKey("NamedColorValue") ? (string)a["NamedColorValue"] : "_Color";
		// As in the plug-in, a tween that starts now takes over from a running one of its kind.
		if (tw.delay <= 0f) tweens.RemoveAll(t => ReferenceEquals(t.target, target) && t.begun && t.kind == kind && t.colorName == tw.colorName);
		tweens.Add(tw);
	}

	internal static void Step()
	{
		foreach (Tween tw in tweens.ToArray())
		{
			if (!tweens.Contains(tw)) continue;
			if (tw.target == null)
			{
				tweens.Remove(tw);
				continue;
			}
			float elapsed = Time.time - tw.startTime - tw.delay;
			if (elapsed < 0f) continue;
			if (!tw.begun) Begin(tw);
			float t = tw.time <= 0f ? 1f : Mathf.Clamp01(elapsed / tw.time);
			Apply(tw, t);
			if (t < 1f) continue;
			tweens.Remove(tw);
			string method = tw.args["oncomplete"] as string;
			if (!string.IsNullOrEmpty(method))
			{
				GameObject receiver = tw.args["oncompletetarget"] as GameObject ?? tw.target;
				if (receiver != null) receiver.SendMessage(method, tw.args["oncompleteparams"]);
			}
		}
	}

	static Vector3 Axes(Hashtable a, string whole, Vector3 current)
	{
		if (a.ContainsKey(whole)) return (Vector3)a[whole];
		Vector3 v = current;
		if (a.ContainsKey("x")) v.x = Convert.ToSingle(a["x"]);
		if (a.ContainsKey("y")) v.y = Convert.ToSingle(a["y"]);
		if (a.ContainsKey("z")) v.z = Convert.ToSingle(a["z"]);
		return v;
	}

	static void Begin(Tween tw)
	{
		tw.begun = true;
		Transform tr = tw.target.transform;
		switch (tw.kind)
		{
			case "move":
			case "shake":
				tw.from = tr.position;
				tw.to = tw.kind == "move" ? Axes(tw.args, "position", tr.position) : Axes(tw.args, "amount", Vector3.zero);
				break;
			case "scale":
				tw.from = tr.localScale;
				tw.to = Axes(tw.args, "scale", tr.localScale);
				break;
			case "rotate":
				tw.from = tr.eulerAngles;
				tw.to = Axes(tw.args, "rotation", tr.eulerAngles);
				break;
			default:
				Renderer r = tw.target.renderer;
				tw.fromColor = r == null ? Color.white : r.material.GetColor(tw.colorName);
				tw.toColor = tw.args.ContainsKey("color") ? (Color)tw.args["color"] : tw.fromColor;
				if (tw.kind == "fade")
				{
					// Fading changes the alpha only.
					tw.toColor = tw.fromColor;
					tw.toColor.a = tw.args.ContainsKey("alpha") ? Convert.ToSingle(tw.args["alpha"]) : ((Color)tw.args["color"]).a;
				}
				break;
		}
	}

	static void Apply(Tween tw, float t)
	{
		Transform tr = tw.target.transform;
		switch (tw.kind)
		{
			case "move":
				tr.position = Vector3.Lerp(tw.from, tw.to, t);
				break;
			case "shake":
				// Shakes around the start and settles back on it.
				Vector3 shake = new Vector3(tw.to.x * UnityEngine.Random.Range(-1f, 1f), tw.to.y * UnityEngine.Random.Range(-1f, 1f), tw.to.z * UnityEngine.Random.Range(-1f, 1f));
				tr.position = t < 1f ? tw.from + shake * (1f - t) : tw.from;
				break;
			case "scale":
				tr.localScale = Vector3.Lerp(tw.from, tw.to, t);
				break;
			case "rotate":
				tr.eulerAngles = Vector3.Lerp(tw.from, tw.to, t);
				break;
			default:
				Color c = Color.Lerp(tw.fromColor, tw.toColor, t);
				foreach (Renderer r in tw.target.GetComponentsInChildren<Renderer>(true)) r.material.SetColor(tw.colorName, c);
				break;
		}
	}
}
