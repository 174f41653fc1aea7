// Stand-in for Unity's components and assets (renderers, text, lights, particles, audio, physics bodies, colliders, cameras): state only, nothing is drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public Material[] materials = { new Material("Default-Material") };
		/// <summary>
		/// Hands back materials[0] itself; Unity's material getter first gives the renderer its own
		/// copy of a shared material.
		/// </summary>
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
		internal override void OnCloned()
		{
			Material[] m = new Material[materials.Length];
			for (int i = 0; i < m.Length; i++) m[i] = new Material(materials[i]);
			materials = m;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public enum LightRenderMode { Auto, ForcePixel, ForceVertex }

	public class Light : Behaviour
	{
		public LightRenderMode renderMode;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public float dopplerLevel = 1f;
		public void Play() { }
		/// <summary>As Unity's: the delay is in samples at 44100 Hz. Nothing is heard here.</summary>
		public void Play(ulong delay) { Play(); }
		public void Stop() { }
	}

	public class Rigidbody : Component
	{
		/// <summary>World velocity; each fixed step moves the object by it.</summary>
		public Vector3 velocity;
	}

	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { }

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float farClipPlane = 1000f;

		/// <summary>The enabled camera tagged MainCamera, active in hierarchy.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>
		/// Always projects orthographically from orthographicSize, whatever orthographic holds;
		/// Unity uses a perspective projection when orthographic is false.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float aspect = (float)Screen.width / Screen.height;
			float halfH = orthographicSize;
			float halfW = halfH * aspect;
			return new Vector3((l.x / halfW + 1) * Screen.width / 2, (l.y / halfH + 1) * Screen.height / 2, l.z);
		}
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>Loads Resources/NAME.* beside the program as a text asset.</summary>
		public static Object Load(string path)
		{
			string dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path) ?? "");
			if (!System.IO.Directory.Exists(dir)) return null;
			foreach (string f in System.IO.Directory.GetFiles(dir, System.IO.Path.GetFileName(path) + ".*"))
				return new TextAsset { name = System.IO.Path.GetFileName(path), text = System.IO.File.ReadAllText(f) };
			return null;
		}
	}

	namespace SocialPlatforms
	{
		public interface IAchievement { string id { get; } bool completed { get; } }
		public interface IAchievementDescription { string id { get; } string title { get; } }
	}
}
