// Stand-in for the Unity 4 engine (UnityEngine), not the engine itself: a plain scene of objects and
// components that a host runs frame by frame, with the members the game's scripts call and the few
// a host needs. Nothing is rendered, played or detected: what would be seen or heard is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Object
	{
		public string name;
		internal bool kept, destroyed;

		/// <summary>As in Unity, a destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (ReferenceEquals(a, null) || a.destroyed) && (ReferenceEquals(b, null) || b.destroyed); }

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return base.Equals(o); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destroys at once, unlike Unity, which puts Destroy off to the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj) { DestroyImmediate(obj); }

		public static void Destroy(Object obj, float t) { Application.destroys.Add((obj, Time.time + t)); }

		public static void DestroyImmediate(Object obj)
		{
			if(obj.destroyed)
				return;
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if(go is null)
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			GameObject.scene.Remove(go);
			foreach(GameObject child in GameObject.scene.Where(g => g.transform.parent == go.transform).ToList())
				DestroyImmediate(child);
		}

		public static void DontDestroyOnLoad(Object obj) { obj.kept = true; }

		/// <summary>Clones a GameObject with its tag, state and components' field values.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = (GameObject)original;
			GameObject clone = new GameObject(from.name + "(Clone)") { tag = from.tag, active = from.active };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = from.transform.localScale;
			foreach(Component c in from.components.Where(c => !(c is Transform)))
			{
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				if(copy is MonoBehaviour)
					((MonoBehaviour)copy).started = false;
				clone.components.Add(copy);
			}
			return clone;
		}

		/// <summary>Active objects only, as an array of the type asked for.</summary>
		public static Object[] FindObjectsOfType(Type type) { return Find(type, false); }

		internal static Object[] Find(Type type, bool all)
		{
			IEnumerable<GameObject> objects = GameObject.scene.Where(g => all || g.activeInHierarchy);
			Object[] found = type == typeof(GameObject) ? objects.ToArray() : objects.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}

		/// <summary>Calls the named method, whatever its visibility; false where the target has none.</summary>
		internal static bool Call(object target, string method, object value)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m != null)
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
			return m != null;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		string tagName = "Untagged";
		public Transform transform;

		public string tag
		{
			get { if(destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it."); return tagName; }
			// Any tag is accepted, unlike Unity, which throws for a tag not defined in the
			// project.
			set { tagName = value; }
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive(bool value)
		{
			if(value != active)
				Application.Log(name + (value ? " shown" : " hidden"));
			active = value;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		/// <summary>
		/// Matches the whole name only, unlike Unity, which also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			if(activeInHierarchy)
				foreach(Component c in components.ToList())
					received |= Call(c, methodName, value);
			if(!received)
				Application.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }

		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time) { Application.invokes.Add((this, methodName, Time.time + time)); }

		/// <summary>Runs to the first yield now; each later step waits a frame.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if(routine.MoveNext())
				Application.routines.Add((this, routine));
		}

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// Adds the parent's position without its rotation or scale, unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform FindChild(string name)
		{
			GameObject child = GameObject.scene.FirstOrDefault(g => g.transform.parent == this && g.name == name);
			return child == null ? null : child.transform;
		}

		/// <summary>Turns the forward axis (z) to the target, keeping y up.</summary>
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float pitch = (float)Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) / 2, yaw = (float)Math.Atan2(d.x, d.z) / 2;
			float sx = (float)Math.Sin(pitch), cx = (float)Math.Cos(pitch), sy = (float)Math.Sin(yaw), cy = (float)Math.Cos(yaw);
			rotation = new Quaternion(cy * sx, cx * sy, -sy * sx, cy * cx);
		}

		/// <summary>
		/// relativeTo is ignored and the move always follows the world axes, unlike Unity, where
		/// Space.Self moves along the object's own axes.
		/// </summary>
		public void Translate(float x, float y, float z, Space relativeTo) { position += new Vector3(x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		/// <summary>
		/// A zero vector becomes NaN here, unlike Unity, which sets it to zero.
		/// </summary>
		public void Normalize() { this = this / magnitude; }

		public override string ToString() { return FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})"); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public float xMin { get { return x; } }
		public float yMin { get { return y; } }

		public override string ToString() { return FormattableString.Invariant($"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})"); }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
	}

	public class Camera : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set { if(value != on) Application.Log(gameObject.name + (value ? " on" : " off")); on = value; }
		}

		/// <summary>A pinhole camera with a 60° vertical field of view; z is the depth in front.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float f = Screen.height / 2f / (float)Math.Tan(Math.PI / 6);
			return new Vector3(Screen.width / 2f + v.x * f / v.z, Screen.height / 2f + v.y * f / v.z, v.z);
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	/// <summary>Records what a frame draws; the host shows it.</summary>
	public static class GUI
	{
		public static List<string> drawn = new List<string>();

		public static void DrawTexture(Rect position, Texture image) { drawn.Add(image.name + " " + position); }

		public static void Label(Rect position, string text) { drawn.Add(text); }
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class Material : Object
	{
		Texture texture;

		public Texture mainTexture
		{
			get { return texture; }
			set { texture = value; Application.Log(name + " texture " + value.name); }
		}
	}

	public class Renderer : Component
	{
		Material shared;

		public Material material { get { return shared ?? (shared = new Material { name = gameObject.name }); } }
	}

	public class SpriteRenderer : Renderer
	{
		Sprite shown;

		public Sprite sprite
		{
			get { return shown; }
			set { shown = value; Application.Log(gameObject.name + " sprite " + value.name); }
		}
	}

	/// <summary>Clips by name with the lengths the host gives; a clip plays for its length in scaled time.</summary>
	public class Animation : Component
	{
		public Dictionary<string, float> clips = new Dictionary<string, float>();
		string clip;
		float start;

		public void Play(string animation)
		{
			clip = animation;
			start = Time.time;
			Application.Log(gameObject.name + " plays " + animation);
		}

		public bool IsPlaying(string animation)
		{
			float length;
			return clip == animation && clips.TryGetValue(animation, out length) && Time.time - start < length;
		}

		public void Stop() { clip = null; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// A settable field that only Play and Pause change, unlike Unity's read-only property that
		/// follows real playback.
		/// </summary>
		public bool isPlaying;

		public void Play() { isPlaying = true; Application.Log(gameObject.name + " music on"); }

		public void Pause() { isPlaying = false; Application.Log(gameObject.name + " music paused"); }

		public void PlayOneShot(AudioClip clip) { Application.Log(gameObject.name + " sound " + clip.name); }
	}

	/// <summary>A box of the given size around the object.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size;

		public Vector3 ClosestPointOnBounds(Vector3 p)
		{
			Vector3 c = transform.position, h = size / 2;
			return new Vector3(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));
		}
	}

	public class CapsuleCollider : Collider { }

	/// <summary>The ground is y = 0: a move stops there.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get { return transform.position.y <= 0; } }

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			p.y = Math.Max(p.y, 0);
			transform.position = p;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Time
	{
		internal static float scale = 1;
		public static float time, deltaTime;

		public static float timeScale
		{
			get { return scale; }
			set { scale = value; Application.Log("timeScale " + value); }
		}
	}

	/// <summary>Integer prefs, kept for the run; an unset key reads 0.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Resources
	{
		/// <summary>The file Resources/PATH.* beside the program, as an object of that type named after it.</summary>
		public static Object Load(string path, Type type)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if(!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Length == 0)
				return null;
			Object loaded = (Object)Activator.CreateInstance(type);
			loaded.name = Path.GetFileName(path);
			return loaded;
		}

		/// <summary>Inactive objects too.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type) { return Object.Find(type, true); }
	}

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>The host's: builds the objects of the scene named.</summary>
		public static Action<string> sceneBuilder;
		static string next;
		static bool building;
		internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(MonoBehaviour behaviour, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		internal static List<(Object obj, float time)> destroys = new List<(Object, float)>();

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { next = name; }

		/// <summary>The host's: one frame of that many real seconds.</summary>
		public static void RunFrame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach(MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Object.Call(b, "Start", null);
			}
			foreach(MonoBehaviour b in Behaviours())
				Object.Call(b, "Update", null);
			foreach(var i in invokes.Where(i => i.time <= Time.time).ToList())
			{
				invokes.Remove(i);
				if(!i.behaviour.destroyed && !i.behaviour.gameObject.destroyed)
					Object.Call(i.behaviour, i.method, null);
			}
			foreach(var r in routines.ToList())
				if(r.behaviour.gameObject.destroyed || !r.behaviour.gameObject.activeInHierarchy || !r.routine.MoveNext())
					routines.Remove(r);
			foreach(var d in destroys.Where(d => d.time <= Time.time).ToList())
			{
				destroys.Remove(d);
				Object.DestroyImmediate(d.obj);
			}
			GUI.drawn.Clear();
			foreach(MonoBehaviour b in Behaviours())
				Object.Call(b, "OnGUI", null);
			if(next == null)
				return;
			loadedLevelName = next;
			next = null;
			foreach(GameObject g in GameObject.scene.Where(g => !g.kept).ToList())
				Object.DestroyImmediate(g);
			building = true;
			sceneBuilder(loadedLevelName);
			building = false;
			Log("scene " + loadedLevelName + " loaded");
		}

		/// <summary>Ends the run: every object and pending call goes, time and prefs start again.</summary>
		public static void Quit()
		{
			foreach(GameObject g in GameObject.scene.ToList())
				Object.DestroyImmediate(g);
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			GUI.drawn.Clear();
			PlayerPrefs.ints.Clear();
			Time.time = 0;
			Time.scale = 1;
			UnityEngine.Advertisements.Advertisement.isInitialized = false;
		}

		static List<MonoBehaviour> Behaviours() { return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		/// <summary>What the stand-in prints; quiet while a scene is built.</summary>
		internal static void Log(string line)
		{
			if(!building)
				Console.WriteLine(line);
		}
	}
}
