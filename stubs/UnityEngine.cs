// A stand-in for the Unity engine (namespace UnityEngine), not Unity itself: only the members that the
// game's scripts and the example use, and a small host (Host) that runs them frame by frame as the engine
// would. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName;
		internal bool destroyed;
		public virtual string name { get { return objName; } set { objName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Only a GameObject can be copied here, so any other Object makes the cast throw. Unity
		/// also accepts a component: it copies the component's whole GameObject and returns the new
		/// component.
		/// </summary>
		public static Object Instantiate(Object original) { return Host.Copy((GameObject)original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject g = Host.Copy((GameObject)original);
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}
		public static void Destroy(Object obj, float t = 0) { if ((object)obj != null) Host.doomed.Add((obj, Time.time + t)); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public bool isPrefab; // the host's mark of a template (prefab): kept out of the running scene
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !isPrefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }
		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			Host.Fill(c);
			if (activeInHierarchy) Host.Call(c, "Awake");
			return c;
		}
		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public static GameObject Find(string name)
		{
			// Only an exact name matches here. Unity also takes a path with '/' and walks the
			// hierarchy by it.
			foreach (GameObject g in Host.objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		public void SendMessage(string methodName, object value = null)
		{
			// A method name that no component has is passed over silently here. Unity's
			// SendMessage logs an error by default when nothing receives it.
			foreach (Component c in components.ToArray()) Host.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<Host.Routine> routines = new List<Host.Routine>();
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Routine r = new Host.Routine { e = routine };
			routines.Add(r);
			Host.Advance(this, r);
		}
		public void StopAllCoroutines() { routines.Clear(); }
	}

	public class Transform : Component
	{
		[SerializeField] Vector3 local;
		[SerializeField] Vector3 scale = Vector3.one;
		[SerializeField] Quaternion rot = Quaternion.identity;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Quaternion rotation { get { return rot; } set { rot = value; } }
		public Vector3 lossyScale { get { return up == null ? scale : Vector3.Scale(up.lossyScale, scale); } }
		// Rotation is kept but not applied to children: nothing here turns a parent.
		public Vector3 position
		{
			get { return up == null ? local : up.position + Vector3.Scale(up.lossyScale, local); }
			set
			{
				if (up == null) { local = value; return; }
				Vector3 s = up.lossyScale, d = value - up.position;
				local = new Vector3(s.x == 0 ? local.x : d.x / s.x, s.y == 0 ? local.y : d.y / s.y, s.z == 0 ? local.z : d.z / s.z);
			}
		}
		public Transform parent
		{
			get { return up; }
			set { Vector3 p = position; SetParent(value); position = p; }
		}
		internal void SetParent(Transform p)
		{
			if (up != null) up.children.Remove(this);
			up = p;
			if (p != null) p.children.Add(this);
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// This moves along the world axes. Unity's one-argument Translate moves along the object's
		/// own axes (Space.Self), which gives the same result only when the object is not rotated.
		/// </summary>
		public void Translate(Vector3 v) { position += v; }
	}

	[Serializable]
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator *(float f, Vector3 a) { return a * f; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }
	}

	[Serializable]
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float f) { return new Vector2(a.x * f, a.y * f); }
	}

	[Serializable]
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	[Serializable]
	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Tan(float f) { return (float)Math.Tan(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp01(float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static int seed { set { rng = new System.Random(value); } }
		public static int Range(int min, int max) { return min >= max ? min : rng.Next(min, max); }
		/// <summary>
		/// The maximum is never returned here, because NextDouble stays below 1. Unity's float
		/// Range includes both ends.
		/// </summary>
		public static float Range(float min, float max) { return min + (max - min) * (float)rng.NextDouble(); }
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public enum KeyCode { None, A, D, O, P, S }

	// Fed by the host for one frame.
	public static class Input
	{
		public static KeyCode keyDown;
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
		/// <summary>
		/// Buttons 1 and 2 never report a press in this stub. Unity reports the right and middle
		/// buttons with them.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static void LoadLevel(int level) { Host.loadLevel = level; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	// Kept in a file the host names, else in memory.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string path;
		public static void Open(string file)
		{
			path = file;
			values.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] kv = line.Split('=');
				if (kv.Length == 2) values[kv[0]] = int.Parse(kv[1]);
			}
		}
		public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (path == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			// The whole file is rewritten on every SetInt here. Unity writes PlayerPrefs to disk
			// only on quit or on PlayerPrefs.Save.
			File.WriteAllLines(path, lines);
		}
	}

	public class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public class WaitForEndOfFrame { }

	// Reads file: addresses and local paths at once.
	public class WWW
	{
		public readonly string url, error;
		public readonly byte[] bytes;
		public WWW(string url)
		{
			this.url = url;
			// The read happens at once, in the constructor. An http address is taken as a local
			// path and ends up in error. Unity's WWW downloads in the background and is read once
			// it is done.
			try { bytes = File.ReadAllBytes(url.StartsWith("file://") ? url.Substring(7) : url); }
			catch (Exception e) { error = e.Message; }
		}
		/// <summary>
		/// No image is decoded: the texture only carries the raw bytes, with the address as its
		/// name. Unity decodes the PNG or JPG data.
		/// </summary>
		public Texture2D texture { get { return new Texture2D { name = url, data = bytes }; } }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public class Texture : Object { }
	public class Texture2D : Texture { public byte[] data; }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}
	public class Renderer : Behaviour
	{
		public Material sharedMaterial;
		Material own;
		public Material material { get { if (own == null) own = sharedMaterial == null ? new Material() : sharedMaterial.Copy(); return own; } }
	}
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer
	{
		public List<Vector3> positions = new List<Vector3>();
		public void SetPosition(int index, Vector3 position)
		{
			while (positions.Count <= index) positions.Add(position);
			positions[index] = position;
		}
	}
	public class Animation : Behaviour
	{
		/// <summary>
		/// Play and Stop do nothing in this stub, while Unity plays or stops the named clip.
		/// </summary>
		public void Play(string animation) { }
		public void Stop() { }
	}
	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
	}
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip c) { Debug.Log("sound: " + (c == null ? "-" : c.name)); }
	}
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// This assumes an orthographic camera that is not rotated and passes z through as a
			// world z. Unity's ScreenToWorldPoint treats z as the distance in front of the camera.
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (2 * p.x / Screen.width - 1) * w, c.y + (2 * p.y / Screen.height - 1) * h, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / w + 1) * Screen.width / 2, ((p.y - c.y) / h + 1) * Screen.height / 2, p.z);
		}
	}
	// Unity's default force mode: the force acts for one 0.02 s physics step.
	public class Rigidbody2D : Component
	{
		public bool isKinematic, fixedAngle;
		public float gravityScale = 1, mass = 1;
		public Vector2 velocity;
		public void AddForce(Vector2 force) { velocity = velocity + force * (0.02f / mass); }
		public void AddTorque(float torque) { } // spin is not simulated
	}
	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1), center;
		internal bool Holds(float x, float y, float hx, float hy)
		{
			Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(s, center);
			return Math.Abs(x - c.x) < hx + Math.Abs(size.x * s.x) / 2 && Math.Abs(y - c.y) < hy + Math.Abs(size.y * s.y) / 2;
		}
		internal bool Overlaps(BoxCollider2D o)
		{
			Vector3 s = o.transform.lossyScale, c = o.transform.position + Vector3.Scale(s, o.center);
			return Holds(c.x, c.y, Math.Abs(o.size.x * s.x) / 2, Math.Abs(o.size.y * s.y) / 2);
		}
	}
	public static class Physics2D
	{
		public static Collider2D[] OverlapPointAll(Vector2 point)
		{
			List<Collider2D> hits = new List<Collider2D>();
			// Only box colliders are tested here. Unity also finds circle, polygon and other 2D
			// colliders.
			foreach (BoxCollider2D b in Host.Live<BoxCollider2D>()) if (b.enabled && b.Holds(point.x, point.y, 0, 0)) hits.Add(b);
			return hits.ToArray();
		}
	}

	// The host: the frame loop, levels, and what the engine does between the scripts' calls.
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static int frame, errors;
		public static float realTime;
		internal static int loadLevel = -1;
		internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static readonly List<(float at, Action act)> later = new List<(float, Action)>();
		static readonly List<(BoxCollider2D, BoxCollider2D)> touching = new List<(BoxCollider2D, BoxCollider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool atEnd;

		internal class Routine { public IEnumerator e; public object wait; public float until; public int frame; public bool atEnd; }

		public static float step { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); } }

		// Runs an action after some real (unscaled) seconds: the plug-in stand-ins answer with it.
		public static void After(float seconds, Action act) { later.Add((realTime + seconds, act)); }

		public static void Run(float seconds) { for (int n = (int)Math.Round(seconds / step); n > 0; n--) Step(); }

		public static void Step()
		{
			frame++;
			realTime += step;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
			{
				if (!b.enabled || !b.gameObject.activeInHierarchy || b.destroyed) continue;
				if (!b.started) { b.started = true; Call(b, "Start"); }
				if (b.enabled) Call(b, "Update");
			}
			Resume(false);
			Physics();
			atEnd = true;
			Resume(true);
			atEnd = false;
			foreach ((float at, Action act) l in later.ToArray())
				if (l.at <= realTime) { later.Remove(l); l.act(); }
			foreach ((Object obj, float at) d in doomed.ToArray())
				if (d.at <= Time.time) { doomed.Remove(d); Kill(d.obj); }
			if (loadLevel >= 0) Load(loadLevel);
			Input.keyDown = KeyCode.None;
			Input.mouseDown = false;
		}

		// Builds a level anew; the objects of the one before go, statics stay.
		public static void Load(int level)
		{
			loadLevel = -1;
			foreach (GameObject g in objects.ToArray()) Kill(g);
			doomed.Clear();
			touching.Clear();
			levels[level]();
		}

		public static List<T> Live<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) if (c is T) list.Add((T)c);
			return list;
		}

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			GameObject g = o as GameObject;
			if ((object)g == null) { ((Component)o).gameObject.components.Remove((Component)o); return; }
			foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			foreach (Component c in g.components) c.destroyed = true;
			g.transform.SetParent(null);
			objects.Remove(g);
		}

		internal static void Advance(MonoBehaviour owner, Routine r)
		{
			r.frame = frame;
			r.atEnd = atEnd;
			bool more;
			try { more = r.e.MoveNext(); }
			catch (Exception e) { Fail(e); more = false; }
			if (!more) { owner.routines.Remove(r); return; }
			r.wait = r.e.Current;
			if (r.wait is WaitForSeconds) r.until = Time.time + ((WaitForSeconds)r.wait).seconds;
		}

		static void Resume(bool endOfFrame)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.isPrefab) foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.destroyed) continue;
					foreach (Routine r in b.routines.ToArray())
					{
						bool eof = r.wait is WaitForEndOfFrame;
						bool ready = endOfFrame ? eof && !(r.frame == frame && r.atEnd)
							: !eof && r.frame < frame && (!(r.wait is WaitForSeconds) || Time.time >= r.until);
						if (ready && !b.destroyed) Advance(b, r);
					}
				}
		}

		static void Physics()
		{
			foreach (Rigidbody2D rb in Live<Rigidbody2D>())
			{
				if (rb.isKinematic) continue;
				// Gravity and motion advance once per frame here, not on Unity's fixed 0.02 s
				// step. Bodies never push each other apart; overlaps only send messages.
				rb.velocity.y -= 9.81f * rb.gravityScale * Time.deltaTime;
				rb.transform.position += (Vector3)rb.velocity * Time.deltaTime;
			}
			List<BoxCollider2D> boxes = Live<BoxCollider2D>();
			List<(BoxCollider2D, BoxCollider2D)> now = new List<(BoxCollider2D, BoxCollider2D)>(), enter = new List<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].enabled && boxes[j].enabled && boxes[i].Overlaps(boxes[j]))
					{
						now.Add((boxes[i], boxes[j]));
						if (!touching.Contains((boxes[i], boxes[j]))) enter.Add((boxes[i], boxes[j]));
					}
			touching.Clear();
			touching.AddRange(now);
			foreach ((BoxCollider2D a, BoxCollider2D b) p in enter)
			{
				if (!p.a.enabled || !p.b.enabled || p.a.destroyed || p.b.destroyed) continue;
				// Every new overlapping pair of enabled boxes gets OnTriggerEnter2D here, with no
				// trigger flag or Rigidbody2D check, and no Stay or Exit message is ever sent. In
				// Unity, a trigger message needs one collider to be a trigger and one to have a
				// Rigidbody2D.
				p.a.gameObject.SendMessage("OnTriggerEnter2D", p.b);
				if (p.a.enabled && p.b.enabled) p.b.gameObject.SendMessage("OnTriggerEnter2D", p.a);
			}
		}

		// Calls a script's message method by name, as the engine does; an exception is logged and
		// the frame goes on.
		internal static void Call(Component c, string name, object arg = null)
		{
			MethodInfo m;
			(Type, string) key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				methods[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null); }
			catch (Exception e) { Fail(e); }
		}

		static void Fail(Exception e) { errors++; Debug.LogError(e); }

		// Instantiate: copies an object, its children and components as Unity's serializer does.
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = Clone(original, null, map);
			root.isPrefab = false;
			foreach (KeyValuePair<Object, Object> kv in map) if (kv.Key is Component) CopyFields(kv.Key, kv.Value, map);
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Value is Component && ((Component)kv.Value).gameObject.activeInHierarchy) Call((Component)kv.Value, "Awake");
			return root;
		}

		static GameObject Clone(GameObject s, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(s.name) { tag = s.tag, isPrefab = s.isPrefab, active = s.active };
			g.transform.SetParent(parent);
			map[s] = g;
			map[s.transform] = g.transform;
			foreach (Component c in s.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in s.transform.children) Clone(child.gameObject, g.transform, map);
			return g;
		}

		static bool Serialized(FieldInfo f) { return !f.IsStatic && (f.IsPublic || f.IsDefined(typeof(SerializeField))); }

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (Serialized(f)) yield return f;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(to, Remap(f.GetValue(from), f.FieldType, map));
		}

		static bool OwnClass(Type t)
		{
			return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}

		// References into the copied hierarchy point at the copies; others stay.
		static object Remap(object v, Type type, Dictionary<Object, Object> map)
		{
			if (v == null) return Empty(type);
			if (v is Object) { Object n; return map.TryGetValue((Object)v, out n) ? n : v; }
			if (v is Array)
			{
				Array a = (Array)v, r = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(Remap(a.GetValue(i), type.GetElementType(), map), i);
				return r;
			}
			if (v is IList && type.IsGenericType)
			{
				IList r = (IList)Activator.CreateInstance(type);
				foreach (object x in (IList)v) r.Add(Remap(x, type.GetGenericArguments()[0], map));
				return r;
			}
			if (OwnClass(type))
			{
				object r = Activator.CreateInstance(type, true);
				CopyFields(v, r, map);
				return r;
			}
			return v;
		}

		// A null field of a [Serializable] class type, array or list gets an empty one, as Unity leaves it.
		static object Empty(Type type)
		{
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (OwnClass(type) || type.IsGenericType && typeof(IList).IsAssignableFrom(type)) return Activator.CreateInstance(type, true);
			return null;
		}

		internal static void Fill(object o)
		{
			foreach (FieldInfo f in Fields(o.GetType())) if (f.GetValue(o) == null) f.SetValue(o, Empty(f.FieldType));
		}
	}
}
