// The stand-in's own host part, not a Unity API: the frame loop that calls the scripts' Awake, Start,
// OnMouseDown, Update, coroutines and OnGUI the way Unity does, loads scenes through a builder that
// the host hands in, and takes the pointer, keys and touches that the host feeds it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static string level;
		public static bool quit;
		public static Action<string> SceneBuilder;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public double until;
			public int after;
		}
		static List<Routine> routines = new List<Routine>();
		static int frame;
		static double now, sinceLoad;
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		public static IEnumerable<Camera> Cameras () { return components.OfType<Camera>().Where(c => c.enabled && c.gameObject.activeInHierarchy); }

		// What Application.LoadLevel does at the end of a frame: the scene's objects go and the builder makes the new one.
		public static void Load (string name) {
			foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList())
				Remove(o);
			routines.Clear();
			destroys.Clear();
			level = null;
			Time.timeSinceLevelLoad = (float)(sinceLoad = 0);
			Application.loadedLevelName = name;
			Console.WriteLine("[scene] " + name);
			if (SceneBuilder != null)
				SceneBuilder(name);
			Wake();
		}

		public static void Run (float seconds) {
			for (int n = (int)Math.Round(seconds * 30); n > 0; n--)
				Frame();
		}

		public static void Frame () {
			frame++;
			Time.deltaTime = Time.timeScale / 30;
			Time.time = (float)(now += Time.timeScale / 30.0);
			Time.timeSinceLevelLoad = (float)(sinceLoad += Time.timeScale / 30.0);
			Wake();
			if (Input.down)
				MouseDown();
			foreach (Component c in Live().Where(Enabled))
				Send(c, "Update");
			foreach (Routine r in routines.ToList()) {
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (frame >= r.after && now >= r.until - 1e-6)
					Step(r);
			}
			GUI.drawn.Clear();
			foreach (Component c in Live().Where(Enabled))
				Send(c, "OnGUI");
			foreach (KeyValuePair<Object, double> d in destroys.Where(d => d.Value <= now + 1e-6).ToList()) {
				destroys.Remove(d);
				Remove(d.Key);
			}
			Input.down = Input.up = false;
			Input.pressed.Clear();
			if (level != null)
				Load(level);
		}

		// The host's input: the pointer (mouse, screen pixels), the keys held and the touches of the coming frames.
		public static void Pointer (Vector3 position, bool held) {
			Input.mousePosition = position;
			Input.down |= held && !Input.held;
			Input.up |= !held && Input.held;
			Input.held = held;
		}
		public static void Key (KeyCode key, bool held) {
			if (held && Input.keys.Add(key))
				Input.pressed.Add(key);
			if (!held)
				Input.keys.Remove(key);
		}
		public static void Touches (params Touch[] touches) { Input.touches = touches; }

		// Awake once for each component of an active object, Start before an enabled one's first Update;
		// a loaded scene gets both at once, at its time 0.
		static void Wake () {
			foreach (Component c in Live().Where(c => !c.awoken)) {
				c.awoken = true;
				Send(c, "Awake");
			}
			foreach (Component c in Live().Where(c => Enabled(c) && !c.started)) {
				c.started = true;
				Send(c, "Start");
			}
		}

		internal static void Destroy (Object obj, float t) { destroys.Add(new KeyValuePair<Object, double>(obj, now + t)); }

		static IEnumerable<Component> Live () { return components.ToList().Where(c => !c.destroyed && c.gameObject.activeInHierarchy); }
		static bool Enabled (Component c) { return !(c is Behaviour) || ((Behaviour)c).enabled; }

		// OnMouseDown goes to the object that the pointer went down on; the first camera whose ray hits wins.
		static void MouseDown () {
			foreach (Camera camera in Cameras().ToList()) {
				RaycastHit hit;
				if (Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit)) {
					foreach (Component c in hit.collider.gameObject.components.ToList())
						Send(c, "OnMouseDown");
					return;
				}
			}
		}

		// The component's own parameterless method of that name, looked up once for its type.
		static MethodInfo Method (Component c, string name) {
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(c.GetType(), name);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return method;
		}

		internal static void Send (Component c, string message) {
			MethodInfo method = Method(c, message);
			try {
				if (method != null)
					method.Invoke(c, null);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body, string name = null) {
			Routine r = new Routine { owner = owner, body = body, name = name };
			routines.Add(r);
			Step(r);
		}
		internal static void StartCoroutine (MonoBehaviour owner, string name) { StartCoroutine(owner, (IEnumerator)Method(owner, name).Invoke(owner, null), name); }
		internal static void StopCoroutine (MonoBehaviour owner, string name) { routines.RemoveAll(r => r.owner == owner && r.name == name); }

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits scaled seconds.
		static void Step (Routine r) {
			if (!r.body.MoveNext()) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : now + wait.seconds;
			r.after = frame + 1;
		}

		internal static void Disable (GameObject o) {
			foreach (Behaviour b in o.components.OfType<Behaviour>().Where(b => b.enabled).ToList())
				Send(b, "OnDisable");
			foreach (Transform child in o.transform.children.Where(t => t.gameObject.activeSelf).ToList())
				Disable(child.gameObject);
		}

		static void Remove (Object obj) {
			GameObject o = obj as GameObject;
			if (o == null || o.destroyed)
				return;
			if (o.activeInHierarchy)
				Disable(o);
			o.transform.parent = null;
			Erase(o);
		}

		static void Erase (GameObject o) {
			o.destroyed = true;
			objects.Remove(o);
			foreach (Component c in o.components) {
				c.destroyed = true;
				components.Remove(c);
			}
			foreach (Transform child in o.transform.children)
				Erase(child.gameObject);
		}
	}
}
