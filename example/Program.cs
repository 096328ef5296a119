// The host's part: starts a scene and turns typed commands into frames and input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static int Main (string[] args) {
		// A second argument is a level number, saved to the Level preference before any scene
		// loads; int.Parse throws when it is not a whole number.
		if (args.Length > 1) {
			// Stands in for the Level Selection scene, which is not part of these scripts.
			PlayerPrefs.SetInt("Level", int.Parse(args[1]));
			PlayerPrefs.Save();
		}
		Start(args.Length > 0 ? args[0] : "Mainmenu2");
		string line;
		// Each line runs to its end, frames included, before the next one is read. The loop also
		// stops when Engine.quit is set or input runs out.
		while (!Engine.quit && (line = Console.ReadLine()) != null && Run(line)) { }
		return 0;
	}

	public static void Start (string scene) {
		// Scenes.GamePlay looks these layer names up, so they must be set before Engine.Load
		// builds the scene.
		LayerMask.layers["ShipsLayer"] = 8;
		LayerMask.layers["ShipsLayer_Hunter"] = 9;
		Engine.SceneBuilder = Scenes.Build;
		Engine.Load(scene);
	}

	// Runs one command; false on quit.
	public static bool Run (string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// These are the words between the command and its arguments. "drag joyStick 40 0" gives
		// "joyStick", since drag keeps its last two words as offsets.
		string name = string.Join(" ", w.Skip(1).Take(w.Length - (w.Length > 0 && w[0] == "drag" ? 3 : 1)));
		switch (w.Length == 0 ? "" : w[0]) {
		case "wait":
			// Runs round(S × 30) frames: wait 0.5 runs 15 frames, and wait 0.01 runs none.
			Engine.Run(Number(w[1]));
			break;
		case "click":
			Vector3 p;
			// The press and the release each get a frame of their own, so OnMouseDown fires in the
			// first one.
			if (OnScreen(name, out p)) {
				Engine.Pointer(p, true);
				Engine.Frame();
				Engine.Pointer(p, false);
				Engine.Frame();
			}
			break;
		case "drag":
			if (OnScreen(name, out p)) {
				Engine.Pointer(p, true);
				Engine.Frame();
				// No frame follows the move, so scripts see it during the next wait. The pointer
				// stays held until release.
				Engine.Pointer(p + new Vector3(Number(w[w.Length - 2]), Number(w[w.Length - 1]), 0), true);
			}
			break;
		case "release":
			Engine.Pointer(Input.mousePosition, false);
			Engine.Frame();
			break;
		case "key":
			// The key is down for one frame, and its release shows in whichever frame runs next.
			// An unknown key name throws.
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
			Engine.Key(key, true);
			Engine.Frame();
			Engine.Key(key, false);
			break;
		case "show":
			Show(name);
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("commands: wait S, click NAME, drag NAME DX DY, release, key KEY, show NAME, quit");
			break;
		}
		return true;
	}

	static float Number (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// Where a camera shows the object so that a ray from there hits it.
	static bool OnScreen (string name, out Vector3 point) {
		// Tries each enabled camera on an active object and takes the first whose ray hits the
		// object itself. A covered object, or one without a collider, counts as off screen.
		GameObject o = GameObject.Find(name);
		if (o != null)
			foreach (Camera camera in Engine.Cameras()) {
				point = camera.WorldToScreenPoint(o.transform.position);
				RaycastHit hit;
				if (Physics.Raycast(camera.ScreenPointToRay(point), out hit) && hit.collider.gameObject == o)
					return true;
			}
		point = Vector3.zero;
		Console.WriteLine(name + " is not on screen");
		return false;
	}

	static void Show (string name) {
		// Looks the name up in Engine.objects rather than casting rays, so it also reports objects
		// that are not on screen.
		GameObject o = Engine.objects.FirstOrDefault(g => g.name == name);
		if (o == null) {
			Console.WriteLine(name + " is not in the scene");
			return;
		}
		string s = name + ": active " + o.activeInHierarchy + ", position " + o.transform.position;
		if (o.GetComponent<TextMesh>() != null) s += ", text \"" + o.GetComponent<TextMesh>().text + "\"";
		if (o.animation != null) s += ", clip " + o.animation.playing;
		if (o.GetComponent<Slider>() != null) s += ", value " + o.GetComponent<Slider>().value;
		foreach (Behaviour b in o.GetComponents<Behaviour>().Where(b => b is MonoBehaviour || b is Camera))
			s += ", " + b.GetType().Name + (b.enabled ? " enabled" : " disabled");
		Console.WriteLine(s + ", scale x " + o.transform.localScale.x.ToString("F2", CultureInfo.InvariantCulture));
	}
}
