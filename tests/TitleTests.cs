// The title "start v0 r0" played through the host: one test per job of the start screen.
using System.Globalization;
using GameHost;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class TitleTests {
	/// <summary>
	/// Name of the object holding the title control; every handler press is sent to it.
	/// </summary>
	const string Title = "game_start_control";

	/// <summary>
	/// Returns the whole screen text right after the press, so assertions read what that handler
	/// produced.
	/// </summary>
	static string Press(Player game, string handler) { game.Do("press " + Title + " " + handler); return game.Show(); }
	/// <summary>
	/// activeSelf reads the object's own flag, whatever its parents' state.
	/// </summary>
	static bool Active(string name) { return GameObject.Find(name).activeSelf; }
	/// <summary>
	/// Panels here are hidden by moving them away, such as 10000 up or 2000 left, and shown by
	/// moving them to the origin, so tests compare local positions.
	/// </summary>
	static Vector3 At(string name) { return GameObject.Find(name).transform.localPosition; }
	static bool Lit(string name) { return Launch.Script<Image>(name).enabled; }
	static game_start_control Control() { return Launch.Script<game_start_control>(Title); }

	/// <summary>A save file holding a torpedo stock (the pair "40"/"43"), and the save marker if asked.</summary>
	static string SavedStock(int stock, bool marker) {
		// Launching on the new save makes the PlayerPrefs writes below go into it, and later
		// launches reopen it.
		string save = Launch.NewSave();
		Launch.Game(save);
		// The second key is written as 6298 minus the stock, the same pairing a fresh battle start
		// leaves (168 and 6130).
		PlayerPrefs.SetInt("40", stock); PlayerPrefs.SetInt("43", 6298 - stock);
		if (marker) PlayerPrefs.SetString("check", "BOB_SAVEDATA_READY");
		return save;
	}

	/// <summary>A save file holding what a first launch wrote after the given commands.</summary>
	static string SavedAfter(params string[] commands) {
		// The commands run in order on a first launch of a fresh save; the caller then relaunches
		// the save to see what was written.
		string save = Launch.NewSave();
		Player game = Launch.Game(save);
		foreach (string c in commands) game.Do(c);
		return save;
	}

	[Fact]
	public void LaunchShowsTheTitleTheStockAndContinueOnlyWithASave() {
		Player game = Launch.Game();
		string shown = game.Show();
		// A first launch shows level 1, a stock of 200 and no Continue button.
		Assert.Contains("Text_bonus_stage_title: BATTLESHIP | STRIKES BACK |  LEVEL = 1", shown);
		Assert.Contains("text_your_current_shells_number: 200", shown);
		Assert.False(Active("button_CONTINUE"));

		Assert.Contains("text_your_current_shells_number: 150", Launch.Game(SavedStock(150, true)).Show());
		Assert.True(Active("button_CONTINUE"));
	}

	[Fact]
	public void AJapaneseMachineGetsJapaneseLabels() {
		// The culture is put back in finally so later tests still see English labels even if an
		// assertion fails.
		CultureInfo was = CultureInfo.CurrentUICulture;
		try {
			CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
			string shown = Launch.Game().Show();
			Assert.Contains("button_NEWGAME/Text: 新規スタート", shown);
			Assert.Contains("Text_bonus_stage_title: 戦艦の逆襲 | 「空母部隊壊滅」 |  レベル = 1", shown);
			Assert.Contains("text_buy_panel_explanation: 潜水艦用魚雷ショップ", shown);
			Assert.DoesNotContain("STRIKES BACK", shown);
		} finally { CultureInfo.CurrentUICulture = was; }
	}

	[Fact]
	public void NewGameTakesANameAndOneShipAndAsksFirstWhenASaveExists() {
		Player game = Launch.Game();
		Press(game, "OnNewGameButtonPush");
		Assert.Equal(Vector3.zero, At("Panel_initial_game_input"));
		Assert.True(Active("InputField_NAMEINPUT"));
		game.Do("type InputField_NAMEINPUT Bob");
		// The wait gives the screen time to pick up the typed name.
		game.Do("toggle Toggle_myship_iowa on");
		game.Do("wait 1.2");
		Assert.Contains("text_yourname: Bob", game.Show());
		// Ticking one ship unticks the other, and myship_select follows: 1 for the iowa toggle, 0
		// for the yamato one.
		Assert.False(Launch.Script<Toggle>("Toggle_myship_yamato").isOn);
		Assert.Equal(1, Control().myship_select);
		game.Do("toggle Toggle_myship_yamato on");
		game.Do("wait 0.3");
		Assert.False(Launch.Script<Toggle>("Toggle_myship_iowa").isOn);
		Assert.Equal(0, Control().myship_select);
		Press(game, "OnReturnInitialSet");
		Assert.Equal(10000f, At("Panel_initial_game_input").y);

		// A save written by starting a battle counts as existing, so New Game opens the alarm
		// panel first and keeps the input hidden; cancel moves the alarm away, and OK hides it and
		// opens the input.
		string save = SavedAfter("press " + Title + " OnStartGame");
		game = Launch.Game(save);
		Press(game, "OnNewGameButtonPush");
		Assert.Equal(Vector3.zero, At("alarm_panel"));
		Assert.Equal(10000f, At("Panel_initial_game_input").y);
		Press(game, "OnNewGameButtonCancelPush");
		Assert.Equal(3000f, At("alarm_panel").y);
		Press(game, "OnNewGameButtonPush");
		Press(game, "OnNewGameButtonOKPush");
		Assert.Equal(3000f, At("alarm_panel").y);
		Assert.Equal(Vector3.zero, At("Panel_initial_game_input"));
	}

	[Fact]
	public void ContinueLoadsWhatTheLastGameSaved() {
		string save = SavedAfter("press " + Title + " OnNewGameButtonPush", "type InputField_NAMEINPUT Bob",
			"toggle Toggle_myship_iowa on", "wait 1.2", "press " + Title + " OnStartGame");
		Player game = Launch.Game(save);
		// Launching does not load the saved ship; only the continue handler does.
		Assert.Equal(0, game_manager.gamegod_myship_select);
		string shown = Press(game, "OnContinueGameStart");
		Assert.Contains("Text_current_mydata: PLAYER : Bob ", shown);
		Assert.Contains("my battleship(2) = 1", shown);
		Assert.Contains("Text_level1_mydata: No L1 Battle", shown);
		Assert.Equal("Bob", game_manager.gamegod_myname);
		Assert.Equal(1, game_manager.gamegod_myship_select);
		Assert.Equal(2, game_manager.gamegod_startmode);
		Assert.Equal(168 + 32, game_manager.gamegod_total_houdan_stock); // the unfinished battle's load comes back
	}

	[Fact]
	public void StartingABattleTakesTorpedoesFromTheStockSavesAndLoadsTheBattle() {
		Player game = Launch.Game();
		Press(game, "OnNewGameButtonPush");
		Press(game, "OnStartGame");
		Assert.Equal("main v0 r0", Engine.SceneName);
		// From the default 200, 32 torpedoes go into the battle and 168 stay, written under keys
		// 40, 43 and 41 along with the save marker, and 20 under key 140.
		Assert.Equal(32, game_manager.gamegod_this_battle_houdan);
		Assert.Equal(168, game_manager.gamegod_total_houdan_stock);
		Assert.Equal(new[] { 168, 6130, 32 }, new[] { PlayerPrefs.GetInt("40"), PlayerPrefs.GetInt("43"), PlayerPrefs.GetInt("41") });
		Assert.Equal("BOB_SAVEDATA_READY", PlayerPrefs.GetString("check"));
		Assert.Equal(20, PlayerPrefs.GetInt("140"));

		// With only 20 in stock, all 20 go into the battle and the stock drops to 0.
		game = Launch.Game(SavedStock(20, false));
		Press(game, "OnStartGame");
		Assert.Equal(new[] { 20, 0 }, new[] { game_manager.gamegod_this_battle_houdan, game_manager.gamegod_total_houdan_stock });

		game = Launch.Game();
		Press(game, "OnNewGameButtonPush");
		// The secret name opens the magic-word field, and houdan0 sets the stock to 0, as houdan33
		// sets it to 33 in the magic-word test.
		game.Do("type InputField_NAMEINPUT 72sdo89xqsspioy8");
		game.Do("wait 1.1");
		game.Do("type InputField_magicword houdan0");
		game.Do("wait 1.1");
		// Video privilege 0 then brings 24 torpedoes into a battle with an empty stock and is used
		// up, back to 0.
		Press(game, "On_AdsVideoPlay0");
		Press(game, "OnStartGame");
		Assert.Equal(new[] { 24, 0, 0 }, new[] { game_manager.gamegod_this_battle_houdan, game_manager.gamegod_total_houdan_stock, game_manager.gamegod_ads_privilege0 });
		Assert.Equal("main v0 r0", Engine.SceneName);
	}

	[Fact]
	public void ManualAndExplanationOpenAndClose() {
		Player game = Launch.Game();
		Press(game, "OnManualButton");
		// The manual shows a waiting image and a return button, and the return handler deactivates
		// both.
		Assert.True(Active("Image_wait_transfer") && Active("button_manual_return"));
		Press(game, "OnManulaReturnButton");
		Assert.False(Active("Image_wait_transfer") || Active("button_manual_return"));
		Press(game, "OnExplanationPanelON");
		Assert.Equal(Vector3.zero, At("explanation_panel"));
		Press(game, "OnExplanationPanelOFF");
		Assert.Equal(-2000f, At("explanation_panel").x);
	}

	[Fact]
	public void DataDisplayShowsTheSubmarineBattleHistory() {
		// The save records one started bonus battle with no win, which the history lines read
		// back.
		string save = SavedAfter("press " + Title + " OnNewGameButtonPush", "press " + Title + " On_Bonus_Stage1_start");
		PlayerPrefs.SetInt("70", 2);  // two duels at level 1 for 15 win points
		PlayerPrefs.SetInt("71", 15);
		Player game = Launch.Game(save);
		Press(game, "OnContinueGameStart");
		string shown = Press(game, "OnDataDisplay");
		// 15 points over 2 battles gives an average of 7.5.
		Assert.Contains("Ave WinPnt : 7.5", shown);
		Assert.Contains("Text_bonus_result_history: HISTORY of Submarine Battle:  |  |    TOTAL  BATTLE NUMBER = 1  , TOTAL  BATTLE WIN NUMBER = 0", shown);
		Assert.Contains("LEVEL1 BATTLE NUMBER = 1  , LEVEL1 BATTLE WIN NUMBER = 0", shown);
		Assert.Equal(new Vector3(0f, 3f, 0f), At("Panel_data_display"));
		Press(game, "OnReturnDataDisplay");
		Assert.Equal(10000f, At("Panel_data_display").y);
	}

	[Fact]
	public void TheShopSlidesInAndOutAndShowsTheStock() {
		Player game = Launch.Game();
		Press(game, "OnNewGameButtonPush");
		Press(game, "OnPurchaseShellsButton");
		// One second lets the panel finish sliding to y = 0 before its position is read; leaving
		// slides it to -2070.
		game.Do("wait 1");
		Assert.Equal(0f, At("purchase_panel").y);
		Assert.Contains("text_your_current_shells_number: 200", game.Show());
		Press(game, "OnExitPurchaseShellButon");
		game.Do("wait 1");
		Assert.Equal(-2070f, At("purchase_panel").y);
	}

	[Fact]
	public void AWatchedVideoLightsItsPrivilegeAndASkippedOrFailedOneSaysSo() {
		Player game = Launch.Game();
		Press(game, "OnAdsDisplay");
		Assert.Equal(new Vector3(0f, 11f, 0f), At("Panel_ads_video"));
		// Advertisement.outcome decides how the next video ends, so each case sets it first.
		Advertisement.outcome = ShowResult.Skipped;
		Assert.Contains("Text_ui_text_ads_wait_message: Video Play was skipped.  |  You cannot get Rescue Ability", Press(game, "On_AdsVideoPlay1"));
		Advertisement.outcome = ShowResult.Failed;
		Assert.Contains("Text_ui_text_ads_wait_message: Video Play was failed.  |  Please Retry Later", Press(game, "On_AdsVideoPlay1"));
		// Video i lights green image i + 1, so the failed play of video 1 leaves image 2 dark.
		Assert.False(Lit("Image_ads_privilege_green2"));
		Advertisement.outcome = ShowResult.Finished;
		// Finishing all five videos clears the wait message and lights all five privilege images.
		for (int i = 0; i < 5; i++) Press(game, "On_AdsVideoPlay" + i);
		string shown = game.Show();
		Assert.DoesNotContain("Text_ui_text_ads_wait_message", shown);
		Assert.Contains("Text_ads_privilege_status2: You already have this Function", shown);
		for (int i = 1; i <= 5; i++) Assert.True(Lit("Image_ads_privilege_green" + i));
		Press(game, "OnReturnAdsDisplay");
		Assert.Equal(10000f, At("Panel_ads_video").y);
		Assert.Equal(2, game_manager.gamegod_bonus_nextgame_stage);
	}

	[Fact]
	public void ATicketOrPrivilegeFourOpensTheBonusStage() {
		Player game = Launch.Game();
		// The cover stays over the bonus button until a ticket or privilege 4 is held.
		Assert.True(Lit("Image_bonus_stage1_cover"));
		game_manager.gamegod_ticket_to_bonus_stage = 72; // as a won battle leaves it
		// A short wait lets the screen see the ticket and drop the cover.
		game.Do("wait 0.1");
		Assert.False(Lit("Image_bonus_stage1_cover"));
		Press(game, "On_Bonus_Stage1_start");
		Assert.Equal("bonus_battle_1", Engine.SceneName);
		// Opening the bonus stage spends the whole ticket and loads a battle like the main
		// level's: stage 20, 32 torpedoes, 168 left and slots 0 and 5, with 1 under key 143.
		Assert.Equal(0, game_manager.gamegod_ticket_to_bonus_stage);
		Assert.Equal(new[] { 20, 32, 168 }, new[] { game_manager.gamegod_bonus_stage, game_manager.gamegod_this_battle_houdan, PlayerPrefs.GetInt("40") });
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 1, 0, 0 }, game_manager.gamegod_carrier_enable);
		Assert.Equal(1, PlayerPrefs.GetInt("143"));

		game = Launch.Game();
		Press(game, "OnAdsDisplay");
		// With privilege 4 instead, the bonus stage opens at 22 with all eight ships, spends the
		// privilege and writes 1 under key 145.
		Press(game, "On_AdsVideoPlay4");
		Press(game, "OnReturnAdsDisplay");
		Assert.False(Lit("Image_bonus_stage1_cover"));
		Press(game, "On_Bonus_Stage1_start");
		Assert.Equal(new[] { 22, 0, 1 }, new[] { game_manager.gamegod_bonus_stage, game_manager.gamegod_ads_privilege4, PlayerPrefs.GetInt("145") });
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 1 }, game_manager.gamegod_carrier_enable);
	}

	[Fact]
	public void TheSecretNameOpensTheMagicWordsAndTheyTakeEffect() {
		string save = SavedStock(150, true);
		Player game = Launch.Game(save);
		Press(game, "OnNewGameButtonPush");
		Press(game, "OnNewGameButtonOKPush");
		// After the secret name the name field is emptied, no player name is shown and the
		// magic-word field opens.
		game.Do("type InputField_NAMEINPUT 72sdo89xqsspioy8");
		game.Do("wait 1.1");
		Assert.True(Active("InputField_magicword"));
		Assert.Equal("", Launch.Script<InputField>("InputField_NAMEINPUT").text);
		Assert.DoesNotContain("text_yourname", game.Show());
		game.Do("type InputField_magicword houdan33");
		game.Do("wait 1");
		Assert.Contains("text_your_current_shells_number: 33", game.Show());
		// japanese switches the labels to Japanese while keeping the stock of 33.
		game.Do("type InputField_magicword japanese");
		game.Do("wait 1.5");
		Assert.Contains("Text_total_houdan_num: 魚雷総所持数: 33", game.Show());
		// destroy answers "done" and erases the save, so relaunching it shows the fresh stock of
		// 200 and no Continue.
		game.Do("type InputField_magicword destroy");
		game.Do("wait 1");
		Assert.Equal("done", Launch.Script<InputField>("InputField_magicword").text);
		Assert.Contains("text_your_current_shells_number: 200", Launch.Game(save).Show());
		Assert.False(Active("button_CONTINUE"));
	}

	[Fact]
	public void ExitEndsTheProgram() {
		Player game = Launch.Game();
		// Quit stays false until the exit handler runs.
		Assert.False(game.Quit);
		game.Do("press " + Title + " OnExitGame");
		Assert.True(game.Quit);
	}
}
