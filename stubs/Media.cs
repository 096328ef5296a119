// Stand-in for UnityEngine's cameras, animation, sound, text, textures and GUI: they print what
// happens so that a run can be read. Only the members that the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	// Orthographic, looking along its forward.
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		float scale { get { return orthographicSize / (Screen.height / 2f); } }
		Vector3 right { get { return transform.rotation * new Vector3(1, 0, 0); } }

		public Ray ScreenPointToRay (Vector3 p) {
			// The vertical offset follows world up, not the camera's own, which matches Unity only
			// for a camera without pitch or roll.
			return new Ray(transform.position + right * ((p.x - Screen.width / 2f) * scale) + Vector3.up * ((p.y - Screen.height / 2f) * scale), transform.forward);
		}
		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 d = p - transform.position;
			return new Vector3(Vector3.Dot(d, right) / scale + Screen.width / 2f, d.y / scale + Screen.height / 2f, Vector3.Dot(d, transform.forward));
		}
		public static Camera main { get { return Engine.Cameras().FirstOrDefault(c => c.tag == "MainCamera"); } }
	}

	public enum QueueMode { CompleteOthers, PlayNow }
	public enum PlayMode { StopSameLayer, StopAll }
	public enum WrapMode { Default, Loop }

	public class AnimationState {
		public WrapMode wrapMode;
	}

	public class AnimationClip : Object { }

	// Every clip lasts a second; a queued clip starts when the one before it has played.
	public class Animation : Behaviour {
		public string playing;
		float since;
		List<string> queue = new List<string>();
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void Play (string animation) {
			queue.Clear();
			Begin(animation);
		}
		public void CrossFade (string animation) {
			// Switches at once, with no blend, unlike Unity's fade; the clip already playing is
			// left alone.
			if (playing != animation)
				Play(animation);
		}
		public void PlayQueued (string animation, QueueMode queue) { PlayQueued(animation, queue, PlayMode.StopSameLayer); }
		public void PlayQueued (string animation, QueueMode queue, PlayMode mode) {
			if (queue == QueueMode.PlayNow || playing == null)
				Begin(animation);
			else
				this.queue.Add(animation);
		}
		/// <summary>
		/// A clip counts as playing until another begins, whereas in Unity a clip that is not
		/// looping stops at its end.
		/// </summary>
		public bool IsPlaying (string animation) { return playing == animation; }
		public AnimationState this[string animation] {
			get {
				if (!states.ContainsKey(animation))
					states[animation] = new AnimationState();
				return states[animation];
			}
		}

		void Begin (string animation) {
			if (playing != animation)
				Console.WriteLine("[anim] " + name + ": " + animation);
			playing = animation;
			since = Time.time;
		}

		void Update () {
			if (queue.Count > 0 && Time.time - since >= 1) {
				Begin(queue[0]);
				queue.RemoveAt(0);
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void PlayOneShot (AudioClip clip) { Console.WriteLine("[audio] " + name + ": " + (clip == null ? "" : clip.name)); }
		public void Play () { PlayOneShot(clip); }
		/// <summary>
		/// Does nothing here, while Unity stops the playing clip.
		/// </summary>
		public void Stop () { }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer { }

	public class Texture2D : Object {
		public int width, height;
	}

	public static class Resources {
		// The size of Resources/PATH.png in the build output; null when there is none.
		public static Object Load (string path, Type systemTypeInstance) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			byte[] png = File.ReadAllBytes(file);
			return new Texture2D { name = path, width = BigEndian(png, 16), height = BigEndian(png, 20) };
		}
		static int BigEndian (byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	public static class GUI {
		public static int depth;
		// What OnGUI drew in the current frame.
		public static List<KeyValuePair<Rect, Texture2D>> drawn = new List<KeyValuePair<Rect, Texture2D>>();
		public static void DrawTexture (Rect position, Texture2D image) { drawn.Add(new KeyValuePair<Rect, Texture2D>(position, image)); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}
}

namespace UnityEngine.UI {

	public class Slider : MonoBehaviour {
		public float minValue, maxValue = 1;
		float current;
		public float value { get { return current; } set { current = Math.Clamp(value, minValue, maxValue); } }
	}
}
