// Stand-in for the game engine's (UnityEngine) objects and components: game objects, transforms,
// scripts, cameras, lights, renderers and box colliders. Stubs.Player plays them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Stubs;

namespace UnityEngine {

	public class SerializeField : Attribute { }

	public class Object {

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object> ();
			// Only a GameObject can be copied in this stub; any other Object fails this cast,
			// whereas Unity also clones from a component.
			GameObject copy = Clone ((GameObject)original, null, map);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Fields that point inside the original point into the copy.
			foreach (Component c in map.Values.OfType<Component> ())
				for (Type t = c.GetType (); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue (c) is Object o && map.TryGetValue (o, out Object inCopy))
							f.SetValue (c, inCopy);
			foreach (GameObject g in map.Values.OfType<GameObject> ())
				if (g.activeInHierarchy)
					Player.Wake (g);
			return copy;
		}

		static GameObject Clone (GameObject original, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject (original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.parent = parent;
			parent?.children.Add (copy.transform);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			map [original] = copy;
			map [original.transform] = copy.transform;
			foreach (Component c in original.components.Where (c => !(c is Transform))) {
				Component cc = c.Copy ();
				cc.gameObject = copy;
				copy.components.Add (cc);
				map [c] = cc;
			}
			foreach (Transform child in original.transform.children)
				Clone (child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>
		/// Destroying a component fails this cast in this stub instead of removing just that
		/// component as Unity does; a game object goes at the end of the frame, as in Unity.
		/// </summary>
		public static void Destroy (Object o) => Player.doomed.Add ((GameObject)o);

		public static void DontDestroyOnLoad (Object o) => ((GameObject)o).persistent = true;

		public static T[] FindObjectsOfType<T> () => Player.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();

		public static T FindObjectOfType<T> () => FindObjectsOfType<T> ().FirstOrDefault ();
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool persistent;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Player.objects.Add (this);
		}

		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes in this stub: no OnEnable or OnDisable is sent, while Unity sends
		/// them during SetActive.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponentsInChildren<T> () =>
			components.OfType<T> ().Concat (transform.children.Where (c => c.gameObject.activeSelf).SelectMany (c => c.gameObject.GetComponentsInChildren<T> ())).ToArray ();

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub; Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) => Player.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		// Looks a component up by its type's name.
		public Component GetComponent (string type) => gameObject.components.Find (c => c.GetType ().Name == type);
		internal Component Copy () => (Component)MemberwiseClone ();
	}

	public class Transform : Component {
		public Transform parent { get; internal set; }
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		Vector3 ToWorld (Vector3 p) {
			Vector3 q = localPosition + localRotation * new Vector3 (localScale.x * p.x, localScale.y * p.y, localScale.z * p.z);
			return parent == null ? q : parent.ToWorld (q);
		}

		Vector3 ToLocal (Vector3 world) {
			Vector3 q = Quaternion.Inverse (localRotation) * ((parent == null ? world : parent.ToLocal (world)) - localPosition);
			return new Vector3 (q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}

		public Vector3 position {
			get => parent == null ? localPosition : parent.ToWorld (localPosition);
			set => localPosition = parent == null ? value : parent.ToLocal (value);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		internal Vector3 lossyScale => parent == null ? localScale : new Vector3 (parent.lossyScale.x * localScale.x, parent.lossyScale.y * localScale.y, parent.lossyScale.z * localScale.z);

		public Vector3 localEulerAngles {
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler (value);
		}

		public Vector3 forward => rotation * Vector3.forward;

		public Transform GetChild (int index) => children [index];
		public Transform FindChild (string name) => children.Find (c => c.gameObject.name == name);

		// Keeps the world position and rotation, as the engine does.
		public void SetParent (Transform newParent) {
			Vector3 p = position;
			Quaternion r = rotation;
			parent?.children.Remove (this);
			parent = newParent;
			newParent?.children.Add (this);
			position = p;
			rotation = r;
		}

		public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position);

		// Moves along the transform's own axes.
		public void Translate (float x, float y, float z) => position += rotation * new Vector3 (x, y, z);
	}

	public class Behaviour : Component {
		/// <summary>
		/// Setting enabled sends no OnEnable or OnDisable in this stub, unlike Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void StartCoroutine (IEnumerator routine) => Player.Resume (new Player.Routine { owner = this, body = routine });
		public static void print (object message) => Debug.Log (message);
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect (0, 0, 1, 1);
	}

	public class Light : Behaviour {
		public float intensity = 1f;
	}

	// Art: a blank placeholder that draws nothing.
	public class Renderer : Behaviour { }

	public class Halo : Behaviour { }

	public class Collider : Behaviour {
		public bool isTrigger;
	}

	// The box is the object's world position and scale.
	public class BoxCollider : Collider { }

	public class Collision {
		public Collider collider;
	}
}
