// Stand-in for UnityEngine's object model (Object, GameObject, Component, Transform, MonoBehaviour):
// only the members that the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		public static void Destroy (Object obj) { Destroy(obj, 0); }
		public static void Destroy (Object obj, float t) { Engine.Destroy(obj, t); }

		// A copy of a GameObject with shallow copies of its components, active as the original.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Unity clones any Object and, for a GameObject, its whole hierarchy with deep copies
			// of its components; this stub takes only a GameObject, skips its children and shares
			// reference fields between original and copy through MemberwiseClone.
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag, layer = from.layer };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in from.components.Where(c => !(c is Transform)))
				copy.Attach(c.Copy());
			copy.SetActive(from.activeSelf);
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			if (activeInHierarchy && !value)
				Engine.Disable(this);
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() { return (T)Attach(new T()); }

		internal Component Attach (Component c) {
			c.gameObject = this;
			components.Add(c);
			Engine.components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T> () where T : Component { return components.OfType<T>().ToArray(); }
		public T GetComponentInParent<T> () where T : Component {
			return GetComponent<T>() ?? (transform.parent == null ? null : transform.parent.gameObject.GetComponentInParent<T>());
		}
		public T GetComponentInChildren<T> () where T : Component {
			return GetComponent<T>() ?? transform.children.Where(c => c.gameObject.activeInHierarchy).Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray(); }
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		internal Component Copy () {
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get { return on; }
			set {
				// Unity also calls OnEnable when a behaviour is turned back on; this setter sends
				// only OnDisable.
				if (on && !value && gameObject.activeInHierarchy)
					Engine.Send(this, "OnDisable");
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public void StartCoroutine (string methodName) { Engine.StartCoroutine(this, methodName); }
		// Unity stops by name only the coroutines that were started by name.
		public void StopCoroutine (string methodName) { Engine.StopCoroutine(this, methodName); }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent {
			get { return up; }
			set {
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
			}
		}
		public Vector3 position {
			// Unlike Unity, the parent's rotation and scale are not applied: world position is
			// just the parent's position plus localPosition.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}
		public Quaternion rotation {
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : new Quaternion { eulerAngles = value.eulerAngles - up.rotation.eulerAngles }; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void LookAt (Transform target) { LookAt(target.position); }
		public void LookAt (Vector3 target) {
			Vector3 d = target - position;
			// Unity turns forward fully toward the target, pitch included; this stub sets only a
			// turn about the y axis.
			rotation = Quaternion.Euler(0, (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute {
		public RequireComponent (Type type) { }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
