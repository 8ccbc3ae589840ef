/*
 * End-to-end tests of the naval duel. Each test launches the game through the host and drives it
 * with the Player's text commands (press, toggle, type, axis, key, wait, load). It then reads
 * fields of ship_navigate, GameMaster and CameraControl, UI texts and the static counters of
 * game_manager. Duel builds every battle the same way, from a save that the game itself writes, so
 * each test starts from a state that play can reach. Scene objects are found by name through
 * Launch.Script, and shells by their enemy_houdan component, whose myship_identify tells the side.
 * Most tests end by requiring that the engine logged no errors.
 */
using System.Linq;
using System.Reflection;
using GameHost;
using RenriNia;
using UnityEngine;
using Xunit;

public class DuelTests {
	/// <summary>A saved game made by the game (new game, START), its stage set below 9 in the save, then
	/// relaunched, continued and started: the duel in "main v0 r0". atLoad runs on the loaded scene before its Start.</summary>
	static Player Duel(int ship = 0, string magicWord = null, int stage = 0, System.Action atLoad = null) {
		string save = Launch.NewSave();
		Player game = Launch.Game(save);
		game.Do("press game_start_control OnNewGameStart");
		if (ship == 1) { game.Do("toggle Toggle_myship_iowa on"); game.Do("wait 1.2"); }
		if (magicWord != null) {
			game.Do("type InputField_NAMEINPUT 72sdo89xqsspioy8");
			game.Do("wait 1.2");
			game.Do("type InputField_magicword " + magicWord);
			game.Do("wait 1.2");
		}
		game.Do("press game_start_control OnStartGame");
		// This writes into the same save file the first launch used, because Launch.Game pointed
		// PLAYERPREFS_FILE at it. It comes after START, so the changed stage is what the file
		// holds when the relaunch reads it.
		PlayerPrefs.SetInt("140", stage);
		// The relaunch resets the scripts' static state and the engine, so only what the save file
		// holds carries over into the continued game.
		game = Launch.Game(save);
		game.Do("press game_start_control OnContinueGameStart");
		game.Do("press game_start_control OnStartGame");
		atLoad?.Invoke();
		// The short wait lets the loaded scene run its Start after atLoad, so the ships and
		// cameras that a test reads are set up.
		game.Do("wait 0.1");
		return game;
	}

	[Fact]
	public void ContinuingASaveBelowStage9StartsTheDuelWithTheShipsChosen() {
		var game = Duel(1);
		ship_navigate me = Ship("myyamato"), enemy = Ship("enemyyamato");
		Assert.Equal("main v0 r0", Engine.SceneName);
		Assert.Equal(0, game_manager.gamegod_bonus_stage);
		Assert.Equal(1, me.myship);
		Assert.NotNull(me.transform.FindChild("prefab_iowa_mesh(Clone)"));
		// Choosing ship 1 is expected to give a top speed of 10 and factors below 1 for shell
		// speed, shell energy, armor and loading time.
		Assert.Equal(new[] { 10f, 0.8f, 0.8f, 0.8f, 0.7f }, new[] { me.move_speed_max, me.houdan_initial_speed_factor,
			me.houdan_energy_factor, me.armor_strength_factor, me.houdan_loading_time_factor });
		Assert.Equal(game_manager.gamegod_enemyship_select, enemy.myship);
		// The label names the opponent by the enemy's ship value: 0 gives YAMATO, anything else
		// IOWA.
		Assert.Contains("enemyyamato.ui_text_HP: Opponent " + (enemy.myship == 0 ? "YAMATO" : "IOWA"), game.Show());
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void SticksAndOrdersSteerTheShipAndItsLampsRadarAndVoicesFollow() {
		var game = Duel();
		ship_navigate me = Ship("myyamato");
		Assert.NotNull(me.transform.FindChild("prefab_yamato_mesh(Clone)"));
		Vector3 from = me.transform.position;
		float heading = me.transform.eulerAngles.y;
		game.Do("axis Horizontal2 1");
		game.Do("axis Vertical2 1");
		game.Do("wait 5");
		// DeltaAngle takes the signed difference across the 0/360 wrap, so a heading going from
		// 355 to 5 counts as a 10 degree turn.
		Assert.InRange(Mathf.DeltaAngle(heading, me.transform.eulerAngles.y), 5f, 20f);
		Assert.Equal(10f, me.myship_forward_speed);
		// The upper bound of 50 m equals 5 s at the top speed of 10, so the lower bound leaves
		// room for time spent gathering way.
		Assert.InRange(Vector3.Distance(from, me.transform.position), 30f, 50f);
		Assert.True(me.ui_lamp_right_1.enabled && me.ui_lamp_right_2.enabled && !me.ui_lamp_left_1.enabled);
		Assert.True(me.ui_lamp_front_3.enabled);
		Assert.NotEmpty(me.sound_full_speed.played);
		Vector3 radar = me.ui_map_myship.rectTransform.localPosition;
		// The radar maps world metres to panel units as x*2/100+334 and z*2/100+174, so a ship at
		// x=500 sits at 344. The enemy's dot is checked to only 1 decimal.
		Assert.Equal(me.transform.position.x * 2f / 100f + 334f, radar.x, 2);
		Assert.Equal(me.transform.position.z * 2f / 100f + 174f, radar.y, 2);
		Vector3 enemyRadar = me.ui_map_enemyship.rectTransform.localPosition, enemyAt = Ship("enemyyamato").transform.position;
		Assert.Equal(enemyAt.x * 2f / 100f + 334f, enemyRadar.x, 1);
		Assert.Equal(enemyAt.z * 2f / 100f + 174f, enemyRadar.y, 1);
		game.Do("axis Horizontal2 0");
		game.Do("axis Vertical2 0");
		game.Do("press myyamato OnMoveLeftTargetChange");
		game.Do("press myyamato OnMoveLeftTargetChange");
		// Each port order steps the steering down by one, so two presses give -2, and each press
		// plays the port voice once.
		Assert.Equal(-2, me.myship_steering);
		Assert.True(me.ui_lamp_left_1.enabled && me.ui_lamp_left_2.enabled && !me.ui_lamp_right_1.enabled);
		Assert.Equal(2, me.sound_port.played.Count);
		game.Do("press myyamato OnMoveStopTargetChange");
		Assert.Equal(1, me.myship_accel);
		Assert.True(me.ui_lamp_front_1.enabled && !me.ui_lamp_front_2.enabled);
		Assert.Single(me.sound_stop.played);
		// The half-speed count is taken here so the next check needs exactly one more play,
		// whatever the earlier sticks caused.
		int half = me.sound_half_speed.played.Count;
		game.Do("press myyamato OnMoveTargetChange");
		Assert.Equal(2, me.myship_accel);
		Assert.True(me.ui_lamp_front_2.enabled && !me.ui_lamp_front_3.enabled);
		Assert.Equal(half + 1, me.sound_half_speed.played.Count);
		game.Do("key t down");
		// With the default frame time of 1/30 s, holding t for 0.04 s spans at least one frame.
		game.Do("wait 0.04");
		game.Do("key t up");
		Assert.True(me.ui_lamp_right_1.enabled && !me.ui_lamp_left_1.enabled && !me.ui_lamp_front_1.enabled);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void AimedTurretsFireShellsThatHitOrSplashAndAreRecordedAndSalvoFiresThree() {
		var game = Duel();
		ship_navigate me = Ship("myyamato"), enemy = Ship("enemyyamato");
		var master = Launch.Script<GameMaster>("GameMaster");
		float angle = me.my_fire_angle, range = me.my_fire_distance;
		game.Do("axis Horizontal 1");
		game.Do("axis Vertical 1");
		game.Do("wait 2");
		game.Do("axis Horizontal 0");
		game.Do("axis Vertical 0");
		// Two seconds of full aim sticks should add 2*6*1.05=12.6 degrees of angle and
		// 2*100*1.05=210 m of range, checked to whole units.
		Assert.Equal(angle + 2f * 6f * 1.05f, me.my_fire_angle, 0);
		Assert.Equal(range + 2f * 100f * 1.05f, me.my_fire_distance, 0);
		game.Do("wait 13");
		game.Do("press myyamato OnFireButton");
		game.Do("wait 1.6");
		// No shell exists 1.6 s after the fire press, and two exist by 1.8 s, so the pair is
		// launched between those times.
		Assert.Empty(MyShells());
		game.Do("wait 0.2");
		Assert.Equal(2, MyShells().Count);
		Assert.Equal("10", GameObject.Find("myyamato.ui_text_1st_battery").GetComponent<UnityEngine.UI.Text>().text);
		// the computer's ship sails into the first shell's fall
		enemy_houdan shell = MyShells()[0];
		// The loop steps 0.04 s at a time until the shell is falling (its height below the last
		// one) and lower than 9. It starts with y=0 and was=-1, so it always waits at least once.
		for (float y = 0f, was = -1f; !(y < was && y < 9f); was = y, y = shell.transform.position.y) game.Do("wait 0.04");
		// Moving the enemy under the falling shell at sea level makes that shell hit.
		enemy.transform.position = new Vector3(shell.transform.position.x, 0f, shell.transform.position.z);
		game.Do("wait 8");
		Assert.Empty(MyShells());
		Assert.Equal(2, master.houdan_data_pointer);
		Assert.InRange(enemy.ship_HP, 0f, 99.9f);
		// The slider shows HP as a fraction of 100, and the text rounds it, so 87.4 HP is 0.874 on
		// the slider and ": 87" in the text.
		Assert.Equal(enemy.ship_HP / 100f, GameObject.Find("Slider_enemy_HP").GetComponent<UnityEngine.UI.Slider>().value, 2);
		Assert.EndsWith(": " + enemy.ship_HP.ToString("F0"), Launch.Script<UnityEngine.UI.Text>("enemyyamato.ui_text_HP").text);
		Assert.Contains(Engine.SceneObjects, o => o.name.StartsWith("prefab_water_pile"));
		game.Do("press myyamato OnAllFireGun");
		game.Do("wait 6");
		game.Do("press myyamato OnFireButton");
		game.Do("wait 1.8");
		// Both earlier shells are gone, so all six counted here come from this one press after
		// OnAllFireGun, against two for a plain fire.
		Assert.Equal(6, MyShells().Count);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TheComputerSailsItsTacticsFiresBackDamagesTurretsAndShipsRam() {
		var game = Duel();
		ship_navigate me = Ship("myyamato"), enemy = Ship("enemyyamato");
		game.Do("wait 36");
		Assert.Equal(1, enemy.enemy_fire_number);
		Assert.NotEmpty(enemy.sound_enemy_fire.played);
		// close in, this level's tactics turn it away (170 degrees off the bearing to the player)
		float bearing = Quaternion.LookRotation(me.transform.position - enemy.transform.position).eulerAngles.y;
		// LookRotation gives the yaw from the enemy to the player, and a difference of 120 to 180
		// degrees means the enemy is heading away.
		Assert.InRange(Mathf.Abs(Mathf.DeltaAngle(bearing, enemy.transform.eulerAngles.y)), 120f, 180f);
		// Side 0 shells are the computer's.
		enemy_houdan shell = Shells(0)[0];
		// The same wait for a falling shell as in the shooting test, then the player is moved
		// under it.
		for (float y = 0f, was = -1f; !(y < was && y < 9f); was = y, y = shell.transform.position.y) game.Do("wait 0.04");
		me.transform.position = new Vector3(shell.transform.position.x, 0f, shell.transform.position.z);
		game.Do("wait 0.2");
		Assert.InRange(me.ship_HP, 0f, 99.9f);
		Assert.Equal(me.ship_HP / 100f, GameObject.Find("Slider_my_HP").GetComponent<UnityEngine.UI.Slider>().value, 2);
		// heavy hits (more than 10 HP each) until a turret is knocked out
		string[] batteries = { "myyamato.ui_text_1st_battery", "myyamato.ui_text_2nd_battery", "myyamato.ui_text_3rd_battery" };
		// Every frame the HP drop is forced to 11, more than 10, until a turret fails or 100
		// frames pass. One more frame then lets the battery texts show Fail.
		for (int i = 0; i < 100 && me.canon_houtou_ship_status == 0; i++) {
			me.ship_prior_HP = 100f;
			me.ship_HP = 89f;
			game.Do("wait 0.04");
		}
		game.Do("wait 0.04");
		Assert.Contains(batteries, b => GameObject.Find(b).GetComponent<UnityEngine.UI.Text>().text == "Fail");
		// the computer's ship lies broadside 70 m ahead of the player's bow
		float hp = me.ship_HP;
		// The enemy is put 70 m ahead and turned 90 degrees to lie broadside, so the player's ship
		// runs into it.
		enemy.transform.position = me.transform.position + me.transform.forward * 70f;
		enemy.transform.rotation = Quaternion.Euler(0f, me.transform.eulerAngles.y + 90f, 0f);
		game.Do("wait 0.1");
		Assert.Equal(0.1f, me.ship_screw_factor);
		Assert.Equal(0.1f, enemy.ship_screw_factor);
		Assert.True(me.ship_HP < hp && enemy.ship_HP <= 50f);
		Assert.NotEmpty(enemy.sound_big_explosion.played);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void ASunkShipOrTimeUpEndsTheBattleWithMapResultAndCareerThenTheTitleRaisesTheLevel() {
		var game = Duel();
		ship_navigate enemy = Ship("enemyyamato");
		GameMaster master = Launch.Script<GameMaster>("GameMaster"), master2 = Launch.Script<GameMaster>("GameMaster2");
		game.Do("wait 3");
		enemy.ship_HP = 0f;
		float depth = enemy.transform.position.y;
		game.Do("wait 2");
		// A 0.15 to 0.25 m drop over 2 s after HP reaches 0 shows the sunk ship settling.
		Assert.InRange(depth - enemy.transform.position.y, 0.15f, 0.25f);
		Assert.Equal("Opponent Ship Sunk!!", enemy.ui_text_enemyship_sunk.text);
		// the referees' clocks three seconds before time up
		master.game_time_step = master2.game_time_step = 497;
		// Four seconds from 497 passes the limit the existing comment implies, so the time-up
		// branch runs once.
		game.Do("wait 4");
		Assert.Equal(1, master.game_time_up);
		LineRenderer track = master.GetComponent<LineRenderer>();
		Assert.True(track.enabled);
		Assert.Equal(8, track.positions.Length);
		Assert.Equal(2, Engine.SceneObjects.Count(o => o.name == "prefab_chinbotu_panel(Clone)"));
		Assert.Equal(4, Engine.SceneObjects.Count(o => o.name == "prefab_myship_panel(Clone)"));
		string shown = game.Show();
		Assert.Contains("GameMaster.ui_text_gametime: 0", shown);
		Assert.Contains("GameMaster.ui_text_mystatistics: Your Result  |  Fire Number= 1", shown);
		Assert.Contains("GameMaster.ui_text_enemystatistics: Opponent Result", shown);
		Assert.Contains("GameMaster.ui_text_gameresult: You Win\n", shown);
		Assert.Contains("GameMaster.ui_text_mywinpoint: Your Win Point = 10 |  bonus_point = 5", shown);
		// One game, one win and one win by sinking, a stage-0 game count of 1 and a last result of
		// 101 are expected.
		Assert.Equal(new[] { 1, 1, 1, 1, 101 }, new[] { game_manager.gamegod_game_num, game_manager.gamegod_win_num,
			game_manager.gamegod_kowin_num, game_manager.gamegod_s0_game_num, game_manager.gamegod_lastgame_result });
		// The end scene loads between 178 and 180 s after the time-up checks.
		game.Do("wait 178");
		Assert.Equal("main v0 r0", Engine.SceneName);
		game.Do("wait 2");
		Assert.Equal("end v0 r0", Engine.SceneName);
		// Loading the title again shows the level and stage raised to 1 and the career history.
		game.Do("load start v0 r0");
		game.Do("wait 1.5");
		Assert.Equal(1, game_manager.gamegod_my_level);
		Assert.Equal(1, game_manager.gamegod_current_stage_level);
		shown = game.Show();
		Assert.Contains("Text_historical_data:  1: 1.00", shown);
		Assert.Contains("Battle Stage = 1", shown);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void AStage9SaveIsADuelToTheEndWithMapAndCareer() {
		var game = Duel(stage: 9);
		GameMaster master = Launch.Script<GameMaster>("GameMaster"), master2 = Launch.Script<GameMaster>("GameMaster2");
		// Starting at 498 puts time up within the 3 s wait, so one wait shows the map and counts
		// the game.
		master.game_time_step = master2.game_time_step = 498;
		game.Do("wait 3");
		Assert.True(master.GetComponent<LineRenderer>().enabled);
		Assert.Equal(1, game_manager.gamegod_game_num);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void ASunkPlayerAgainstAnEnemyUnder20HpLoses() {
		// The magic word is passed to the title screen as written.
		var game = Duel(0, "short");
		ship_navigate me = Ship("myyamato");
		Ship("enemyyamato").ship_HP = 15f;
		game.Do("wait 36");
		enemy_houdan shell = Shells(0)[0];
		for (float y = 0f, was = -1f; !(y < was && y < 9f); was = y, y = shell.transform.position.y) game.Do("wait 0.04");
		me.transform.position = new Vector3(shell.transform.position.x, 0f, shell.transform.position.z);
		game.Do("wait 0.2");
		Assert.True(me.ship_HP < 0f);
		// This waits until the game clock reaches 61 s, however long the shell loop took, before
		// the result is read.
		game.Do("wait " + (61f - Time.time));
		Assert.Equal("You Lose", Launch.Script<GameMaster>("GameMaster").ui_text_gameresult.text);
		// One loss, one loss by sinking, no draw and a last result of -1 are expected.
		Assert.Equal(new[] { 1, 1, 0, -1 }, new[] { game_manager.gamegod_lose_num, game_manager.gamegod_kolose_num,
			game_manager.gamegod_draw_num, game_manager.gamegod_lastgame_result });
	}

	[Fact]
	public void APlayerSunkWithNoShellOnRecordLosesToo() {
		var game = Duel();
		game.Do("wait 3");
		Ship("myyamato").ship_HP = -5f;  // as a ram leaves it
		game.Do("wait 102");  // the battle ends 100 s after a sinking
		Assert.Equal("You Lose", Launch.Script<GameMaster>("GameMaster").ui_text_gameresult.text);
		Assert.Equal(1, game_manager.gamegod_kolose_num);
	}

	[Fact]
	public void TheCameraFollowsFliesWithTheShellShowsImpactsAndAnswersItsButtonsAndKeys() {
		// The map camera is moved before the scene's Start, so the later zoom check can see where
		// it ends up.
		var game = Duel(atLoad: () => GameObject.Find("Camera_map").transform.position = new Vector3(2000f, -100f, 2000f));
		ship_navigate me = Ship("myyamato"), enemy = Ship("enemyyamato");
		var cam = Launch.Script<CameraControl>("Main Camera");
		Transform view = cam.transform;
		Assert.Equal(2, cam.camera_mode);
		Assert.InRange(Vector3.Distance(view.position, me.transform.position), 40f, 140f);
		// A dot product of 1 between the camera's forward and the unit direction to the fire
		// target means it looks straight at that target.
		Assert.Equal(1f, Vector3.Dot(view.forward, (me.g_fire_target.transform.position - view.position).normalized), 3);
		game.Do("wait 15");
		game.Do("press myyamato OnFireButton");
		game.Do("wait 2.8");
		Assert.Equal(3, cam.camera_mode);
		Vector3 from = view.position;
		game.Do("wait 1");
		// In the shell-following mode the camera covers about 100 m in one second, rising and
		// closing on the first target position by more than 90 m.
		Assert.InRange(Vector3.Distance(from, view.position), 95f, 105f);
		Assert.True(view.position.y > from.y && Vector3.Distance(view.position, cam.initial_fire_target_position) < Vector3.Distance(from, cam.initial_fire_target_position) - 90f);
		game.Do("wait 12");
		Assert.Equal(2, cam.camera_mode);
		// the computer's shot falls near the player's ship
		enemy.myship_chakudan_view_enable = 1;
		game.Do("wait 0.1");
		enemy.myship_chakudan_view_enable = 0;
		Assert.Equal(10, cam.camera_mode);
		Assert.InRange(Camera.main.fieldOfView, 10f, 20f);
		game.Do("wait 5");
		Assert.Equal(2, cam.camera_mode);
		game.Do("press Main Camera OnZoomButton");
		Vector3 map = GameObject.Find("Camera_map").transform.position;  // the map camera's place, 5000 up
		// The zoom adds 5000 to the height only: -100+5000=4900, with x and z kept at 2000.
		Assert.True(map.x == 2000f && map.y == 4900f && map.z == 2000f);
	}

	[Fact]
	public void TheComputersTurnAcrossNorthEndsAtItsTarget() {
		var game = Duel();
		// The level is changed after Duel, so the enemy's level-2 steering fields set below take
		// effect in the running duel.
		game_manager.gamegod_my_level = 1;
		ship_navigate enemy = Ship("enemyyamato");
		// The helper writes non-public instance fields of the enemy's ship_navigate by reflection.
		void set(string field, object value) { typeof(ship_navigate).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(enemy, value); }
		enemy.transform.rotation = Quaternion.Euler(0f, 10f, 0f);
		set("level2_steering_time", 60f);
		set("level2_steering_target_angle", -20f);  // 340, to port across 0
		set("level2_anglechange_ena", 1);
		game.Do("wait 40");
		// Starting from a heading of 10 and aiming at 340, the enemy should end near 340, having
		// turned to port across north rather than the long way round.
		Assert.InRange(enemy.transform.eulerAngles.y, 320f, 350f);
	}

	/// <summary>
	/// Side 1 shells are the player's.
	/// </summary>
	static System.Collections.Generic.List<enemy_houdan> MyShells() { return Shells(1); }

	static System.Collections.Generic.List<enemy_houdan> Shells(int side) {
		// Shells are found by their enemy_houdan component among the scene objects.
		return Engine.SceneObjects.Select(o => o.GetComponent<enemy_houdan>()).Where(h => h != null && h.myship_identify == side).ToList();
	}

	static ship_navigate Ship(string name) { return Launch.Script<ship_navigate>(name); }
}
