// Stand-in for the Unity engine: game objects, components, coroutines, frames and the JNI classes that the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		/// <summary>
		/// Destroys at once here, unlike Unity, which delays destruction until after the current
		/// frame's Update loop. No OnDisable or OnDestroy is sent here.
		/// </summary>
		public static void Destroy(Object obj) {
			obj.destroyed = true;
			if (obj is GameObject g) { GameObject.all.Remove(g); foreach (var c in g.components.ToArray()) Destroy(c); }
			if (obj is Component c2) c2.gameObject.components.Remove(c2);
			if (obj is MonoBehaviour b) { MonoBehaviour.starting.Remove(b); MonoBehaviour.routines.RemoveAll(r => r.owner == b); }
		}
		// No scenes are loaded here, so every object already stays.
		public static void DontDestroyOnLoad(Object target) { }
		public static T FindObjectOfType<T>() where T : Object {
			return GameObject.Active<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b) {
				// Awake runs here even when the object is inactive, unlike Unity, which waits
				// until the object is activated.
				b.Send("Awake");
				if (b && activeInHierarchy) b.Send("OnEnable");
				if (b) MonoBehaviour.starting.Add(b);
			}
			return c;
		}
		public void SetActive(bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			// Only this object's own coroutines stop and only its own components get OnEnable or
			// OnDisable here. Unity does the same for its active children too.
			if (!value) MonoBehaviour.routines.RemoveAll(r => r.owner.gameObject == this);
			foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Send(value ? "OnEnable" : "OnDisable");
		}
		internal static IEnumerable<T> Active<T>() {
			return all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>());
		}
		internal IEnumerable<GameObject> Tree() {
			return new[] { this }.Concat(transform.children.Where(t => t.gameObject.activeSelf).SelectMany(t => t.gameObject.Tree()));
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.Tree().SelectMany(g => g.components.OfType<T>()).ToArray(); }
	}

	public class Transform : Component {
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = Vector3.one;
		public Transform parent {
			get { return _parent; }
			set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
		}
		/// <summary>
		/// Adds parent positions only, ignoring the parent rotation and scale that Unity's position
		/// takes into account.
		/// </summary>
		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}
	}

	public class MonoBehaviour : Component {
		internal class Routine {
			public MonoBehaviour owner; public IEnumerator steps; public float until;
			public void Step() {
				if (!steps.MoveNext()) routines.Remove(this);
				else if (steps.Current is WaitForSeconds w) until = Time.time + w.seconds;
			}
		}
		internal static List<MonoBehaviour> starting = new List<MonoBehaviour>();
		internal static List<Routine> routines = new List<Routine>();
		internal void Send(string method) {
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
		public void StartCoroutine(IEnumerator routine) {
			var r = new Routine { owner = this, steps = routine };
			routines.Add(r);
			r.Step();
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float time;
		/// <summary>
		/// Every frame lasts exactly 0.02 s here, whereas Unity measures each frame's real
		/// duration.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	// The host's player loop: each frame runs pending Start calls, then Update, then the coroutines that are due.
	public static class PlayerLoop {
		public static void Run(float seconds) {
			for (float end = Time.time + seconds; Time.time < end - 0.001f; ) {
				Time.time += Time.deltaTime;
				foreach (var b in MonoBehaviour.starting.ToArray())
					if (b.gameObject.activeInHierarchy) { MonoBehaviour.starting.Remove(b); b.Send("Start"); }
				foreach (var b in GameObject.Active<MonoBehaviour>().ToArray())
					if (b) b.Send("Update");
				foreach (var r in MonoBehaviour.routines.ToArray())
					if (MonoBehaviour.routines.Contains(r) && Time.time >= r.until) r.Step();
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for this run here, unlike Unity, which saves them to disk.
		/// </summary>
		static Dictionary<string, string> values = new Dictionary<string, string>();
		public static void SetString(string key, string value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out var v) ? v : ""; }
	}

	public class WWWForm {
		internal Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
	}

	// Posts the form when made; a coroutine that yields it goes on at the next frame.
	public class WWW {
		public string text;
		/// <summary>
		/// Blocks until the response arrives, unlike Unity's WWW, which downloads in the
		/// background.
		/// </summary>
		public WWW(string url, WWWForm form) {
			using (var http = new HttpClient())
				text = http.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result.Content.ReadAsStringAsync().Result;
		}
	}

	// A Java class is the C# class of the same full name in stubs/.
	public class AndroidJavaObject : IDisposable {
		internal object target;
		internal Type type;
		GCHandle handle;
		public T GetStatic<T>(string fieldName) {
			object v = type.GetField(fieldName).GetValue(null);
			return (T)(typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject { target = v, type = v.GetType() } : v);
		}
		public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return (T)type.GetMethod(methodName).Invoke(target, args); }
		public IntPtr GetRawObject() {
			if (!handle.IsAllocated) handle = GCHandle.Alloc(target);
			return GCHandle.ToIntPtr(handle);
		}
		public void Dispose() { if (handle.IsAllocated) handle.Free(); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) { type = Type.GetType(className); }
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public class UnityEvent {
		UnityAction calls;
		public void AddListener(UnityAction call) { calls += call; }
		public void Invoke() { calls?.Invoke(); }
	}
}

namespace UnityEngine.UI {
	public class Button : MonoBehaviour {
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent();
		public void Click() { if (interactable) onClick.Invoke(); }
	}

	public class Image : MonoBehaviour {
		public Color color = Color.white;
	}
}
