// The battle scenes "main v0 r0" and "bonus_battle_1": the same objects in both.
using UnityEngine;

namespace GameHost {
	public static partial class Scenes {
		static void Battle() {
		}
	}
}
