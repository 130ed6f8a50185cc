// Stand-in for the Unity engine, which is the host and is not rebuilt: the object model, life cycle,
// time, scenes and input that the game's scripts call, run frame by frame by Engine, the one class
// that a host (or a test) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>What the host drives: scenes by build index, frames of one fixed length, keys and the mouse.</summary>
	public static class Engine {
		/// <summary>
		/// Every frame lasts exactly Step seconds of unscaled time, unlike Unity, whose frame
		/// lengths follow real time.
		/// </summary>
		public const float Step = 0.02f;
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
		internal static int deferring, pendingLevel = -1;
		internal static AsyncOperation loading;
		internal static double now, fixedTime;
		internal static long frame;
		/// <summary>Set by Application.Quit: the host's run ends.</summary>
		public static bool QuitRequested;
		/// <summary>Every clip played so far (one-shots and clips at a point); nothing sounds.</summary>
		public static readonly List<AudioClip> Played = new List<AudioClip>();

		public static void AddScene(int index, string name, Action build) { scenes[index] = (name, build); }
		public static void AddResource(string path, Object obj) { resources[path] = obj; }
		/// <summary>Takes an object and its children out of the scene, as a prefab asset: not found, not updated.</summary>
		public static GameObject MakePrefab(GameObject go) {
			foreach (GameObject g in go.Tree()) { scene.Remove(g); g.asset = true; }
			return go;
		}
		/// <summary>The loaded scene's top-level objects, active or not.</summary>
		public static List<GameObject> Roots() { return scene.Where(g => g.transform.parent == null).ToList(); }
		public static void PressKey(KeyCode key) { Input.pending.Add(key); }
		public static void SetMouse(float x, float y, params int[] buttons) {
			Input.mousePosition = new Vector3(x, y, 0);
			for (int i = 0; i < 3; i++) Input.held[i] = buttons.Contains(i);
		}
		/// <summary>Empties the scene and sets time, volume and input back to a fresh start.</summary>
		public static void Reset() {
			Unload(); pendingLevel = -1; loading = null; now = fixedTime = 0; frame = 0;
			Time.timeScale = 1; Time.deltaTime = 0; AudioListener.volume = 1; QuitRequested = false; Played.Clear();
			Input.pending.Clear(); Input.down.Clear(); Array.Clear(Input.held, 0, 3); Array.Clear(Input.wasHeld, 0, 3);
			Application.loadedLevel = -1; Application.loadedLevelName = "";
		}
		/// <summary>Builds scene n now: the old scene's objects are removed, the new ones come alive once all are built.</summary>
		public static void Load(int n) {
			if (!scenes.TryGetValue(n, out var s)) { Debug.Log("Level " + n + " couldn't be loaded: it is not in the build"); return; }
			Unload();
			Application.loadedLevel = n; Application.loadedLevelName = s.name;
			deferring++;
			try { s.build(); } finally { deferring--; }
			foreach (GameObject g in Roots()) g.Wake();
		}
		static void Unload() {
			foreach (GameObject g in scene) g.destroyed = true;
			scene.Clear(); doomed.Clear();
		}
		/// <summary>Runs frames for that many seconds of frames (whatever the timeScale).</summary>
		public static void Frames(float seconds) {
			for (int i = (int)Math.Round(seconds / Step); i > 0 && !QuitRequested; i--) Frame();
		}
		/// <summary>One frame; input, such as a tapped button's message, is handled in it after the scripts have started.</summary>
		public static void Frame(Action input = null) {
			frame++;
			Input.BeginFrame();
			Time.deltaTime = Step * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in Live()) b.StartOnce();
			input?.Invoke();
			while (fixedTime + Step <= now + 1e-6) {
				fixedTime += Step;
				foreach (MonoBehaviour b in Live()) if (b.Runs && b.started) b.Message("FixedUpdate");
				foreach (Rigidbody r in Live<Rigidbody>()) r.Simulate(Step);
			}
			foreach (MonoBehaviour b in Live()) { b.StartOnce(); if (b.Runs) b.Message("Update"); }
			foreach (NavMeshAgent a in Live<NavMeshAgent>()) if (a.enabled) a.Move(Time.deltaTime);
			foreach (MonoBehaviour b in scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()) b.RunInvokes();
			foreach (MonoBehaviour b in Live()) b.RunCoroutines();
			foreach (var d in doomed.Where(d => d.at <= now + 1e-6).ToList()) { doomed.Remove(d); Remove(d.obj); }
			// An async load advances 0.2 per frame and finishes on the fifth, then loads at the
			// end of that same frame; Unity's progress follows the real loading.
			if (loading != null && (loading.progress = Math.Min(1, loading.progress + 0.2f)) >= 1) { pendingLevel = loading.level; loading.isDone = true; loading = null; }
			if (pendingLevel >= 0) { int n = pendingLevel; pendingLevel = -1; Load(n); }
		}
		static List<MonoBehaviour> Live() { return Live<MonoBehaviour>(); }
		static List<T> Live<T>() where T : Component {
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();
		}
		internal static void Doom(Object obj, float t) { doomed.Add((obj, now + t)); }
		static void Remove(Object obj) {
			if (obj is GameObject go) {
				go.transform.parent?.children.Remove(go.transform);
				foreach (GameObject g in go.Tree()) { g.destroyed = true; scene.Remove(g); }
			} else if (obj is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
		}
		/// <summary>Calls a script's method; an exception is printed, as Unity's console would, and play goes on.</summary>
		internal static void Call(object target, MethodInfo m, object[] args) {
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			catch (ArgumentException e) { Report(e); }
		}
		internal static void Report(Exception e) {
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + e.StackTrace?.Split('\n')[0].Trim() + ")");
		}
	}

	public class Object {
		string ownName;
		internal bool destroyed;
		public string name {
			get { return this is Component c ? c.gameObject.ownName : ownName; }
			set { if (this is Component c) c.gameObject.ownName = value; else ownName = value; }
		}
		internal virtual bool Gone { get { return destroyed; } }
		/// <summary>An object tests false when null or destroyed.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.Gone; }
		/// <summary>
		/// Only a GameObject can be copied here, because any other Object fails the cast, whereas
		/// Unity's Instantiate copies any Object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Engine.deferring++;
			GameObject copy;
			try { copy = Clone((GameObject)original, null); } finally { Engine.deferring--; }
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return copy;
		}
		static GameObject Clone(GameObject source, Transform parent) {
			GameObject go = new GameObject(source.name) { tag = source.tag, activeSelfField = source.activeSelfField };
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.SetParentRaw(parent);
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				// Components are copied field by field, so a reference to another object of the
				// copied tree still points into the original; Unity would point it at the matching
				// copy.
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = go;
				k.Fresh();
				go.components.Add(k);
			}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, go.transform);
			return go;
		}
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.Doom(obj, t); }
		public override string ToString() { return name; }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool asset, activeSelfField = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.scene.Add(this);
		}
		public GameObject() : this("New Game Object") { }
		internal IEnumerable<GameObject> Tree() {
			yield return this;
			foreach (Transform c in transform.children.ToList()) foreach (GameObject g in c.gameObject.Tree()) yield return g;
		}
		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy { get { return activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Turning an object off here stops its coroutines but sends no OnDisable, which Unity
		/// would send to its enabled scripts.
		/// </summary>
		public void SetActive(bool value) {
			if (value == activeSelfField) return;
			List<GameObject> was = Tree().Where(g => g.activeInHierarchy).ToList();
			activeSelfField = value;
			if (value) Wake();
			else foreach (MonoBehaviour b in was.SelectMany(g => g.components).OfType<MonoBehaviour>()) b.coroutines.Clear();
		}
		/// <summary>Awake and OnEnable for the scripts of this object and its children that are alive now.</summary>
		internal void Wake() {
			if (Engine.deferring > 0 || asset || destroyed) return;
			foreach (GameObject g in Tree().ToList()) if (g.activeInHierarchy) foreach (Behaviour b in g.components.OfType<Behaviour>().ToList()) b.Wake();
		}
		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b && activeInHierarchy && Engine.deferring == 0 && !asset) b.Wake();
			return c;
		}
		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public Animation animation { get { return GetComponent<Animation>(); } }
		/// <summary>
		/// A name containing '/' is compared whole here, while Unity treats it as a path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) {
			bool heard = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo m = MonoBehaviour.Find(b.GetType(), methodName);
				if (m != null) { heard = true; Engine.Call(b, m, new[] { value }); }
			}
			if (!heard) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal override bool Gone { get { return destroyed || gameObject.destroyed; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		/// <summary>Sets a copy made by Instantiate apart from its original.</summary>
		internal virtual void Fresh() { }
		internal new object MemberwiseClone() { return base.MemberwiseClone(); }
	}

	public class Behaviour : Component {
		bool enabledField = true;
		internal bool awoken, started;
		public bool enabled {
			get { return enabledField; }
			set {
				if (value == enabledField) return;
				enabledField = value;
				// Disabling sends nothing here; Unity would send OnDisable.
				if (value && awoken && gameObject.activeInHierarchy) (this as MonoBehaviour)?.Message("OnEnable");
			}
		}
		internal bool Runs { get { return enabledField && !Gone && !gameObject.asset && gameObject.activeInHierarchy; } }
		internal void Wake() {
			MonoBehaviour m = this as MonoBehaviour;
			if (!awoken) { awoken = true; m?.Message("Awake"); }
			if (enabledField && !Gone) m?.Message("OnEnable");
		}
		internal override void Fresh() { awoken = started = false; }
	}

	public sealed class Coroutine {
		internal IEnumerator routine;
		internal double resumeAt;
		internal long resumeFrame;
	}

	public class MonoBehaviour : Behaviour {
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal List<(string name, double at, float rate)> invokes = new List<(string, double, float)>();
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal override void Fresh() { base.Fresh(); invokes = new List<(string, double, float)>(); coroutines = new List<Coroutine>(); }
		/// <summary>A method found by name whatever its access, as Unity finds its messages.</summary>
		internal static MethodInfo Find(Type t, string name) {
			if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
			for (Type k = t; k != null && m == null && k != typeof(MonoBehaviour); k = k.BaseType)
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[(t, name)] = m;
		}
		internal void Message(string name) {
			MethodInfo m = Find(GetType(), name);
			if (m != null) Engine.Call(this, m, null);
		}
		internal void StartOnce() {
			if (Runs && !started) { started = true; Message("Start"); }
		}
		public void Invoke(string methodName, float time) { invokes.Add((methodName, Engine.now + time, 0)); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add((methodName, Engine.now + time, repeatRate)); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.name == methodName); }
		internal void RunInvokes() {
			foreach (var inv in invokes.ToList()) {
				if (Gone || inv.at > Engine.now + 1e-6 || !invokes.Contains(inv)) continue;
				int i = invokes.IndexOf(inv);
				if (inv.rate > 0) invokes[i] = (inv.name, inv.at + inv.rate, inv.rate); else invokes.RemoveAt(i);
				Message(inv.name);
			}
		}
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine { routine = routine };
			coroutines.Add(c);
			Resume(c);
			return c;
		}
		void Resume(Coroutine c) {
			bool more = false;
			try { more = c.routine.MoveNext(); } catch (Exception e) { Engine.Report(e); }
			if (!more) { coroutines.Remove(c); return; }
			c.resumeFrame = Engine.frame + 1;
			// Any yield other than WaitForSeconds, including a Coroutine from StartCoroutine,
			// resumes on the next frame, whereas Unity waits for a yielded coroutine to finish.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Engine.now + w.seconds : 0;
		}
		internal void RunCoroutines() {
			foreach (Coroutine c in coroutines.ToList())
				if (!Gone && coroutines.Contains(c) && Engine.frame >= c.resumeFrame && Engine.now + 1e-6 >= c.resumeAt) Resume(c);
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		/// <summary>
		/// The required type is ignored; Unity adds the required component when the script is
		/// added.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class Transform : Component, IEnumerable {
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		/// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
		public Transform parent {
			get { return parentField; }
			set { Vector3 p = position; Quaternion r = rotation; SetParentRaw(value); position = p; rotation = r; }
		}
		internal void SetParentRaw(Transform value) {
			parentField?.children.Remove(this);
			parentField = value;
			value?.children.Add(this);
		}
		public Transform root { get { return parentField == null ? this : parentField.root; } }
		public Vector3 position {
			get { return parentField == null ? localPosition : parentField.position + parentField.rotation * localPosition; }
			set { localPosition = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * (value - parentField.position); }
		}
		public Quaternion rotation {
			get { return parentField == null ? localRotation : parentField.rotation * localRotation; }
			set { localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
		/// <summary>Moves along the transform's own axes.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	/// <summary>
	/// RectTransform adds nothing here, unlike Unity's, which has its own anchors and size.
	/// </summary>
	public class RectTransform : Transform { }

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		/// <summary>Game time: frames scaled by timeScale.</summary>
		public static float time { get { return (float)Engine.now; } }
	}

	/// <summary>
	/// Only two key codes exist, where Unity's enum names every key; Program's key command accepts
	/// only these.
	/// </summary>
	public enum KeyCode { None, Escape }

	public static class Input {
		internal static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static readonly bool[] held = new bool[3], wasHeld = new bool[3], pressed = new bool[3];
		public static Vector3 mousePosition;
		internal static void BeginFrame() {
			down.Clear(); down.UnionWith(pending); pending.Clear();
			for (int i = 0; i < 3; i++) { pressed[i] = held[i] && !wasHeld[i]; wasHeld[i] = held[i]; }
		}
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return pressed[button]; }
	}

	public sealed class AsyncOperation {
		internal int level;
		public float progress;
		public bool isDone;
	}

	public static class Application {
		public static int loadedLevel = -1;
		public static string loadedLevelName = "";
		/// <summary>The scene is built at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.loading = new AsyncOperation { level = index }; }
		/// <summary>
		/// OpenURL prints the address instead of opening it, as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		/// <summary>
		/// Quit only prints and sets the flag that the host checks; Unity's player would close.
		/// </summary>
		public static void Quit() { Console.WriteLine("Application.Quit"); Engine.QuitRequested = true; }
	}

	/// <summary>
	/// Preferences are kept in memory only and are lost when the process ends, unlike Unity, which
	/// stores them on disk.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		/// <summary>A key stored under another type reads as the default, as in Unity.</summary>
		static T Get<T>(string key, T defaultValue) { return prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Resources {
		/// <summary>
		/// Only objects registered with AddResource are found; Unity loads from the project's
		/// Resources folders.
		/// </summary>
		public static Object Load(string path) { return Engine.resources.TryGetValue(path, out Object o) ? o : null; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// DrawLine draws nothing here; Unity draws the line in the scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}
}

namespace UnityEngine.SceneManagement {
	/// <summary>Present so that the scripts' using compiles; the scripts load scenes through Application.</summary>
	public static class SceneManager { }
}

namespace UnityEngine.Advertisements {
	/// <summary>Stand-in for the Unity Ads service: always ready, and showing an ad prints a line.</summary>
	public static class Advertisement {
		public static bool IsReady() { return true; }
		public static void Show() { Console.WriteLine("Unity ad shown"); }
	}
}
