// Stand-in for the game engine's frame loop and scene handling; the host (host/) drives it.
// Not the engine itself: no renderer, physics or sound, only what the scripts can tell.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static bool building, makingPrefab;
		static string levelToLoad;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Builds the objects of the named scene; set by the host.</summary>
		public static Action<string> SceneBuilder;
		public static string SceneName { get; private set; }
		public static bool QuitRequested { get; internal set; }
		/// <summary>Exceptions that scripts threw; the engine logs them and goes on, as the real one does.</summary>
		public static int Errors { get; private set; }
		public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(o => !o.destroyed); } }

		/// <summary>Objects made inside the action are prefabs: held outside the scene, never found nor updated.</summary>
		public static T MakePrefab<T>(Func<T> make) {
			bool was = makingPrefab; makingPrefab = true;
			try { return make(); } finally { makingPrefab = was; }
		}

		/// <summary>Empties the engine, as at a new launch of the program.</summary>
		public static void Reset() {
			foreach (GameObject go in objects.ToList()) Kill(go);
			toDestroy.Clear(); levelToLoad = null; QuitRequested = false; Errors = 0;
			Time.time = 0f;
			Input.keysHeld.Clear();
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.Reset();
			Advertisement.ready = true; Advertisement.outcome = ShowResult.Finished;
		}

		/// <summary>Ends the scene (all but DontDestroyOnLoad objects go) and builds the named one.</summary>
		public static void LoadScene(string name) {
			levelToLoad = null;
			foreach (GameObject go in objects.ToList())
				if (!go.transform.root.gameObject.persistent) Kill(go);
			toDestroy.Clear();
			SceneName = name;
			building = true;
			try { SceneBuilder?.Invoke(name); } finally { building = false; }
			AwakeAll();
		}
		internal static void RequestLoad(string name) { levelToLoad = name; }

		/// <summary>Runs one frame: Start for the new scripts, Update for all, then the frame's end.</summary>
		public static void Step() {
			Time.time += Time.deltaTime;
			AwakeAll();
			List<MonoBehaviour> live = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live)
				if (Runs(b) && b.awoken && !b.started) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in live)
				if (Runs(b) && b.started) Send(b, "Update");
			foreach (Object o in toDestroy.Where(o => o.destroyAt <= Time.time + 1e-4f).ToList()) {
				toDestroy.Remove(o);
				if (o is GameObject go) Kill(go);
				else if (o is Component c && !c.destroyed) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			if (levelToLoad != null) LoadScene(levelToLoad);
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void AwakeAll() {
			if (building) return;
			foreach (GameObject go in objects.ToList()) Awake(go);
		}

		/// <summary>Awake for the scripts of an active object that have not had it yet.</summary>
		internal static void Awake(GameObject go) {
			if (building || !go.activeInHierarchy || go.destroyed) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
		}

		/// <summary>Awake for an object that became active and for its children.</summary>
		internal static void AwakeTree(GameObject go) {
			Awake(go);
			foreach (Transform child in go.transform.children.ToList()) AwakeTree(child.gameObject);
		}

		static void Send(MonoBehaviour b, string message) {
			Type t = b.GetType();
			if (!messages.TryGetValue((t, message), out MethodInfo m)) {
				for (Type k = t; m == null && k != typeof(MonoBehaviour); k = k.BaseType)
					m = k.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[(t, message)] = m;
			}
			if (m == null) return;
			try { m.Invoke(b, null); }
			catch (TargetInvocationException e) {
				Errors++;
				Console.Error.WriteLine(t.Name + "." + message + " on " + b.name + ": " + e.InnerException);
			}
		}

		static void Kill(GameObject go) {
			foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			if (go.transform.parent != null && !go.transform.parent.destroyed) go.transform.parent.children.Remove(go.transform);
		}

		internal static GameObject GameObjectOf(Object o) { return o as GameObject ?? ((Component)o).gameObject; }

		/// <summary>Copies an object with its children and components into the scene; Awake runs at once.</summary>
		internal static Object Copy(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = GameObjectOf(original);
			var map = new Dictionary<Object, Object>();
			bool was = building; building = true;
			GameObject copy;
			try { copy = CopyTree(source, map); } finally { building = was; }
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map.ToList())
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			AwakeTree(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name) { tag = source.tag, placeholder = source.placeholder };
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1)) {
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) {
				GameObject cc = CopyTree(child.gameObject, map);
				cc.transform.parent = copy.transform;
				cc.transform.localPosition = child.localPosition;
				cc.transform.localRotation = child.localRotation;
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsPublic && t.Assembly != typeof(Engine).Assembly) continue;
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out Object m)) v = m;
					else if (v is Object[] arr) {
						Array a = (Array)arr.Clone();
						for (int i = 0; i < arr.Length; i++) if (arr[i] != null && map.TryGetValue(arr[i], out Object mi)) a.SetValue(mi, i);
						v = a;
					}
					f.SetValue(to, v);
				}
		}

		/// <summary>Writes to standard error, as Debug.Log does here.</summary>
		internal static void Log(string s) { if (Environment.GetEnvironmentVariable("GAME_QUIET_LOG") == null) Console.Error.WriteLine(s); }
	}
}
