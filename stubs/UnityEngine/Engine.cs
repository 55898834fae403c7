// Stand-in for the game engine's runtime (UnityEngine): only the members the game's scripts use.
// Host plays the engine's part between frames: lifecycle messages, Update, coroutines on scaled time.
// It draws nothing, simulates no physics and has no device; what a device would do is printed.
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
		internal bool destroyed;
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		internal Object Clone() => (Object)MemberwiseClone();

		public static void Destroy(Object obj)
		{
			// Takes effect at once and calls no OnDisable or OnDestroy. The engine destroys at the
			// end of the frame and sends both.
			if (obj is GameObject g) { g.transform.SetParent(null); g.Kill(); }
			else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			Host.StopInactive();
		}

		public static Object Instantiate(Object original) =>
			Instantiate(original, ((GameObject)original).transform.position, ((GameObject)original).transform.rotation);

		// Copies the object with its children into the scene; references inside the copy point at the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = ((GameObject)original).Copy(null, map);
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != null; t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy) copy.WakeAll();
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool asset;
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => !destroyed && !asset && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (activeInHierarchy) Host.Wake(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			// Deactivating calls no OnDisable here, unlike the engine.
			if (!value) Host.StopInactive();
			else if (activeInHierarchy) WakeAll();
		}

		internal void WakeAll()
		{
			foreach (var c in components.ToArray()) Host.Wake(c);
			foreach (var t in transform.children.ToArray()) if (t.gameObject.activeSelf) t.gameObject.WakeAll();
		}

		internal void Kill()
		{
			destroyed = transform.destroyed = true;
			foreach (var c in components) c.destroyed = true;
			foreach (var t in transform.children) t.gameObject.Kill();
			Host.scene.Remove(this);
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			map[this] = go;
			map[transform] = go.transform;
			go.transform.position = transform.position;
			go.transform.rotation = transform.rotation;
			go.transform.localScale = transform.localScale;
			go.transform.SetParent(parent);
			foreach (var c in components)
			{
				var k = (Component)c.Clone();
				k.gameObject = go;
				if (k is MonoBehaviour m) m.awoken = m.started = false;
				map[c] = k;
				go.components.Add(k);
			}
			foreach (var t in transform.children) t.gameObject.Copy(go.transform, map);
			return go;
		}

		/// <summary>
		/// Matches whole names only; the engine's Find also takes a path of names joined by
		/// slashes.
		/// </summary>
		public static GameObject Find(string name) => Host.scene.Find(g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// An undefined tag gives null here, unlike the engine, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.scene.Find(g => g.tag == tag && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

		// Calls the named method on every script of this object, as the engine delivers OnTriggerEnter.
		public void SendMessage(string methodName, object value)
		{
			// A message that no script takes is dropped silently here; by default the engine logs
			// an error for it.
			foreach (var m in components.OfType<MonoBehaviour>().ToArray()) m.Send(methodName, value);
		}

		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal bool live => !destroyed && gameObject.activeInHierarchy;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Collider collider => gameObject.collider;
		public Renderer renderer => gameObject.renderer;
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting this calls neither OnEnable nor OnDisable, as the engine would; here it only
		/// gates Start and Update.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Host.Start(new Coroutine { routine = routine, owner = this });

		public Coroutine StartCoroutine(string methodName) =>
			Host.Start(new Coroutine { routine = (IEnumerator)Send(methodName), owner = this, name = methodName });

		/// <summary>As in the engine, stops only the coroutines that were started by this method name.</summary>
		public void StopCoroutine(string methodName) => Host.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);

		public static void print(object message) => Debug.Log(message);

		internal object Send(string method, params object[] args)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string name;
		internal double until;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The stand-in's host loop, the engine's player: not an engine type. Frames advance by Step.</summary>
	public static class Host
	{
		public const float Step = 1 / 60f;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static double now;
		static int frame;

		public static void Reset()
		{
			scene.Clear();
			coroutines.Clear();
			PlayerPrefs.ints.Clear();
			now = frame = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
		}

		/// <summary>Marks an object as an asset: out of the scene, not found and not updated, only instantiated.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			return go;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)MathF.Round(seconds / Step); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			frame++;
			// Every frame here lasts exactly Step of scaled time; the engine measures the real
			// time between frames.
			Time.deltaTime = Step * Time.timeScale;
			now += Time.deltaTime;
			var scripts = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var m in scripts) if (!m.started && m.enabled && m.live) { m.started = true; m.Send("Start"); }
			foreach (var m in scripts) if (m.started && m.enabled && m.live) m.Send("Update");
			foreach (var c in coroutines.ToArray()) if (c.frame < frame && now >= c.until && coroutines.Contains(c)) Advance(c);
		}

		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour m)) return;
			if (!m.awoken) { m.awoken = true; m.Send("Awake"); }
			if (m.enabled) m.Send("OnEnable");
		}

		internal static Coroutine Start(Coroutine c)
		{
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
			c.until = now + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
			c.frame = frame;
		}

		internal static void StopInactive() => coroutines.RemoveAll(c => !c.owner.live);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept in memory for the run only; the engine saves them on the device.
		/// </summary>
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		/// <summary>The build's scene list, set by the host; the stand-in holds no scenes.</summary>
		public static string[] levelNames = new string[0];
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>
		/// Only records the index and name: no object is removed or made, where the engine replaces
		/// the current scene's objects with those of the loaded scene.
		/// </summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loadedLevelName = index < levelNames.Length ? levelNames[index] : "";
			Debug.Log("LoadLevel " + index + " " + loadedLevelName);
		}

		public static void LoadLevel(string name)
		{
			loadedLevel = Array.IndexOf(levelNames, name);
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	public static class Resources
	{
		// Finds Resources/<path>.* beside the program; the asset itself is a blank placeholder.
		public static Object Load(string path)
		{
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, path + ".*").Length == 0) return null;
			return Host.Prefab(new GameObject(Path.GetFileName(path)));
		}
	}

	public static class Input
	{
		/// <summary>Set by the host.</summary>
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public static class Handheld
	{
		public static void Vibrate() => Debug.Log("Handheld.Vibrate");
	}

	public class WWW
	{
		public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
	}

	public class AndroidJavaClass
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string methodName, params object[] args) => Debug.Log("AndroidJavaClass " + className + "." + methodName);
	}

	public static class Mathf
	{
		public static float Sign(float f) => f >= 0 ? 1 : -1;
		public static float Clamp01(float f) => f < 0 ? 0 : f > 1 ? 1 : f;
	}

	public static class Random
	{
		public static Vector3 insideUnitSphere
		{
			get
			{
				var r = System.Random.Shared;
				Vector3 v;
				do v = new Vector3(r.NextSingle() * 2 - 1, r.NextSingle() * 2 - 1, r.NextSingle() * 2 - 1); while (v.magnitude > 1);
				return v;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public bool loop, isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AnimationState
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>
		/// An unknown clip gives a new state of length 0 here, where the engine gives null. Play
		/// and Stop below do nothing.
		/// </summary>
		public AnimationState this[string clip] => states.TryGetValue(clip, out var s) ? s : states[clip] = new AnimationState();
		public void Play(string clip) { }
		public void Stop() { }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		/// <summary>The sum of the forces asked for; the stand-in simulates no physics.</summary>
		public Vector3 relativeForce;
		public void AddRelativeForce(Vector3 force) => relativeForce += force;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	}
}
