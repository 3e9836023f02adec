// Stand-in for the Unity engine, which this machine lacks: only the members that the project's
// scripts, its example and its tests call. Nothing is drawn; Engine.Run plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool dropped;
		public static implicit operator bool(Object o) => o is not null && !o.dropped;
		public static GameObject Instantiate(GameObject original, Transform parent = null) => original.Clone(parent, "(Clone)");
		/// <summary>
		/// Marks only this object as dropped, at once; Unity destroys at the end of the current
		/// frame, and destroying a GameObject there also removes its components and children.
		/// </summary>
		public static void Destroy(Object o) { if (o is not null) o.dropped = true; }
		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new();
		internal readonly List<Component> comps = new();
		internal bool kept;
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject => this;
		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool Kept => kept || transform.parent != null && transform.parent.gameObject.Kept;

		public GameObject(string name)
		{
			this.name = name;
			comps.Add(transform = new Transform { gameObject = this });
			all.Add(this);
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.Broadcast(this, value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			comps.Add(c);
			if (activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		/// <summary>
		/// A name that no component has does nothing here; Unity by default logs an error when a
		/// message has no receiver.
		/// </summary>
		public void SendMessage(string method) { foreach (var c in comps.ToList()) Engine.Call(c, method); }
		public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		internal GameObject Clone(Transform parent, string suffix)
		{
			var g = new GameObject(name + suffix) { activeSelf = false };
			g.transform.localPosition = transform.localPosition;
			g.transform.localEulerAngles = transform.localEulerAngles;
			g.transform.SetParent(parent);
			g.comps.AddRange(comps.Skip(1).Select(c => c.Copy(g)));
			foreach (Transform child in transform) child.gameObject.Clone(g.transform, "");
			g.SetActive(activeSelf);
			return g;
		}
	}

	public class Component : Object
	{
		internal bool awoke, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public new string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string method) => gameObject.SendMessage(method);

		internal Component Copy(GameObject g)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = g;
			c.awoke = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float seconds) => Engine.After(seconds, () => Engine.Call(this, method), this);
		public void StartCoroutine(IEnumerator routine) => Engine.Step(routine, this);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new();
		public Transform parent { get; private set; }
		public Vector3 localPosition, localEulerAngles;
		public int childCount => children.Count;
		public Vector3 position
		{
			get => (parent?.position ?? Vector3.zero) + localPosition;
			set => localPosition = value - (parent?.position ?? Vector3.zero);
		}
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}
	}

	/// <summary>The host's loop: fixed frames of 0.02 s with Start, Update, Invoke and coroutines.</summary>
	public static class Engine
	{
		const float FrameTime = 0.02f;
		static int frames, order;
		static readonly List<(float due, int order, Action run, Object owner)> timers = new();
		static List<(IEnumerator routine, Object owner)> endOfFrame = new();

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--)
			{
				Time.time = ++frames * FrameTime;
				Time.deltaTime = FrameTime;
				foreach (var c in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).ToList())
				{
					if (c.dropped || c is not Behaviour { enabled: true }) continue;
					if (!c.started) { c.started = true; Call(c, "Start"); }
					Call(c, "Update");
				}
				foreach (var t in timers.Where(t => t.due <= Time.time + 0.001f).OrderBy(t => t.due).ThenBy(t => t.order).ToList())
				{
					timers.Remove(t);
					if (t.owner) t.run();
				}
				var ends = endOfFrame;
				endOfFrame = new();
				foreach (var (routine, owner) in ends) Step(routine, owner);
			}
		}

		internal static void After(float seconds, Action run, Object owner) => timers.Add((Time.time + seconds, order++, run, owner));

		internal static void Step(IEnumerator routine, Object owner)
		{
			if (!owner || !routine.MoveNext()) return;
			if (routine.Current is WaitForEndOfFrame) endOfFrame.Add((routine, owner));
			else After((routine.Current as WaitForSeconds)?.seconds ?? FrameTime / 2, () => Step(routine, owner), owner);
		}

		internal static void Call(Component c, string method) =>
			c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
				?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);

		internal static void Wake(Component c)
		{
			if (!c.awoke) { c.awoke = true; Call(c, "Awake"); }
			Call(c, "OnEnable");
		}

		internal static void Broadcast(GameObject g, bool active)
		{
			foreach (var c in g.comps.ToList()) { if (active) Wake(c); else Call(c, "OnDisable"); }
			foreach (Transform child in g.transform) if (child.gameObject.activeSelf) Broadcast(child.gameObject, active);
		}

		internal static void Drop()
		{
			foreach (var g in GameObject.all.Where(g => !g.Kept).ToList())
			{
				if (g.activeInHierarchy) foreach (var c in g.comps) Call(c, "OnDisable");
				g.dropped = true;
				g.comps.ForEach(c => c.dropped = true);
				GameObject.all.Remove(g);
			}
		}
	}

	public static class Time { public static float time { get; internal set; } public static float deltaTime { get; internal set; } }
	/// <summary>
	/// Fixed at 1920x1080 here, where Unity reports the real screen or window size.
	/// </summary>
	public static class Screen { public static int width = 1920, height = 1080; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) => Math.Min(Math.Max(value, min), max);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory for the process only; Unity also saves PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new();
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => new(0, 0, 0);
		public static Vector3 one => new(1, 1, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public record struct Vector2(float x, float y);
	public record struct Color(float r, float g, float b, float a);
	public record struct Rect(float x, float y, float width, float height);

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		public int width, height;
		byte[] rgb;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGB24, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; rgb = new byte[width * height * 3]; }

		/// <summary>Copies that strip of the frame on screen; the frame is blank, since nothing draws.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			int w = Math.Min((int)source.width, width - destX);
			for (int row = destY; row < Math.Min(height, destY + (int)source.height); row++) Array.Clear(rgb, (row * width + destX) * 3, w * 3);
		}

		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			var png = new MemoryStream();
			new StbImageWriteSharp.ImageWriter().WritePng(rgb, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, png);
			return png.ToArray();
		}

		public bool LoadImage(byte[] data)
		{
			var image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlue);
			(width, height, rgb) = (image.Width, image.Height, image.Data);
			return true;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		/// <summary>
		/// The pivot is ignored here; Unity uses it to place the sprite.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new() { texture = texture, rect = rect };
	}

	public class AudioClip : Object { }
	public class GUITexture : Behaviour { }
	public class Rigidbody2D : Component { public bool isKinematic; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class WaitForSeconds { internal readonly float seconds; public WaitForSeconds(float seconds) => this.seconds = seconds; }
	public class WaitForEndOfFrame { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class Image : Behaviour { public Sprite sprite, overrideSprite; }
	public class Button : Behaviour { }
	public class ScrollRect : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public record struct Scene(string name);

	public static class SceneManager
	{
		static string active = "";
		public static Scene GetActiveScene() => new(active);
		/// <summary>
		/// Drops every object not kept and switches the name at once; Unity finishes LoadScene in
		/// the next frame.
		/// </summary>
		public static void LoadScene(string name) { Engine.Drop(); active = name; }
	}
}
