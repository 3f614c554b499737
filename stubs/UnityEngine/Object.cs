// Stand-in for the Unity engine: objects, game objects and components, only what the scripts call.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Clones a game object with its components and their field values into the live scene.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject(original.name);
			clone.tag = original.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				if (copy is MonoBehaviour b) b.started = false;
				clone.components.Add(copy);
			}
			Engine.scene.Add(clone);
			return clone;
		}

		// The object leaves the scene at the end of the current step.
		public static void Destroy (GameObject obj) {
			Engine.doomed.Add(obj);
		}

		// Unity's null rules: a destroyed object equals null and is false.
		static bool Gone (Object o) {
			return (object)o == null || o.destroyed;
		}
		public static bool operator == (Object a, Object b) {
			return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}
		public static implicit operator bool (Object o) {
			return !Gone(o);
		}
		public override bool Equals (object other) {
			return base.Equals(other);
		}
		public override int GetHashCode () {
			return base.GetHashCode();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform { get; }
		internal List<Component> components = new List<Component>();

		// Host side: a new game object is a prefab, outside the scene until it is instantiated.
		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Null when absent; a subclass of T counts.
		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T found) return found;
			}
			return default(T);
		}

		public static GameObject Find (string name) {
			return Engine.scene.Find(g => g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.scene.FindAll(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class CircleCollider2D : Component {
		public float radius = 0.5f;
	}

	public class Collision2D {
		public GameObject gameObject { get; }

		internal Collision2D (GameObject other) {
			gameObject = other;
		}
	}
}
