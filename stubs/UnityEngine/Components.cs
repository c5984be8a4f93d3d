// Stand-in for the engine's built-in components and assets. Nothing is drawn or heard: renderers,
// materials, text meshes, colliders and audio sources only keep the state the game sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Texture mainTexture;
		public Vector2 mainTextureOffset = Vector2.zero;
		public Vector2 mainTextureScale = Vector2.one;

		public Material()
		{
			colors["_Color"] = Color.white;
		}

		public Material(Material source)
		{
			foreach (var pair in source.colors) colors[pair.Key] = pair.Value;
			name = source.name;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public void SetColor(string propertyName, Color value)
		{
			colors[propertyName] = value;
		}

		public Color GetColor(string propertyName)
		{
			Color c;
			return colors.TryGetValue(propertyName, out c) ? c : Color.black;
		}
	}

	public class Renderer : Component
	{
		Material[] all = { new Material() };

		public bool enabled { get; set; } = true;

		/// <summary>
		/// Each renderer has its own material instance.
		/// </summary>
		public Material material
		{
			get { return all[0]; }
			set { all[0] = value; }
		}

		public Material[] materials
		{
			get { return all; }
			set { all = value; }
		}

		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			Renderer r = (Renderer)source;
			enabled = r.enabled;
			all = Array.ConvertAll(r.all, m => new Material(m));
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Mesh : Object
	{
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;

		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			mesh = ((MeshFilter)source).mesh;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			enabled = ((Collider)source).enabled;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			base.CopyFrom(source, map);
			size = ((BoxCollider)source).size;
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;

		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			text = ((TextMesh)source).text;
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// No sound device: Play and Stop have nothing to play on.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		public void Play()
		{
		}

		public void Stop()
		{
		}

		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			base.CopyFrom(source, map);
			AudioSource a = (AudioSource)source;
			clip = a.clip;
			loop = a.loop;
			volume = a.volume;
		}
	}

	/// <summary>
	/// One fixed plain projection: 100 screen pixels to a world unit, the screen centre at the
	/// world origin, z passed through.
	/// </summary>
	public class Camera : Behaviour
	{
		const float PixelsPerUnit = 100f;

		public static Camera main
		{
			get { return (Camera)Engine.FindObjectOfType(typeof(Camera)); }
		}

		public static Camera mainCamera
		{
			get { return main; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, (p.y - Screen.height / 2f) / PixelsPerUnit, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3(p.x * PixelsPerUnit + Screen.width / 2f, p.y * PixelsPerUnit + Screen.height / 2f, p.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, transform.position.z)));
		}
	}
}
