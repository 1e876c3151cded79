// Stand-in for the Unity engine: only what src/ calls, plus the host part (Engine) through which
// a host program loads scenes, runs frames and reports input and contacts. Nothing is drawn; what
// would be seen or heard is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// Destruction takes effect at once here, removing the component or deactivating and
		/// unlisting the object immediately. Unity's Destroy waits until the end of the current
		/// frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			if (o is Component c) {
				c.gameObject.components.Remove(c);
			} else if (o is GameObject g) {
				g.SetActive(false);
				Engine.objects.Remove(g);
			}
		}

		public static T FindObjectOfType<T>()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		private bool active = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public IEnumerable<Component> allComponents { get { return components; } }

		/// <summary>
		/// Activating calls no Awake or OnEnable here, and a newly active script wakes in the next
		/// Engine.Frame. Unity calls Awake and OnEnable during SetActive.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			// Coroutines stop when their object is deactivated.
			if (!value) {
				Engine.coroutines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value)
		{
			if (!Engine.Send(this, methodName, value)) {
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { owner = this, body = routine };
			Engine.coroutines.Add(r);
			Engine.Step(r);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
		}
	}

	internal class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator body;
		public double resumeAt;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Only a direct child's exact name matches here, while Unity's Transform.Find also takes
		/// paths such as a/b.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }
		public Transform FindChild(string name) { return Find(name); }

		public void LookAt(Transform target, Vector3 worldUp)
		{
			rotation = Quaternion.LookRotation(target.position - position, worldUp);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return N.Vector3.Add(a, b); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return N.Vector3.Subtract(a, b); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return N.Vector3.Lerp(a, b, Math.Clamp(t, 0, 1)); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static implicit operator N.Quaternion(Quaternion q) { return new N.Quaternion(q.x, q.y, q.z, q.w); }
		public static implicit operator Quaternion(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return N.Quaternion.Multiply(a, b); }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return N.Vector3.Transform(v, q); }
		public static Quaternion Inverse(Quaternion q) { return N.Quaternion.Inverse(q); }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * MathF.PI / 180);
		}

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			N.Vector3 f = N.Vector3.Normalize(forward);
			N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(upwards, f));
			N.Vector3 u = N.Vector3.Cross(f, r);
			return N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1));
		}

		/// <summary>Degrees about x, y and z, each 0 to 360, applied z first, then x, then y.</summary>
		public Vector3 eulerAngles {
			get {
				Vector3 f = this * new Vector3(0, 0, 1), u = this * Vector3.up, r = this * new Vector3(1, 0, 0);
				Func<double, float> degrees = a => (float)((a * 180 / Math.PI + 360) % 360);
				return new Vector3(degrees(Math.Asin(Math.Clamp(-f.y, -1, 1))), degrees(Math.Atan2(f.x, f.z)), degrees(Math.Atan2(r.y, u.y)));
			}
		}

		public override string ToString() { return eulerAngles.ToString(); }
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Sprite : Object { }

	/// <summary>
	/// No physics runs, so contacts come only from Engine.Trigger and Engine.Collide. A Collider
	/// here has no isTrigger flag, so trigger messages reach any pair.
	/// </summary>
	public class Collider : Component { }

	public class Collision
	{
		public Transform transform;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Animation : Behaviour
	{
		public void Play(string animation) { Console.WriteLine(name + ": Animation.Play(" + animation + ")"); }
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class AudioSource : Behaviour
	{
		public void Play() { Console.WriteLine(name + ": AudioSource.Play()"); }
	}

	public class AudioListener : Behaviour { }

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>Set by the host: the device's tilt, and the keys down in the next frame.</summary>
		public static Vector3 acceleration;
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class Time
	{
		public static float timeScale = 1, fixedDeltaTime = 0.02f, deltaTime;
		public static float time { get { return (float)Engine.now; } }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();

		/// <summary>
		/// Values live only in memory for this run and only ints are kept, unlike Unity, which also
		/// stores floats and strings and saves them between runs.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName { get { return Engine.sceneName; } }
		public static void LoadLevel(string name) { Engine.pending = name; }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("Handheld.Vibrate()"); }
	}

	public class AndroidJavaClass
	{
		private string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	/// <summary>
	/// The host's side of the engine: scenes by name and build index, frames, input, contacts and
	/// application messages.
	/// </summary>
	public static class Engine
	{
		public static List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static List<GameObject> objects = new List<GameObject>();
		public static string sceneName;
		internal static List<Routine> coroutines = new List<Routine>();
		internal static string pending;
		internal static double now;
		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// Builds the named scene anew; fields are filled before Awake, and Start runs before the
		/// next frame.
		/// </summary>
		public static void Load(string name)
		{
			pending = null;
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0) {
				Console.WriteLine("Scene '" + name + "' couldn't be loaded: not in the build settings");
				return;
			}
			objects.Clear();
			coroutines.Clear();
			sceneName = name;
			scenes[index].build();
			Each("Awake");
			Each("Start");
		}

		public static int sceneIndex { get { return scenes.FindIndex(s => s.name == sceneName); } }

		/// <summary>One frame of that many real seconds; game time runs at Time.timeScale.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			Each("Awake");
			Each("Start");
			Each("Update");
			foreach (Routine r in coroutines.ToArray()) {
				if (coroutines.Contains(r) && now >= r.resumeAt - 1e-5) {
					Step(r);
				}
			}
			Each("LateUpdate");
			Input.keysDown.Clear();
			if (pending != null) {
				Load(pending);
			}
		}

		public static void Trigger(GameObject zone, GameObject other, bool enter)
		{
			string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
			Send(zone, message, other.GetComponent<Collider>());
			Send(other, message, zone.GetComponent<Collider>());
		}

		public static void Collide(GameObject a, GameObject b)
		{
			Send(a, "OnCollisionEnter", new Collision { transform = b.transform });
			Send(b, "OnCollisionEnter", new Collision { transform = a.transform });
		}

		/// <summary>An application message (OnApplicationPause, OnApplicationQuit) to every active script.</summary>
		public static void Broadcast(string message, params object[] args)
		{
			foreach (GameObject g in objects.ToList()) {
				Send(g, message, args);
			}
		}

		internal static void Step(Routine r)
		{
			bool more = false;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
			if (!more) {
				coroutines.Remove(r);
			} else {
				r.resumeAt = now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			}
		}

		internal static bool Send(GameObject g, string message, params object[] args)
		{
			bool received = false;
			if (!g.activeInHierarchy) {
				return false;
			}
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) {
				received |= Call(b, message, args);
			}
			return received;
		}

		private static void Each(string message)
		{
			foreach (MonoBehaviour b in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()) {
				// Start runs before an object's first Update or LateUpdate.
				if (!b.gameObject.activeInHierarchy || !b.enabled || (message == "Awake" ? b.awoken : message == "Start" ? b.started : !b.started)) {
					continue;
				}
				b.awoken = true;
				b.started |= message == "Start";
				Call(b, message);
			}
		}

		private static bool Call(MonoBehaviour b, string message, params object[] args)
		{
			string key = b.GetType().FullName + "." + message + "/" + args.Length;
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				method = methods[key] = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
			}
			if (method == null) {
				return false;
			}
			try {
				method.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private UnityAction listeners;
		public void AddListener(UnityAction call) { listeners += call; }
		public void Invoke() { listeners?.Invoke(); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.sceneIndex }; }
		public static void LoadScene(int sceneBuildIndex) { Engine.pending = Engine.scenes[sceneBuildIndex].name; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}
