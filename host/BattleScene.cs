// The battle scenes "main v0 r0" and "bonus_battle_1": the same objects in both.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;
using RenriNia;

namespace GameHost {
	public static partial class Scenes {
		static void Battle() {
			blanks.Clear();
			wired.Clear();
			var scripted = new List<GameObject>();
			scripted.Add(Ship("myyamato", 19, new Vector3(0f, 0f, 0f)));
			scripted.Add(Ship("enemyyamato", 4, new Vector3(0f, 0f, 1500f)));
			for (int i = 1; i <= 8; i++) {
				GameObject carrier = Make("enemy_carrier_" + i, typeof(carrier_control), typeof(AudioSource), typeof(AudioSource));
				carrier.transform.position = new Vector3(-400f - 160f * i, 0f, 600f + 120f * (i % 3));
				carrier.GetComponent<carrier_control>().prefab_houdan = Prefab("prefab_houdan", typeof(enemy_houdan));
				carrier.GetComponent<carrier_control>().prefab_headge_hock = Prefab("prefab_headge_hock", typeof(headgehock_control));
				foreach (AudioSource sound in carrier.GetComponents<AudioSource>()) sound.clip = new AudioClip { length = 2f };  // explosion, sonar ping
				scripted.Add(carrier);
			}
			foreach (string name in new[] { "GameMaster", "GameMaster2" }) {
				GameObject gm = Make(name, typeof(GameMaster), typeof(LineRenderer));
				GameMaster master = gm.GetComponent<GameMaster>();
				foreach (FieldInfo f in typeof(GameMaster).GetFields())
					if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("prefab_"))
						f.SetValue(master, Prefab(f.Name, typeof(my_panel_control)));
				scripted.Add(gm);
			}
			GameObject camera = Make("Main Camera", typeof(Camera), typeof(CameraControl));
			camera.tag = "MainCamera";
			scripted.Add(camera);
			scripted.Add(Make("island", typeof(island_control)));
			scripted.Add(Make("top_yamato", typeof(topyamato_control)));
			scripted.Add(Make("ship_trail", typeof(ship_trail_control)));
			foreach (GameObject go in scripted) FillBlanks(go);
			Make("blank_sweeper", typeof(BlankSweeper));
		}

		/// <summary>A ship_navigate with its AudioSources, its targets and three turrets (front, middle, rear).</summary>
		static GameObject Ship(string name, int sounds, Vector3 position) {
			GameObject ship = Make(name, typeof(ship_navigate));
			for (int i = 0; i < sounds; i++) ship.AddComponent<AudioSource>();
			ship.transform.position = position;
			Child(ship, Make("move_target", typeof(move_target_circle)), new Vector3(0f, 0f, 100f));
			Child(ship, Make("fire_target", typeof(fire_target_circle)), new Vector3(0f, 0f, 500f));
			float[] turretZ = { 40f, 20f, -30f };
			for (int i = 0; i < 3; i++) {
				GameObject turret = Make("main houtou R0 " + (i + 1), typeof(houtou_control));
				turret.GetComponent<houtou_control>().prefab_enemy_houdan = Prefab("prefab_enemy_houdan", typeof(enemy_houdan));
				Child(ship, turret, new Vector3(0f, 5f, turretZ[i]));
			}
			ship.GetComponent<ship_navigate>().prefab_plane_torpedo = Prefab("prefab_plane_torpedo", typeof(topedo_control));
			return ship;
		}

		static void Child(GameObject parent, GameObject child, Vector3 localPosition) {
			child.transform.parent = parent.transform;
			child.transform.localPosition = localPosition;
		}

		/// <summary>A prefab: held outside the scene, never found nor updated.</summary>
		static GameObject Prefab(string name, params Type[] components) {
			GameObject prefab = Engine.MakePrefab(() => Make(name, components));
			if (components.Length > 0) FillBlanks(prefab);
			return prefab;
		}

		static readonly Dictionary<string, Object> blanks = new Dictionary<string, Object>();
		static readonly List<(MonoBehaviour, FieldInfo, Object)> wired = new List<(MonoBehaviour, FieldInfo, Object)>();

		/// <summary>After the scripts' Start: takes away the blank scene elements that the scripts replaced
		/// with their own look-ups, so that only what the scene itself would wire stays.</summary>
		class BlankSweeper : MonoBehaviour {
			void Update() {
				foreach (var (_, _, blank) in wired)
					if (blank is Component c && !wired.Exists(w => w.Item3 == blank && w.Item1 != null && w.Item2.GetValue(w.Item1) == (object)blank))
						Destroy(c.gameObject);
				wired.Clear();
				Destroy(gameObject);
			}
		}

		/// <summary>Fields that the scene would wire and no script sets get blanks: art prefabs and materials,
		/// one per field name; UI elements and sounds, one per field name of each top object (its parts share
		/// them), named "object.field".</summary>
		static void FillBlanks(GameObject go) {
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
				foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					if (f.GetValue(script) != null || f.DeclaringType.Assembly != typeof(ship_navigate).Assembly) continue;
					bool element = typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Assembly == typeof(GameObject).Assembly;
					string key = element ? go.transform.root.name + "." + f.Name : f.Name;
					Object blank;
					if (!blanks.TryGetValue(key, out blank)) {
						if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("prefab_")) blank = Prefab(f.Name);
						else if (element) blank = Make(key, f.FieldType).GetComponent(f.FieldType);
						else if (f.FieldType == typeof(Material)) blank = new Material();
						else continue;
						blanks[key] = blank;
					}
					f.SetValue(script, blank);
					wired.Add((script, f, blank));
				}
			for (int i = 0; i < go.transform.childCount; i++) FillBlanks(go.transform.GetChild(i).gameObject);
		}
	}
}
