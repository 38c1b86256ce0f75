// Stand-in for the Unity engine (UnityEngine): objects, components and the lifecycle of their
// scripts, scaled time, scenes, input and GUI clicks, as Unity 4 runs them. Engine is the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side: the scene builders, the frames, and what was drawn and played.
	/// </summary>
	public static class Engine
	{
		public const float Step = 1f / 30f;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
		public static readonly List<string> Labels = new List<string> ();
		public static readonly List<string> Sounds = new List<string> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Timer> timers = new List<Timer> ();
		/// <summary>What a plug-in finishes on the next frame, as a platform callback would arrive.</summary>
		internal static List<Action> nextFrame = new List<Action> ();
		internal static bool loading;
		internal static string pendingLevel;
		static GameObject _pressed;
		static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo> ();

		public static IEnumerable<GameObject> Objects { get { return objects.Where (o => o.activeInHierarchy); } }

		/// <summary>Empties the scene, time, input and saved prefs, as a fresh start of the app.</summary>
		public static void Reset ()
		{
			Unload ();
			nextFrame.Clear ();
			Time.time = 0f;
			Time.timeScale = 1f;
			PlayerPrefs._prefs.Clear ();
			Input.Clear ();
			Input.mouseHeld = false;
			AudioListener.volume = 1f;
			Labels.Clear ();
			Sounds.Clear ();
			Random._random = new System.Random (1);
		}

		static void Unload ()
		{
			foreach (GameObject o in objects.ToList ())
			{
				if (o.activeInHierarchy)
				{
					foreach (Component c in o.components.ToList ())
						Disable (c);
				}
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().Where (b => b._awoken).ToList ())
					Call (b, "OnDestroy");
			}
			// Marked only now, so a child still counts as active while its components are disabled.
			foreach (GameObject o in objects)
				o._destroyed = true;
			objects.Clear ();
			timers.Clear ();
		}

		/// <summary>Unloads the scene and builds the named one, then wakes what is active in it.</summary>
		public static void Load (string name)
		{
			pendingLevel = null;
			Unload ();
			Application.loadedLevelName = name;
			loading = true;
			try { Scenes[name] (); }
			finally { loading = false; }
			foreach (GameObject o in objects.ToList ())
			{
				if (o.activeInHierarchy)
				{
					foreach (Component c in o.components.ToList ())
						Enable (c);
				}
			}
		}

		/// <summary>One frame: mouse clicks on the GUI, Start, Update, timers and coroutines, OnGUI, then a pending level.</summary>
		public static void Frame ()
		{
			// Every frame advances a fixed 1/30 second scaled by timeScale, whereas Unity measures
			// the real frame time.
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			if (Input.GetMouseButtonDown (0))
			{
				_pressed = HitTest (Input.mousePosition);
				if (_pressed != null)
					_pressed.SendMessage ("OnMouseDown", null, false);
			}
			if (Input.GetMouseButtonUp (0) && _pressed != null && HitTest (Input.mousePosition) == _pressed)
				_pressed.SendMessage ("OnMouseUpAsButton", null, false);
			bool started = true;
			while (started)
			{
				started = false;
				foreach (MonoBehaviour b in Behaviours ())
				{
					if (!b._started && b.enabled && b.gameObject.activeInHierarchy)
					{
						b._started = true;
						started = true;
						Call (b, "Start");
					}
				}
			}
			foreach (MonoBehaviour b in Behaviours ())
			{
				if (b._started && b.enabled && b.gameObject.activeInHierarchy)
					Call (b, "Update");
			}
			foreach (Timer t in timers.ToList ())
				t.Tick ();
			List<Action> arrived = nextFrame;
			nextFrame = new List<Action> ();
			arrived.ForEach (a => a ());
			Labels.Clear ();
			foreach (MonoBehaviour b in Behaviours ())
			{
				if (b._started && b.enabled && b.gameObject.activeInHierarchy)
					Call (b, "OnGUI");
			}
			Input.Clear ();
			if (pendingLevel != null)
				Load (pendingLevel);
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / Step); i++)
				Frame ();
		}

		/// <summary>The topmost enabled GUITexture on an active object whose screen rect holds the point.</summary>
		public static GameObject HitTest (Vector2 point)
		{
			GUITexture top = null;
			foreach (GameObject o in Objects.ToList ())
			{
				GUITexture g = o.GetComponent<GUITexture> ();
				if (g != null && g.enabled && g.GetScreenRect ().Contains (point) && (top == null || o.transform.position.z >= top.transform.position.z))
					top = g;
			}
			return top == null ? null : top.gameObject;
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
		}

		internal static void Enable (Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || loading)
				return;
			if (!b._awoken)
			{
				b._awoken = true;
				Call (b, "Awake");
			}
			if (b.enabled)
				Call (b, "OnEnable");
		}

		internal static void Disable (Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b._awoken && b.enabled && !loading)
				Call (b, "OnDisable");
		}

		/// <summary>Calls the script's method of that name, public or private, printing what it throws.</summary>
		internal static object Call (Component c, string method, params object[] args)
		{
			MethodInfo m = Find (c.GetType (), method, args.Length);
			if (m == null)
				return null;
			try
			{
				return m.Invoke (c, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine ("Exception in " + c.GetType ().Name + "." + method + ": " + e.InnerException);
				return null;
			}
		}

		internal static MethodInfo Find (Type type, string method, int count)
		{
			string key = type.FullName + "." + method + "/" + count;
			MethodInfo m;
			if (!_methods.TryGetValue (key, out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == count);
				_methods[key] = m;
			}
			return m;
		}
	}

	/// <summary>An Invoke, InvokeRepeating or coroutine of a script, run on scaled time.</summary>
	internal class Timer
	{
		public MonoBehaviour owner;
		public string method;
		public IEnumerator routine;
		public float due, repeat = -1f;

		public void Tick ()
		{
			if (!owner)
			{
				Engine.timers.Remove (this);
				return;
			}
			if (routine != null && !owner.gameObject.activeInHierarchy)
			{
				Engine.timers.Remove (this);
				return;
			}
			if (Time.time + 1e-4f < due)
				return;
			if (routine != null)
			{
				Engine.timers.Remove (this);
				owner.Resume (routine);
				return;
			}
			if (repeat >= 0f)
				due += repeat;
			else
				Engine.timers.Remove (this);
			Engine.Call (owner, method);
		}
	}

	public class Object
	{
		internal bool _destroyed;
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Dead (Object o) { return ReferenceEquals (o, null) || o._destroyed; }
		public static bool operator == (Object a, Object b) { return Dead (a) || Dead (b) ? Dead (a) && Dead (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !Dead (o); }
		/// <summary>
		/// Returns the bare name, whereas Unity adds the type in parentheses.
		/// </summary>
		public override string ToString () { return name; }

		/// <summary>Clones a GameObject with its children and components, or a component with its object.</summary>
		public static Object Instantiate (Object original)
		{
			Component c = original as Component;
			GameObject copy = Clone (c != null ? c.gameObject : (GameObject)original, null);
			return c != null ? copy.components[c.gameObject.components.IndexOf (c)] : copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate (original);
			Transform t = copy is Component ? ((Component)copy).transform : ((GameObject)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		static GameObject Clone (GameObject o, Transform parent)
		{
			// The copy keeps the original's name, whereas Unity appends "(Clone)".
			GameObject copy = new GameObject (o.name) { tag = o.tag, _activeSelf = o._activeSelf };
			copy.transform.localPosition = o.transform.localPosition;
			copy.transform.localRotation = o.transform.localRotation;
			copy.transform.SetParent (parent);
			foreach (Component c in o.components.Skip (1))
			{
				// This is a shallow copy: fields that pointed into the original's hierarchy still
				// point there. Unity redirects such references to the clone's own objects and
				// deep-copies serialized lists and arrays.
				Component k = (Component)c.MemberwiseClone ();
				k.gameObject = copy;
				MonoBehaviour b = k as MonoBehaviour;
				if (b != null)
					b._awoken = b._started = false;
				copy.components.Add (k);
			}
			foreach (Transform child in o.transform._children.ToList ())
				Clone (child.gameObject, copy.transform);
			if (copy.activeInHierarchy)
			{
				foreach (Component c in copy.components.ToList ())
					Engine.Enable (c);
			}
			return copy;
		}

		public static Object FindObjectOfType (Type type)
		{
			return Engine.Objects.SelectMany (o => o.components).FirstOrDefault (type.IsInstanceOfType);
		}

		public static void Destroy (Object o)
		{
			// Removal happens at once and no OnDestroy is called. Unity finishes destroying at the
			// end of the frame and calls OnDestroy on awoken scripts.
			if (!o)
				return;
			Component c = o as Component;
			if (c != null)
			{
				if (c.gameObject.activeInHierarchy)
					Engine.Disable (c);
				c.gameObject.components.Remove (c);
				c._destroyed = true;
				return;
			}
			GameObject g = (GameObject)o;
			if (g.activeInHierarchy)
				g.Broadcast (Engine.Disable);
			g.transform.SetParent (null);
			foreach (Transform t in g.transform.GetComponentsInChildren<Transform> ())
			{
				t.gameObject._destroyed = true;
				Engine.objects.Remove (t.gameObject);
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool _activeSelf = true;
		public string tag { get; set; }
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			tag = "Untagged";
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy { get { return _activeSelf && !_destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		public void SetActive (bool value)
		{
			if (value == _activeSelf)
				return;
			bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
			if (!value && parentActive)
				Broadcast (Engine.Disable);
			_activeSelf = value;
			if (value && parentActive)
				Broadcast (Engine.Enable);
		}

		/// <summary>Sends the change to each component of this object and of its active children.</summary>
		internal void Broadcast (Action<Component> message)
		{
			foreach (Component c in components.ToList ())
				message (c);
			foreach (Transform child in transform._children.ToList ())
			{
				if (child.gameObject._activeSelf)
					child.gameObject.Broadcast (message);
			}
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy)
				Engine.Enable (c);
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, null, true);
		}

		internal void SendMessage (string methodName, object value, bool requireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToList ())
			{
				if (Engine.Find (c.GetType (), methodName, 0) != null)
				{
					received = true;
					Engine.Call (c, methodName);
				}
			}
			if (!received && requireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name)
		{
			// Matches the name only, whereas Unity also accepts a path through the hierarchy
			// separated by slashes.
			return Engine.Objects.FirstOrDefault (o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.Objects.FirstOrDefault (o => o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Camera camera { get { return gameObject.camera; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public void SendMessage (string methodName) { gameObject.SendMessage (methodName); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (value == _enabled)
					return;
				if (!value && gameObject.activeInHierarchy)
					Engine.Disable (this);
				_enabled = value;
				if (value && gameObject.activeInHierarchy)
					Engine.Enable (this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken, _started;

		public void Invoke (string methodName, float time)
		{
			Engine.timers.Add (new Timer { owner = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.timers.RemoveAll (t => t.owner == this && t.method == methodName);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.timers.Add (new Timer { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine ((IEnumerator)Engine.Call (this, methodName));
		}

		public Coroutine StartCoroutine (string methodName, object value)
		{
			return StartCoroutine ((IEnumerator)Engine.Call (this, methodName, value));
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Resume (routine);
			// The returned Coroutine carries nothing, so a routine that yields it resumes on the
			// next frame. Unity waits until the started coroutine has finished.
			return new Coroutine ();
		}

		/// <summary>Runs the coroutine to its next yield and waits there for the seconds or the next frame.</summary>
		internal void Resume (IEnumerator routine)
		{
			bool more;
			try { more = routine != null && routine.MoveNext (); }
			catch (Exception e) { Console.WriteLine ("Exception in " + GetType ().Name + " coroutine: " + e); more = false; }
			if (!more)
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Engine.timers.Add (new Timer { owner = this, routine = routine, due = Time.time + (wait == null ? 1e-3f : wait.seconds) });
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Transform _parent;
		internal readonly List<Transform> _children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent (value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent (Transform value)
		{
			bool wasActive = gameObject.activeInHierarchy;
			if (_parent != null)
				_parent._children.Remove (this);
			_parent = value;
			if (value != null)
				value._children.Add (this);
			if (wasActive != gameObject.activeInHierarchy && !gameObject._destroyed)
				gameObject.Broadcast (wasActive ? (Action<Component>)Engine.Disable : Engine.Enable);
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return _children.Count; } }

		public void Rotate (Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler (eulerAngles);
		}

		public void Translate (Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 1e-5f)
				rotation = Quaternion.LookRotation (d);
		}

		public T GetComponentInParent<T> () where T : class
		{
			for (Transform t = this; t != null; t = t._parent)
			{
				T c = t.gameObject.activeInHierarchy ? t.GetComponent<T> () : null;
				if (c != null)
					return c;
			}
			return null;
		}

		public T GetComponentInChildren<T> () where T : class
		{
			return GetComponentsInChildren<T> ().FirstOrDefault (c => ((Component)(object)c).gameObject.activeInHierarchy);
		}

		public List<T> GetComponentsInChildren<T> () where T : class
		{
			// Includes components on inactive children, whereas Unity's default call skips
			// inactive objects.
			List<T> found = gameObject.components.OfType<T> ().ToList ();
			foreach (Transform child in _children)
				found.AddRange (child.GetComponentsInChildren<T> ());
			return found;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; }
		static Time () { timeScale = 1f; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static bool isMobilePlatform { get; set; }

		public static void LoadLevel (string name)
		{
			Engine.pendingLevel = name;
		}

		public static float GetStreamProgressForLevel (string levelName)
		{
			return Engine.Scenes.ContainsKey (levelName) ? 1f : 0f;
		}

		public static void OpenURL (string url)
		{
			// Only prints the address, whereas Unity opens it.
			Console.WriteLine ("Open URL: " + url);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 1280 by 800, whereas Unity reports the actual screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live in memory only, and Engine.Reset empties them, whereas Unity keeps them on
		/// the device across runs.
		/// </summary>
		internal static readonly Dictionary<string, object> _prefs = new Dictionary<string, object> ();
		public static int GetInt (string key) { object v; return _prefs.TryGetValue (key, out v) && v is int ? (int)v : 0; }
		public static void SetInt (string key, int value) { _prefs[key] = value; }
		public static string GetString (string key) { object v; return _prefs.TryGetValue (key, out v) && v is string ? (string)v : ""; }
		public static void SetString (string key, string value) { _prefs[key] = value; }
	}

	public enum KeyCode { S, Z }
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>Input of this frame, set by the host before the frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static bool mouseDown, mouseHeld, mouseUp;
		public static Vector2 mouseDelta;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static Touch[] touches { get; set; }
		public static Vector3 acceleration { get; set; }
		static Input () { Clear (); }

		internal static void Clear ()
		{
			mouseDown = mouseUp = false;
			mouseDelta = new Vector2 ();
			keysDown.Clear ();
			touches = new Touch[0];
		}

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		/// <summary>
		/// The button number is ignored, so every button reads the same flags, whereas Unity tracks
		/// each button separately.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return mouseDown; }
		public static bool GetMouseButton (int button) { return mouseHeld; }
		public static bool GetMouseButtonUp (int button) { return mouseUp; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }

		/// <summary>"Mouse X" and "Mouse Y": the mouse movement of this frame at Unity's default sensitivity of 0.1.</summary>
		public static float GetAxis (string axisName)
		{
			// Any axis other than the two mouse axes reads 0, whereas Unity reports an error for
			// an axis that is not set up.
			return (axisName == "Mouse X" ? mouseDelta.x : axisName == "Mouse Y" ? mouseDelta.y : 0f) * 0.1f;
		}
	}

	public class HideInInspector : Attribute { }
}
