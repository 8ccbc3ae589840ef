// The host's part of the engine: it builds each scene's objects in code, as the engine would load them.
using System;
using UnityEngine;

namespace GameHost {
	public static partial class Scenes {
		public static void Build(string name) {
			switch (name) {
				case "start v0 r0": Title(); break;
				case "main v0 r0": case "bonus_battle_1": Battle(); break;
				case "end v0 r0": break;
				default: throw new ArgumentException("no scene named " + name);
			}
		}

		static GameObject Make(string name, params Type[] components) {
			GameObject go = new GameObject(name);
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		static void Title() {
			Make("Game_Management_Object", typeof(game_manager));
			Make("game_start_control", typeof(game_start_control), typeof(AudioSource), typeof(AudioSource));
			Make("purchase_panel", typeof(shopUI_control)).transform.localPosition = new Vector3(0f, -2070f, 0f);  // shut
			Make("Panel_ads_video", typeof(Ads_video_bob_control));
		}
	}
}
