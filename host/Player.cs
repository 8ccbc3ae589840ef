// The player's hands: runs the engine's frames and passes on the commands read, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

namespace GameHost {
	public class Player {
		public const string Help =
			"commands: press OBJECT HANDLER | type INPUTFIELD TEXT | toggle TOGGLE on|off | key KEY down|up |\n" +
			"          axis NAME VALUE | wait SECONDS | show | look OBJECT | video finished|skipped|failed|unready |\n" +
			"          load SCENE | quit";

		/// <summary>Builds the title scene "start v0 r0" and runs its first frame.</summary>
		public Player(int seed = 1) {
			UnityEngine.Random.InitState(seed);
			Engine.SceneBuilder = Scenes.Build;
			Engine.LoadScene("start v0 r0");
			Engine.Step();
		}

		public bool Quit { get { return Engine.QuitRequested; } }

		/// <summary>Runs one command and returns what it shows.</summary>
		public string Do(string line) {
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return "";
			string rest(int i) { return string.Join(" ", w.Skip(i)); }
			switch (w[0]) {
				case "press": Press(string.Join(" ", w.Skip(1).Take(w.Length - 2)), w[w.Length - 1]); break;  // names may hold spaces
				case "type": Object<InputField>(w[1]).text = rest(2); break;
				case "toggle": Object<Toggle>(w[1]).isOn = w[2] == "on"; break;
				case "key":
					if (w[2] == "down") Input.keysHeld.Add(w[1]); else Input.keysHeld.Remove(w[1]);
					break;
				case "axis": CrossPlatformInputManager.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture)); break;
				case "wait": Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "show": return Show();
				case "look": return Look(rest(1));
				case "video":  // the player's own act in the ad service's video player, for the next videos
					Advertisement.ready = w[1] != "unready";
					if (Advertisement.ready) Advertisement.outcome = (ShowResult)Enum.Parse(typeof(ShowResult), w[1], true);
					break;
				case "load": Engine.LoadScene(rest(1)); Engine.Step(); break;
				case "quit": Application.Quit(); break;
				default: return "unknown command: " + line + "\n" + Help + "\n";
			}
			return "";
		}

		/// <summary>Runs frames for that much game time, or until the game quits.</summary>
		public void Wait(float seconds) {
			int frames = (int)Math.Round(seconds / Time.deltaTime);
			for (int i = 0; i < frames && !Quit; i++) Engine.Step();
		}

		/// <summary>Calls a public handler on the named object's script, as the scene's button would.</summary>
		void Press(string objectName, string handler) {
			GameObject go = GameObject.Find(objectName);
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) {
				MethodInfo m = b.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
				if (m != null) { m.Invoke(b, null); Engine.Step(); return; }
			}
			throw new ArgumentException(objectName + " has no handler " + handler);
		}

		static T Object<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

		/// <summary>Each non-empty Text of an active object (name: text), and each Slider's value.</summary>
		public string Show() {
			var sb = new StringBuilder("-- " + Engine.SceneName + ", t = " + Time.time.ToString("F1", CultureInfo.InvariantCulture) + " s\n");
			foreach (GameObject go in Engine.SceneObjects.Where(o => o.activeInHierarchy).ToList()) {
				foreach (Text t in go.GetComponents<Text>())
					if (t.enabled && !string.IsNullOrEmpty(t.text)) sb.Append(Label(go) + ": " + t.text.Replace("\n", " | ") + "\n");
				foreach (Slider s in go.GetComponents<Slider>())
					sb.Append(Label(go) + " (slider): " + s.value.ToString("0.##", CultureInfo.InvariantCulture) + "\n");
			}
			return sb.ToString();
		}

		/// <summary>One line for the named object: active or not, where it is and what its engine components show.</summary>
		public string Look(string name) {
			GameObject go = Engine.SceneObjects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
			if (go == null) return "no object named " + name + "\n";
			var sb = new StringBuilder(Label(go) + ": " + (go.activeInHierarchy ? "active" : "inactive")
				+ ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
			string on(Behaviour b) { return b.enabled ? " on" : " off"; }
			foreach (Component c in go.GetComponents<Component>()) {
				if (c is Graphic g) sb.Append("; " + g.GetType().Name + on(g));  // an Image or a Text
				else if (c is Camera cam) sb.Append("; Camera field of view " + cam.fieldOfView.ToString("0.#", CultureInfo.InvariantCulture));
				else if (c is AudioSource a) sb.Append("; AudioSource played " + a.played.Count);
				else if (c is LineRenderer l) sb.Append("; LineRenderer" + on(l) + ", " + l.positions.Length + " points");
			}
			return sb.Append("\n").ToString();
		}

		static string Label(GameObject go) {
			Transform p = go.transform.parent;
			return p == null ? go.name : p.name + "/" + go.name;
		}
	}
}
