/*
 * Plays battles end to end through the host player: each test leaves the title by pressing a start
 * handler, advances simulated time with Wait, then checks the submarine, the enemy fleet, the
 * screen texts and the camera. Stage writes the ship choice before the press and waits a second so
 * the battle scene has loaded. Sub, Ship and Lit find objects by name in the current scene, so
 * they are called after each scene change.
 */
using System.Linq;
using GameHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SubmarineTests {
	/// <summary>
	/// The ship choice must be set before the press because the start handler reads it then; 0
	/// gives the German submarine mesh and 1 the US one, as the first test checks.
	/// </summary>
	static Player Stage(string button = "OnStartGame", int ship = 0) {
		var game = Launch.Game();
		Launch.Script<game_start_control>("game_start_control").myship_select = ship;
		game.Do("press game_start_control " + button);
		game.Wait(1f);
		return game;
	}
	static ship_navigate Sub() { return Launch.Script<ship_navigate>("myyamato"); }
	/// <summary>
	/// Names count from 1 while the game's slots and sliders count from 0, so Ship(1) is slot 0 and
	/// Ship(6) is slot 5.
	/// </summary>
	static carrier_control Ship(int n) { return Launch.Script<carrier_control>("enemy_carrier_" + n); }
	/// <summary>
	/// Alarms are shown by enabling their Text component.
	/// </summary>
	static bool Lit(string text) { return Launch.Script<Text>(text).enabled; }
	/// <summary>Puts a fleet ship at an offset from the submarine, on the water, heading along dir.</summary>
	static void Place(carrier_control ship, float ahead, float right, Vector3 dir) {
		Transform s = Sub().transform;
		// The point comes from the submarine's own axes, and Scale by (1, 0, 1) zeroes its height
		// so the ship sits on the surface even when the boat is submerged; a boat at (10, -15, 20)
		// facing +z with ahead 100 gives (10, 0, 120).
		ship.transform.position = Vector3.Scale(s.position + s.forward * ahead + s.right * right, new Vector3(1f, 0f, 1f));
		ship.transform.LookAt(ship.transform.position + dir);
	}

	[Fact]
	public void StartAndBonusButtonLoadTheLevelsFleetAndTheChosenSubmarine() {
		Stage();
		Assert.Equal("main v0 r0", Engine.SceneName);
		Assert.Equal(20, game_manager.gamegod_bonus_stage);
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 1, 0, 0 }, game_manager.gamegod_carrier_enable);
		for (int n = 1; n <= 8; n++)
			Assert.Equal(n == 1 || n == 6, Ship(n).transform.position.x < 0f);
		Assert.True(GameObject.Find("enemyyamato").transform.position.y < -9000f);
		Assert.StartsWith("prefab_germ_submarine", Sub().g_my_ship_mesh.name);
		Assert.Equal(0, Engine.Errors);

		// A nonzero ticket is what lets the bonus handler open the bonus scene.
		game_manager.gamegod_ticket_to_bonus_stage = 1;
		Stage("On_Bonus_Stage1_start", 1);
		Assert.Equal("bonus_battle_1", Engine.SceneName);
		Assert.StartsWith("prefab_us_submarine", Sub().g_my_ship_mesh.name);
		Assert.True(Ship(6).transform.position.x < 0f && Ship(2).transform.position.x >= 20000f);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void SteerAndDive() {
		var game = Stage();
		var sub = Sub();
		Vector3 from = sub.transform.position;
		float heading = sub.transform.eulerAngles.y;
		// The three axes stay held through the 10 s wait and together must move the boat over 50
		// units, turn it over 10 degrees and take it into depth mode 2 below y of -13.
		game.Do("axis Vertical2 1"); game.Do("axis Horizontal2 1"); game.Do("axis Vertical -1");
		game.Wait(10f);
		Assert.True(Vector3.Distance(from, sub.transform.position) > 50f);
		Assert.True(Mathf.DeltaAngle(heading, sub.transform.eulerAngles.y) > 10f);
		Assert.Equal(2, sub.submarine_depth_mode);
		Assert.True(sub.transform.position.y < -13f);
		// The depth is expected with one decimal, so 14.26 must read "14.3 m".
		Assert.Contains("myyamato.ui_text_firelength: " + sub.submarine_depth.ToString("F1") + " m", game.Do("show"));
		Assert.True(Lit("Text_detect_alarm"));  // running fast gives it away
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TorpedoesFromBowAndSternHitSinkOrWarnTooClose() {
		var game = Stage();
		var sub = Sub();
		// Ship(1) crosses 100 ahead and Ship(6) 100 astern, one target for each tube.
		Place(Ship(1), 100f, 0f, -sub.transform.right);
		Place(Ship(6), -100f, 0f, sub.transform.right);
		Ship(6).carrier_HP = 1f;
		game.Do("press myyamato OnFireTorpedo");
		game.Do("press myyamato OnFireBackTorpedo");
		// A battle starts with 32 torpedoes, so the two shots leave 30.
		Assert.Equal(30, sub.total_torpedo_number);
		Assert.Equal(2, Engine.SceneObjects.Count(o => o.GetComponent<topedo_control>() != null));
		game.Wait(10f);
		Assert.True(Ship(1).carrier_HP < 100f);
		// The first slider shows slot 0's hit points over 100 to two places, so 60 hit points read
		// "0.6".
		Assert.Contains("Slider_carrier_0 (slider): " + (Ship(1).carrier_HP / 100f).ToString("0.##"), game.Do("show"));
		Assert.True(Ship(6).carrier_HP <= 0f && Ship(6).transform.position.y < 0f);
		// No short-range warning at 100 units; the same shot from 25 units lights it within a
		// second.
		Assert.False(Lit("Text_shortrange_alarm"));
		Place(Ship(1), 25f, 0f, -sub.transform.right);
		game.Do("press myyamato OnFireTorpedo");
		game.Wait(1f);
		Assert.True(Lit("Text_shortrange_alarm"));
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TheFleetSailsShellsHuntsBySonarAndRams() {
		var game = Stage();
		var sub = Sub(); var carrier = Ship(1); var destroyer = Ship(6);
		Transform marker = GameObject.Find("my_yamato_detect_object").transform;
		Vector3 start = carrier.transform.position;
		sub.transform.position = destroyer.transform.position - 250f * destroyer.transform.forward;
		// A short timer makes the carrier fire soon after the opening quiet time ends.
		carrier.canon_fire_timer = 1f;
		game.Wait(21.5f);  // no shelling in the first 20 s
		Assert.Contains(Engine.SceneObjects, o => o.GetComponent<enemy_houdan>() != null);
		Assert.Contains(Engine.SceneObjects, o => o.name == "prefab_zero_one(Clone)");  // planes take off every 10 s
		Assert.True(Vector3.Distance(start, carrier.transform.position) > 50f);
		// dive near the destroyer and fire: the fleet hears it and the destroyer hunts by sonar
		sub.transform.position = destroyer.transform.position - 250f * destroyer.transform.forward;
		game.Do("axis Vertical -1");
		game.Do("press myyamato OnFireBackTorpedo");
		game.Wait(3f);
		game.Do("axis Vertical 0");
		// Polls once a second for up to 40 s and stops as soon as the marker drops below -3.
		for (int i = 0; i < 40 && marker.position.y > -3f; i++) game.Wait(1f);
		Assert.True(marker.position.y < -3f && Lit("Text_detect_alarm"));  // a fix of the boat at depth
		for (int i = 0; i < 20 && sub.ship_HP >= 100f; i++) game.Wait(1f);  // the hedgehogs come down
		Assert.True(sub.ship_HP < 100f);
		Assert.Contains(Engine.SceneObjects, o => o.GetComponent<headgehock_control>() != null);
		// the carrier (slot 0) steers into the destroyer's side (slot 5): only a full scan finds it
		Transform d = destroyer.transform;
		// The carrier is put 70 units to the destroyer's right and 50 ahead, facing back across
		// its side, so one second of sailing must hit it.
		carrier.transform.position = d.position + d.right * 70f + d.forward * 50f;
		carrier.transform.LookAt(carrier.transform.position - d.right);
		float hp = destroyer.carrier_HP;
		game.Wait(1f);
		Assert.True(destroyer.carrier_HP < hp);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void AtLevel2AShellFiredFromCloseByStillAimsAtTheBoat() {
		var game = Launch.Game();
		// Stage is not used because the level must be set before the press and shelling needs more
		// than one second.
		game_manager.gamegod_bonus_stage = 21;
		game.Do("press game_start_control OnStartGame");
		game.Wait(21f);  // no shelling in the first 20 s
		var sub = Sub();
		Place(Ship(1), 80f, 0f, sub.transform.right);
		// A nearly spent timer makes the carrier fire within the 0.3 s wait.
		Ship(1).canon_fire_timer = 0.1f;
		game.Wait(0.3f);
		// First throws if no shell exists, so this also requires that one was fired.
		enemy_houdan shell = Engine.SceneObjects.Select(o => o.GetComponent<enemy_houdan>()).First(h => h != null);
		Assert.Equal(0, shell.myship_identify);
		Assert.Same(sub.gameObject, shell.g_fire_target);
	}

	[Fact]
	public void TheEndShowsTheResultAndTheTitleTheNextLevelAndRefund() {
		var game = Launch.Game();
		// Each pause lets the title screen take in the typed name, then the magic word, before the
		// next command.
		game.Wait(1.5f);
		game.Do("type InputField_NAMEINPUT 72sdo89xqsspioy8");
		game.Wait(1.2f);
		game.Do("type InputField_magicword debug");
		game.Wait(1.2f);
		game.Do("press game_start_control OnStartGame");
		game.Wait(1f);
		game.Do("press myyamato OnMagicWIN");
		game.Wait(11f);
		string shown = game.Do("show");
		Assert.Contains("YOUR PERFECT VICTORY!!", shown);
		Assert.Contains("YOUR BONUS TORPEDO FROM THIS BATTLE =  14", shown);
		Assert.Contains("LEVEL1 BATTLE NUMBER = 0  , LEVEL1 BATTLE WIN NUMBER = 1", shown);
		game.Do("press myyamato OnGotoMainMenu_from_Bonus_panel");
		game.Wait(1f);
		shown = game.Do("show");
		Assert.Equal("start v0 r0", Engine.SceneName);
		Assert.Contains("LEVEL = 2", shown);
		Assert.Contains("Stocked Torpedos: 214", shown);  // 168 + 32 back + 14 won

		game.Do("press game_start_control OnStartGame");
		game.Wait(1f);
		// OnMagicLOSE sinks the boat; the time-over handler then shows the loss message without a
		// wait.
		game.Do("press myyamato OnMagicLOSE");
		game.Wait(2f);
		Assert.Contains("Your Ship Sunk!!", game.Do("show"));
		game.Do("press myyamato OnGameTimeOver");
		Assert.Contains("YOU LOSE THIS BATTLE!!", game.Do("show"));
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TheCameraFollowsAndWatches() {
		var game = Stage();
		Transform cam = Camera.main.transform, sub = Sub().transform;
		var control = Launch.Script<RenriNia.CameraControl>("Main Camera");
		game.Wait(5f);
		Assert.True(Vector3.Distance(cam.position, sub.position) < 40f);
		game.Do("press Main Camera OnZoomButton");
		game.Wait(1f);
		Assert.Equal(15f, Camera.main.fieldOfView);
		game.Do("press myyamato OnFireTorpedo");
		game.Do("press Main Camera OnWatchFrontTorpedo");
		game.Wait(1f);
		Assert.Equal(18, control.camera_mode);
		Assert.True(cam.position.y < 0f);  // beside the boat, below the water
		for (int i = 0; i < 3; i++) game.Do("press Main Camera OnWatchFrontTorpedo");  // the fifth place is the first again
		// The side view sits about 50 units off the boat along its right axis, on either side.
		Assert.InRange(Mathf.Abs(Vector3.Dot(cam.position - sub.position, sub.right)), 49f, 51f);
		game.Do("press Main Camera OffWatchFrontTorpedo");
		game.Wait(5f);
		Assert.Equal(2, control.camera_mode);
		float y = cam.position.y;
		game.Do("key q down");
		game.Wait(1f);
		Assert.True(cam.position.y > y);
		Assert.True(Vector3.Distance(cam.position, sub.position) < 40f);
		game.Do("key q up");
		bool high = false;  // one of the plane attack views looks down from 100 to 400 above the boat
		// The plane view chosen varies, so up to ten tries are made, each reading the height half
		// a second in, then waiting 11.7 s more before the next press.
		for (int i = 0; i < 10 && !high; i++) {
			game.Do("press Main Camera OnWatchPlaneAttack");
			game.Wait(0.5f);
			high = cam.position.y - sub.position.y > 90f;
			game.Wait(11.7f);
		}
		Assert.True(high);
		Assert.Equal(0, Engine.Errors);
	}
}
