// Stand-in for the game engine's objects: Object, GameObject, Component, MonoBehaviour, Transform.
// Not the engine itself; it keeps the scene that the host builds and runs it as the engine would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;
		internal float destroyAt = -1f;

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) {
			if (Dead(obj)) return;
			float at = Time.time + t;
			obj.destroyAt = obj.destroyAt < 0f ? at : Math.Min(obj.destroyAt, at);
			Engine.toDestroy.Add(obj);
		}
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.persistent = true;
		}
		public static T Instantiate<T>(T original) where T : Object {
			Transform t = Engine.GameObjectOf(original).transform;
			return Instantiate(original, t.position, t.rotation);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)Engine.Copy(original, position, rotation);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent, placeholder, inScene;
		bool active = true;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			// Each new object gets a RectTransform as its first component. Unity gives a plain
			// GameObject a plain Transform.
			AddComponent<RectTransform>();
			if (!Engine.makingPrefab) { inScene = true; Engine.objects.Add(this); }
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; if (value && inScene) Engine.AwakeTree(this); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (inScene) Engine.Awake(this);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			T found = components.OfType<T>().FirstOrDefault();
			// A placeholder adds a missing non-abstract engine component when asked for it.
			// Unity's GetComponent returns null when the component is absent.
			if (found == null && placeholder && typeof(T).Assembly == typeof(GameObject).Assembly && !typeof(T).IsAbstract)
				found = AddComponent<T>();
			return found;
		}
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		/// <summary>Finds an object of the scene by name; a name that the scene lacks gets a blank placeholder, once.</summary>
		public static GameObject Find(string name) {
			GameObject found = null;
			foreach (GameObject o in Engine.objects)
				if (o.name == name && !o.destroyed && (found == null || (!found.activeInHierarchy && o.activeInHierarchy))) found = o;
			// Where Unity returns null for a name the scene lacks, this stub builds and returns a
			// placeholder.
			if (found == null) {
				found = new GameObject(name) { placeholder = true };
				Engine.Log("placeholder made: " + name);
			}
			return found;
		}
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool awoken, started;
		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// Setting enabled calls no OnEnable or OnDisable here, unlike Unity's Behaviour.enabled.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public enum Space { World, Self }

	public class Transform : Component {
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); } }

		public Vector3 position {
			get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x != 0f ? l.x / s.x : 0f, s.y != 0f ? l.y / s.y : 0f, s.z != 0f ? l.z / s.z : 0f);
		}

		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position; Quaternion r = rotation;
				parentT?.children.Remove(this);
				parentT = value;
				parentT?.children.Add(this);
				position = p; rotation = r;
			}
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int i) { return children[i]; }
		public bool IsChildOf(Transform t) { return this == t || (parentT != null && parentT.IsChildOf(t)); }

		/// <summary>A child by name; a name that the object lacks gets a blank placeholder child, once.</summary>
		public Transform FindChild(string name) {
			// Unity's FindChild accepts a slash path and returns null for a missing child. This
			// stub matches only a direct child's name and otherwise builds a placeholder child.
			Transform found = children.FirstOrDefault(c => !c.destroyed && c.name == name);
			if (found == null) {
				GameObject go = new GameObject(name) { placeholder = true, inScene = gameObject.inScene };
				if (!go.inScene) Engine.objects.Remove(go);
				go.transform.parentT = this; children.Add(go.transform);
				found = go.transform;
			}
			return found;
		}

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) {
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRot = localRot * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) { Rotate(new Vector3(x, y, z), relativeTo); }
		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
		}
		public void LookAt(Transform target) { LookAt(target.position); }
	}

	public class RectTransform : Transform {
	}
}
