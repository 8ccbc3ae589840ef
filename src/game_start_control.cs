/*
 * Runs the title and pre-battle menu scene. Start looks up every UI object by name, relabels
 * buttons for the language in game_manager.gamegod_systemlanguage, and branches on the static
 * game_manager.gamegod_startmode: mode 1 resets all record fields and waits on the title cover,
 * while mode 2 processes the battle that just ended and shows the player's record. Button handlers
 * move panels on and off screen through localPosition, start a new or saved game, and hand control
 * to a battle scene through OnStartGame or On_Bonus_Stage1_start. Update polls the shared
 * game_manager fields on timers to refresh texts, pulse buttons, slide the shop panel and react to
 * the rewarded-ad status. Progress is kept in PlayerPrefs under numeric string keys, written by
 * OnParameterSave and OnSaveTotalHoudanStock and read back by OnParameterLoad and by the stock
 * check in Start and OnContinueGameStart.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Apart from menu flags, timers and panel positions, the class keeps no game state of its own.
/// Every result, counter and setting lives in static fields of game_manager, so whatever this class
/// leaves there is what the battle scene and the next run of Start will see.
/// </summary>
public class game_start_control : MonoBehaviour {
	/// <summary>
	/// Start reassigns every public UI reference below by looking up its scene object by name, so
	/// values set in the Inspector are replaced. If a scene object is renamed, GameObject.Find
	/// returns null and the chained GetComponent call throws NullReferenceException.
	/// </summary>
	public  GameObject g_game_management;
	public  Button 	   ui_button_newgame;
	public  Button 	   ui_button_continue;
	public  Button 	   ui_button_startgame;
	public  Button 	   ui_button_manual;
	public  Button 	   ui_button_manual_return;
	public  Button 	   ui_button_alarm_back;
	public  Button 	   ui_button_alarm_ok;
	public  Button 	   ui_button_explanation;
	public  Button 	   ui_button_explanation_back;
	public  InputField ui_inputfield_nameinput;
	public  InputField ui_inputfield_magicword;
	public  Toggle	   ui_toggle_myship_yamato;
	public  Toggle	   ui_toggle_myship_iowa;
	public  Text	   ui_text_yourname;
	public  Text	   ui_text_beginner;
	public  Text	   ui_text_profinent;
	public  Text	   ui_text_master;
	public  Text	   ui_text_beginner_ship;
	public  Text	   ui_text_profinent_ship;
	public  Text	   ui_text_master_ship;
	public  Text	   ui_text_enter_information;
	public  Text	   ui_text_1st_battle;
	public  Text	   ui_text_2nd_battle;
	public  Text	   ui_text_3rd_battle;
	public  Text	   ui_text_current_mydata;
	public  Text	   ui_text_current_mydata2;
	public  Text	   ui_text_current_mydata3;
	public  Text	   ui_text_historical_data;
	public  Text	   ui_text_level1_mydata;
	public  Text	   ui_text_level2_mydata;
	public  Text	   ui_text_level3_mydata;
	public  Text	   ui_text_total_houdan_num;
	public  Text	   ui_text_this_battle_houdan_num;
	public  Text	   ui_text_explanation_purchase;
	public  Text	   ui_text_free_shell_explanation;
	public  Text	   ui_text_alarm_explanation;
	public  Text	   ui_text_explanation_long_jp;
	public  Text	   ui_text_explanation_long_en;
	public  Text	   ui_text_ads_wait_message;
	
	public  Text	   ui_text_rescue_status1;
	public  Text	   ui_text_rescue_status2;
	public  Text	   ui_text_rescue_status3;
	public  Text	   ui_text_rescue_status4;
	public  Text	   ui_text_rescue_status5;
	
	public  Text	   ui_text_ads_privilege_name1;
	public  Text	   ui_text_ads_privilege_name2;
	public  Text	   ui_text_ads_privilege_name3;
	public  Text	   ui_text_ads_privilege_name4;
	public  Text	   ui_text_ads_privilege_name5;
	
	public  Text	   ui_text_ads_privilege_explanation1;
	public  Text	   ui_text_ads_privilege_explanation2;
	public  Text	   ui_text_ads_privilege_explanation3;
	public  Text	   ui_text_ads_privilege_explanation4;
	public  Text	   ui_text_ads_privilege_explanation5;
	
	public  Text	   ui_text_ads_title;
	public  Text	   ui_text_bonus_stage_detail_explanation;
	public  Text	   ui_text_bonus_stage_title;
	public  Text	   ui_text_bonus_result_history;

	
	public  Image	   ui_image_beginner;
	public  Image	   ui_image_profinent;
	public  Image	   ui_image_master;
	public  Image	   ui_image_game_history_back;
	public  Image	   ui_iowa_side_sprite;
	public  Image	   ui_yamato_side_sprite;
	public  Image	   ui_image_select_box;
	public  Image	   ui_image_cover;
	public  Image	   ui_image_wait_transfer;
	public  Image	   ui_iowa_side_sprite2;
	public  Image	   ui_yamato_side_sprite2;
	public  Image	   ui_image_game_start;
	public  Image	   ui_image_wellato_logo;
	public  Image	   ui_image_cover_japanese;
	public  Image	   ui_image_wait_transfer_japanese;
	public  Image	   ui_image_alpha_cover;
	public  Image	   ui_image_delta_cover;
	public  Image	   ui_image_omega_cover;
	public  Image	   ui_image_ads_cover;
	
	public  Image	   ui_image_green_light1;
	public  Image	   ui_image_green_light2;
	public  Image	   ui_image_green_light3;
	public  Image	   ui_image_green_light4;
	public  Image	   ui_image_green_light5;
	
	public  Image	   ui_image_red_light1;
	public  Image	   ui_image_red_light2;
	public  Image	   ui_image_red_light3;
	public  Image	   ui_image_red_light4;
	public  Image	   ui_image_red_light5;
	
	public  Image	   ui_image_ads_unit1_cover;
	public  Image	   ui_image_ads_unit2_cover;
	public  Image	   ui_image_ads_unit3_cover;
	public  Image	   ui_image_ads_unit4_cover;
	public  Image	   ui_image_ads_unit5_cover;
	
	public  Image	   ui_image_ads_privilege_green1;
	public  Image	   ui_image_ads_privilege_green2;
	public  Image	   ui_image_ads_privilege_green3;
	public  Image	   ui_image_ads_privilege_green4;
	public  Image	   ui_image_ads_privilege_green5;
		
	public  Image	   ui_image_bonus_stage1_cover;
	public  Image	   ui_image_bonus_stage2_cover;
	public  Image	   ui_image_title_black_back;
	
	public  GameObject g_ui_purchase_panel;
	public  GameObject g_ui_alarm_panel;
	public  GameObject g_ui_explanation_panel;
	public  GameObject g_ui_panel_initial_game_input;	
	public  GameObject g_ui_panel_data_display;
	public	GameObject g_ui_panel_ads_video;
	public  GameObject g_ui_panel_title_display;
	public  GameObject g_ui_panel_top_display;
	

	/// <summary>
	/// Both ship fields hold 0 or 1. The toggle code in Update keeps them opposite during a new
	/// game. The post-battle path in Start draws the enemy at random, so both can end up equal
	/// there. OnStartGame and On_Bonus_Stage1_start copy both into game_manager before loading a
	/// battle scene.
	/// </summary>
	public int myship_select;
	public int enemyship_select;
	/// <summary>
	/// battle_stage is the level index, 0 to 2. It positions the select box and picks which stage
	/// cover is hidden. It is set by the post-battle path in Start, by OnContinueGameStart and by
	/// OnReturnAdsDisplay. In a fresh new game it keeps its default of 0.
	/// </summary>
	public int battle_stage;
	/// <summary>
	/// manual_display_mode is 1 while the manual overlay should be shown. manual_display_mode_ena
	/// starts at 1 and is set to 0 by the battle launch handlers, after which Update no longer
	/// touches the overlay or its return button.
	/// </summary>
	public int manual_display_mode;
	public int manual_display_mode_ena;
	/// <summary>
	/// When 0, Update skips the name and magic-word polling, the record refresh and the shop panel
	/// movement. The title cover runs with 0. OnNewGameStart, OnContinueGameStart and the
	/// post-battle path of Start switch it to 1.
	/// </summary>
	public int input_selection_enable;
	
	public AudioSource sound_title_music;
	public AudioSource sound_acknoledge;
	
	
	
	/// <summary>
	/// ui_timer drives a one-second tick and ui_timer2 a quarter-second tick. Each is reset only
	/// inside its input-enabled block, so both keep growing while input is disabled and fire on the
	/// first frame after input is enabled.
	/// </summary>
	private float ui_timer;
	private float ui_timer2;
	/// <summary>
	/// all_time accumulates elapsed seconds and feeds the cosine that pulses the start and bonus
	/// button colours.
	/// </summary>
	private float all_time;
	/// <summary>
	/// OnCreateHistoricalData writes these three averages. The record text in Update does not read
	/// them; it computes its own local recent_5 and recent_10 with an extra division by 10.
	/// </summary>
	private float recent_5_winpoint_average;
	private float recent_7_winpoint_average;
	private float recent_10_winpoint_average;
	/// <summary>
	/// ui_shoppanel_move_status is 0 while the shop panel is parked at y = -2070, 1 while it rises,
	/// 2 while it is open at y = 0, and 3 while it falls. ui_shoppanel_position_y is the value
	/// Update writes into the panel's localPosition.y.
	/// </summary>
	private float ui_shoppanel_move_timer;
	private float ui_shoppanel_position_y;
	private int ui_shoppanel_move_status;

	/// <summary>
	/// These are the on-screen local positions of three panels and the far-away position used to
	/// hide them. The panels are never deactivated, only moved, so they stay active and reachable
	/// by GetComponent.
	/// </summary>
	private Vector3 ui_panel_initial_game_input_position;
	private Vector3 ui_panel_data_display_position;
	private Vector3 ui_panel_ads_video_position;
	private Vector3 ui_panel_off_display;
	
	/// <summary>
	/// Set to 1 by OnAdsDisplay and to 0 by OnReturnAdsDisplay. Update reads the ad status only
	/// while it is 1, and otherwise moves the ads panel off screen on every frame.
	/// </summary>
	private int ads_video_panel_display_enable;
	
	/// <summary>
	/// Update sets bonus_stage_1_enable to 1 when a bonus ticket or the fifth ad privilege is
	/// present. Only Start sets it back to 0, so once set it stays on for the life of this
	/// component. bonus_stage_2_enable is only initialised.
	/// </summary>
	private int bonus_stage_1_enable;
	private int bonus_stage_2_enable;
	
	// Use this for initialization
	void Start () {
		// This needs at least two AudioSource components on this GameObject, and their component
		// order decides which one is the title music (index 0) and which is the click sound (index
		// 1). With fewer than two, the indexing throws.
		AudioSource[] sounds;
		sounds = GetComponents<AudioSource>();
		sound_title_music = sounds[0];
		sound_acknoledge = sounds[1];
		
		// GameObject.Find returns only active objects. That is why every lookup runs here, before
		// the SetActive(false) calls further down. A lookup moved after those calls, or an object
		// left inactive in the scene, yields null, and the chained GetComponent throws.
		g_game_management = GameObject.Find("Game_Management_Object");
		g_ui_purchase_panel			 =	GameObject.Find("purchase_panel");
		g_ui_alarm_panel			 =	GameObject.Find("alarm_panel");
		g_ui_explanation_panel		 =	GameObject.Find("explanation_panel");
		g_ui_panel_initial_game_input=	GameObject.Find("Panel_initial_game_input");
		g_ui_panel_data_display		 =	GameObject.Find("Panel_data_display");
		g_ui_panel_ads_video		 =	GameObject.Find("Panel_ads_video");	
		g_ui_panel_title_display	 =	GameObject.Find("Panel_title_display");
		g_ui_panel_top_display		 = 	GameObject.Find("Panel_top_display");
		ui_image_select_box			 =	GameObject.Find("Image_select_box").GetComponent<Image>();

		ui_button_newgame			 = 	GameObject.Find("button_NEWGAME").GetComponent<Button>();
		ui_button_continue			 = 	GameObject.Find("button_CONTINUE").GetComponent<Button>();
		ui_button_startgame			 = 	GameObject.Find("button_STARTGAME").GetComponent<Button>();
		ui_button_manual			 = 	GameObject.Find("button_manual").GetComponent<Button>();
		ui_button_manual_return		 = 	GameObject.Find("button_manual_return").GetComponent<Button>();
		ui_button_alarm_ok			 = 	GameObject.Find("button_ok").GetComponent<Button>();
		ui_button_alarm_back		 = 	GameObject.Find("button_back").GetComponent<Button>();
		ui_button_explanation		 = 	GameObject.Find("button_explanation").GetComponent<Button>();
		ui_button_explanation_back	 =  GameObject.Find("button_explanation_back").GetComponent<Button>();

		ui_toggle_myship_yamato		 =	GameObject.Find("Toggle_myship_yamato").GetComponent<Toggle>();
		ui_toggle_myship_iowa		 =	GameObject.Find("Toggle_myship_iowa").GetComponent<Toggle>();
		ui_inputfield_nameinput		 = 	GameObject.Find("InputField_NAMEINPUT").GetComponent<InputField>();
		ui_inputfield_magicword		 = 	GameObject.Find("InputField_magicword").GetComponent<InputField>();
		
		ui_text_yourname			 = 	GameObject.Find("text_yourname").GetComponent<Text>();
		ui_text_master				 =	GameObject.Find("Text_master").GetComponent<Text>();
		ui_text_profinent			 =	GameObject.Find("Text_profinent").GetComponent<Text>();
		ui_text_beginner			 =  GameObject.Find("Text_beginner").GetComponent<Text>();
		ui_text_master_ship			 =	GameObject.Find("Text_master_ship").GetComponent<Text>();
		ui_text_profinent_ship		 =	GameObject.Find("Text_profinent_ship").GetComponent<Text>();
		ui_text_beginner_ship		 =  GameObject.Find("Text_beginner_ship").GetComponent<Text>();		
		ui_text_1st_battle			 =	GameObject.Find("Text_1st_battle").GetComponent<Text>();
		ui_text_2nd_battle			 =	GameObject.Find("Text_2nd_battle").GetComponent<Text>();
		ui_text_3rd_battle			 =	GameObject.Find("Text_3rd_battle").GetComponent<Text>();
		
		ui_text_current_mydata		 =  GameObject.Find("Text_current_mydata").GetComponent<Text>();
		ui_text_current_mydata2		 =  GameObject.Find("Text_current_mydata2").GetComponent<Text>();
		ui_text_current_mydata3		 =  GameObject.Find("Text_current_mydata3").GetComponent<Text>();
		ui_text_historical_data		 =  GameObject.Find("Text_historical_data").GetComponent<Text>();
		ui_text_level1_mydata		 =  GameObject.Find("Text_level1_mydata").GetComponent<Text>();
		ui_text_level2_mydata		 =  GameObject.Find("Text_level2_mydata").GetComponent<Text>();
		ui_text_level3_mydata		 =  GameObject.Find("Text_level3_mydata").GetComponent<Text>();
		ui_text_total_houdan_num	 = 	GameObject.Find("Text_total_houdan_num").GetComponent<Text>();
		ui_text_this_battle_houdan_num = GameObject.Find("Text_this_battle_houdan_num").GetComponent<Text>();
		
		ui_text_explanation_purchase =	GameObject.Find("Text_explanation_purchase").GetComponent<Text>();
		ui_text_enter_information	 =	GameObject.Find("Text_enter_information").GetComponent<Text>();
		ui_text_free_shell_explanation =	GameObject.Find("Text_free_shell_explanation").GetComponent<Text>();
		ui_text_alarm_explanation	=	GameObject.Find("Text_alarm_explanation").GetComponent<Text>();
		
		ui_text_explanation_long_jp	= GameObject.Find("Text_explanation_long_jp").GetComponent<Text>();
		ui_text_explanation_long_en	= GameObject.Find("Text_explanation_long_en").GetComponent<Text>();
		ui_text_bonus_result_history = GameObject.Find("Text_bonus_result_history").GetComponent<Text>();
		
		ui_image_cover			=	GameObject.Find("Image_cover").GetComponent<Image>();
		ui_image_beginner		=	GameObject.Find("Image_beginner").GetComponent<Image>();
		ui_image_profinent		=	GameObject.Find("Image_profinent").GetComponent<Image>(); 
		ui_image_master			=	GameObject.Find("Image_master").GetComponent<Image>();
		ui_image_game_history_back	=	GameObject.Find("Image_game_history_back").GetComponent<Image>();
		ui_yamato_side_sprite	=	GameObject.Find("Image_yamato_side").GetComponent<Image>();
		ui_iowa_side_sprite		=	GameObject.Find("Image_iowa_side").GetComponent<Image>();
		ui_yamato_side_sprite2	=	GameObject.Find("Image_yamato_side2").GetComponent<Image>();
		ui_iowa_side_sprite2	=	GameObject.Find("Image_iowa_side2").GetComponent<Image>();
		
		ui_image_wait_transfer	=	GameObject.Find("Image_wait_transfer").GetComponent<Image>();
		ui_image_game_start		=	GameObject.Find("Image_game_start").GetComponent<Image>();
		ui_image_wellato_logo	=	GameObject.Find("WellaTo Logo").GetComponent<Image>();
		ui_image_cover_japanese =   GameObject.Find("Image_cover_japanese").GetComponent<Image>();
		ui_image_title_black_back=  GameObject.Find("Image_title_black_back").GetComponent<Image>();
		
		ui_image_wait_transfer_japanese = GameObject.Find("Image_wait_transfer_japanese").GetComponent<Image>();
		ui_image_alpha_cover 	=	GameObject.Find("Image_alpha_cover").GetComponent<Image>();
		ui_image_delta_cover 	=	GameObject.Find("Image_delta_cover").GetComponent<Image>();
		ui_image_omega_cover	=	GameObject.Find("Image_omega_cover").GetComponent<Image>();
		
		ui_image_ads_cover		=   GameObject.Find("Image_ads_cover").GetComponent<Image>();
		
		ui_text_ads_wait_message = GameObject.Find("Text_ui_text_ads_wait_message").GetComponent<Text>();
		
		ui_text_rescue_status1	 = GameObject.Find("Text_ads_privilege_status1").GetComponent<Text>();
		ui_text_rescue_status2	 = GameObject.Find("Text_ads_privilege_status2").GetComponent<Text>();
		ui_text_rescue_status3	 = GameObject.Find("Text_ads_privilege_status3").GetComponent<Text>();
		ui_text_rescue_status4	 = GameObject.Find("Text_ads_privilege_status4").GetComponent<Text>();
		ui_text_rescue_status5	 = GameObject.Find("Text_ads_privilege_status5").GetComponent<Text>();
		
		ui_image_green_light1	 = GameObject.Find("Image_green_light1").GetComponent<Image>();
		ui_image_green_light2	 = GameObject.Find("Image_green_light2").GetComponent<Image>();
		ui_image_green_light3	 = GameObject.Find("Image_green_light3").GetComponent<Image>();
		ui_image_green_light4	 = GameObject.Find("Image_green_light4").GetComponent<Image>();
		ui_image_green_light5	 = GameObject.Find("Image_green_light5").GetComponent<Image>();
		
		ui_image_red_light1	 	 = GameObject.Find("Image_red_light1").GetComponent<Image>();
		ui_image_red_light2	 	 = GameObject.Find("Image_red_light2").GetComponent<Image>();
		ui_image_red_light3	 	 = GameObject.Find("Image_red_light3").GetComponent<Image>();
		ui_image_red_light4	 	 = GameObject.Find("Image_red_light4").GetComponent<Image>();
		ui_image_red_light5	 	 = GameObject.Find("Image_red_light5").GetComponent<Image>();
		
		ui_image_ads_unit1_cover = GameObject.Find("Image_ads_unit1_cover").GetComponent<Image>();
		ui_image_ads_unit2_cover = GameObject.Find("Image_ads_unit2_cover").GetComponent<Image>();
		ui_image_ads_unit3_cover = GameObject.Find("Image_ads_unit3_cover").GetComponent<Image>();
		ui_image_ads_unit4_cover = GameObject.Find("Image_ads_unit4_cover").GetComponent<Image>();
		ui_image_ads_unit5_cover = GameObject.Find("Image_ads_unit5_cover").GetComponent<Image>();
		
		ui_image_ads_privilege_green1 = GameObject.Find("Image_ads_privilege_green1").GetComponent<Image>();
		ui_image_ads_privilege_green2 = GameObject.Find("Image_ads_privilege_green2").GetComponent<Image>();
		ui_image_ads_privilege_green3 = GameObject.Find("Image_ads_privilege_green3").GetComponent<Image>();
		ui_image_ads_privilege_green4 = GameObject.Find("Image_ads_privilege_green4").GetComponent<Image>();
		ui_image_ads_privilege_green5 = GameObject.Find("Image_ads_privilege_green5").GetComponent<Image>();
		
		ui_text_ads_privilege_name1 = GameObject.Find("Text_ads_privilege_name1").GetComponent<Text>();
		ui_text_ads_privilege_name2 = GameObject.Find("Text_ads_privilege_name2").GetComponent<Text>();
		ui_text_ads_privilege_name3 = GameObject.Find("Text_ads_privilege_name3").GetComponent<Text>();
		ui_text_ads_privilege_name4 = GameObject.Find("Text_ads_privilege_name4").GetComponent<Text>();
		ui_text_ads_privilege_name5 = GameObject.Find("Text_ads_privilege_name5").GetComponent<Text>();
		
		ui_text_ads_privilege_explanation1 = GameObject.Find("Text_ads_privilege_explanation1").GetComponent<Text>();
		ui_text_ads_privilege_explanation2 = GameObject.Find("Text_ads_privilege_explanation2").GetComponent<Text>();
		ui_text_ads_privilege_explanation3 = GameObject.Find("Text_ads_privilege_explanation3").GetComponent<Text>();
		ui_text_ads_privilege_explanation4 = GameObject.Find("Text_ads_privilege_explanation4").GetComponent<Text>();
		ui_text_ads_privilege_explanation5 = GameObject.Find("Text_ads_privilege_explanation5").GetComponent<Text>();
		
		ui_text_ads_title = GameObject.Find("Text_ads_title").GetComponent<Text>();
		
		ui_text_bonus_stage_detail_explanation 	= GameObject.Find("Text_bonus_stage_detail_explanation").GetComponent<Text>();
		ui_text_bonus_stage_title = GameObject.Find("Text_bonus_stage_title").GetComponent<Text>();
		ui_image_bonus_stage1_cover = GameObject.Find("Image_bonus_stage1_cover").GetComponent<Image>();
		ui_image_bonus_stage2_cover = GameObject.Find("Image_bonus_stage2_cover").GetComponent<Image>();
		
		// Default selection is the first ship for the player (toggle on, index 0) and the second
		// ship for the enemy (index 1). The manual overlay is ready to show on request.
		ui_toggle_myship_yamato.isOn = true;
		ui_toggle_myship_iowa.isOn = false;
		myship_select = 0;
		enemyship_select = 1;
		
		manual_display_mode = 0;
		manual_display_mode_ena = 1;
		
		// Input stays disabled on the title cover. Only the new-game or continue handlers, or the
		// post-battle branch below, turn it on.
		input_selection_enable = 0;
	
		ui_timer = 0.0f;
		ui_timer2 = 0.0f;
		
		all_time = 0.0f;
		
		recent_5_winpoint_average = 0.0f;
		recent_7_winpoint_average = 0.0f;
		recent_10_winpoint_average = 0.0f;
	
		bonus_stage_1_enable = 0;
		bonus_stage_2_enable = 0;
		
		// The English title is written first and the Japanese branch below overwrites it. The
		// level shown is one-based: a gamegod_bonus_nextgame_stage of 1 displays "LEVEL = 2".
		ui_text_bonus_stage_title.text = "BATTLESHIP" + "\n" + "STRIKES BACK" + "\n" + " LEVEL = " + (game_manager.gamegod_bonus_nextgame_stage + 1).ToString();
		
		// Language 1 replaces button captions with Japanese ones. Each button's caption is looked
		// up as its child named "Text"; if a button has no such child, FindChild returns null and
		// the next call throws.
		if(game_manager.gamegod_systemlanguage == 1){
			Text nb = ui_button_newgame.transform.FindChild("Text").gameObject.GetComponent<Text>();
			nb.text = "新規スタート";
			
			Text cb = ui_button_continue.transform.FindChild("Text").GetComponent<Text>();
			cb.text = "継続スタート";
			
			Text mb = ui_button_manual.transform.FindChild("Text").GetComponent<Text>();
			mb.text = "操艦説明";
		
			Text ea = ui_button_alarm_ok.transform.FindChild("Text").GetComponent<Text>();
			ea.text = "新規スタート";

			Text ca = ui_button_alarm_back.transform.FindChild("Text").GetComponent<Text>();
			ca.text = "キャンセル";
		
			Text cex = ui_button_explanation_back.transform.FindChild("Text").GetComponent<Text>();
			cex.text = "戻る";
			
			Text bex = ui_button_explanation.transform.FindChild("Text").GetComponent<Text>();
			bex.text = "アプリ\n説明";
	
			// The alarm text warns that every record except the torpedo count is erased. That
			// matches the startmode 1 reset below, which leaves gamegod_total_houdan_stock alone.
			ui_text_alarm_explanation.text = "新規スタート： \n \n砲弾数以外のデータはすべて消去されます。\nよろしいですか？";
			
			ui_text_explanation_long_en.gameObject.SetActive(false);
			ui_text_explanation_long_jp.gameObject.SetActive(true);
			
			// These captions and explanations label the five ad-reward slots, in the same order as
			// gamegod_ads_privilege0 to gamegod_ads_privilege4 and the five status texts and
			// lights that On_update_Adspanel_display updates.
			ui_text_ads_privilege_name1.text = "支給魚雷数\n増加";
			ui_text_ads_privilege_name2.text = "戦闘時間\n延長";
			ui_text_ads_privilege_name3.text = "潜水艦特性\n攻撃力増強";
			ui_text_ads_privilege_name4.text = "潜水艦特性\n防御力増強";
			ui_text_ads_privilege_name5.text = "レベル３決戦\n特別公開権利";
			
			ui_text_ads_privilege_explanation1.text ="支給魚雷数増加\n16発 → 24発";
			ui_text_ads_privilege_explanation2.text ="戦闘時間延長\n500秒 → 1000秒";
			ui_text_ads_privilege_explanation3.text ="潜水艦攻撃力30%強化\n魚雷威力＋魚雷速度向上";
			ui_text_ads_privilege_explanation4.text ="潜水艦静音性30%向上\n潜水時騒音削減";
			ui_text_ads_privilege_explanation5.text ="レベル３決戦\n特別公開権利";
	
			ui_text_ads_title.text = "広告ビデオを視聴することにより、下記の消費型戦闘特典を獲得することが可能です。";
			
			ui_text_bonus_stage_detail_explanation.text = "特別戦闘ボーナスステージ：　「戦艦の逆襲」" +
				                                          "\n\n" + "敵の空母機動部隊を打ち倒す千載一遇のチャンスです。" +
				                                          "\n" + "彼らは台風を避けるために島かげに停泊中です。" +
				                                          "\n" + "敵飛行部隊が来る前に撃沈して下さい！"+
				                                          "\n\n" + "本ボーナス進行条件：下記条件のどちらかをクリアする。"  +
				                                          "\n" + " 1) レベル２またはレベル３で敵戦艦に勝利する。" +
				                                          "\n" + " 2) 該当するビデオ広告を視聴する。" +
				                                          "\n\n" + "注意：戦闘開始直後の危険な水路には注意して下さい。" +
				                                          "\n" + "高度な操船技術を使う必要があります。";
			
			ui_text_bonus_stage_title.text = "戦艦の逆襲" + "\n" + "「空母部隊壊滅」" + "\n" + " レベル = " + (game_manager.gamegod_bonus_nextgame_stage + 1).ToString();
					
			// The buttons relabelled from here on are found by name only for this relabelling and
			// are not stored in fields. They must also be active when Start runs.
			Transform t1x = GameObject.Find("button_EXITGAME").transform.FindChild("Text");
			t1x.gameObject.GetComponent<Text>().text = "ゲーム\n終了";
			
			Transform t4x = GameObject.Find("button_datadisp").transform.FindChild("Text");
			t4x.gameObject.GetComponent<Text>().text = "過去戦績\nデータ表示";
									
			Transform t6x = GameObject.Find("button_STARTGAME").transform.FindChild("Text");
			t6x.gameObject.GetComponent<Text>().text = "潜水艦\n決闘開始";
			Transform t6y = GameObject.Find("Button Purchase Shell").transform.FindChild("Text");
			t6y.gameObject.GetComponent<Text>().text = "アプリ内ショップで\n潜水艦魚雷を購入する";
			Transform t6z = GameObject.Find("Button ads").transform.FindChild("Text");
			t6z.gameObject.GetComponent<Text>().text = "広告ビデオ視聴して\n戦闘特典を獲得する";
			
			Transform trt1 = GameObject.Find("button_ads_unit1").transform.FindChild("Text");
			trt1.gameObject.GetComponent<Text>().text = "広告ビデオ\n視聴する";
			Transform trt2 = GameObject.Find("button_ads_unit2").transform.FindChild("Text");
			trt2.gameObject.GetComponent<Text>().text = "広告ビデオ\n視聴する";
			Transform trt3 = GameObject.Find("button_ads_unit3").transform.FindChild("Text");
			trt3.gameObject.GetComponent<Text>().text = "広告ビデオ\n視聴する";
			Transform trt4 = GameObject.Find("button_ads_unit4").transform.FindChild("Text");
			trt4.gameObject.GetComponent<Text>().text = "広告ビデオ\n視聴する";
			Transform trt5 = GameObject.Find("button_ads_unit5").transform.FindChild("Text");
			trt5.gameObject.GetComponent<Text>().text = "広告ビデオ\n視聴する";
			
			Transform tat1 = GameObject.Find("button_goto_mainmenu1").transform.FindChild("Text");
			tat1.gameObject.GetComponent<Text>().text = "次へ";
						
			Transform tat2 = GameObject.Find("button_goto_mainmenu2").transform.FindChild("Text");
			tat2.gameObject.GetComponent<Text>().text = "戻る";
						
			Transform tat3 = GameObject.Find("button_goto_mainmenu3").transform.FindChild("Text");
			tat3.gameObject.GetComponent<Text>().text = "戻る";
			
			Transform tb1 = GameObject.Find("Button_goto_bonus_stage1").transform.FindChild("Text");
			tb1.gameObject.GetComponent<Text>().text = "特別作戦1\nへ緊急出動";
						
			Transform tb2 = GameObject.Find("Button_goto_bonus_stage2").transform.FindChild("Text");
			tb2.gameObject.GetComponent<Text>().text = "特別作戦2\nへ緊急出動";		
			
		
		} else {
			// In English, only the two long explanation texts are swapped. The button captions
			// keep whatever text the scene gives them.
			ui_text_explanation_long_en.gameObject.SetActive(true);
			ui_text_explanation_long_jp.gameObject.SetActive(false);
		}	
		
		// Most setup and record UI is hidden at this point. OnNewGameStart, OnContinueGameStart or
		// the post-battle branch below show the parts each path needs.
		ui_button_manual.gameObject.SetActive(true);
		ui_button_manual_return.gameObject.SetActive(false);
		
		ui_inputfield_nameinput.gameObject.SetActive(false);
		ui_inputfield_magicword.gameObject.SetActive(false);
		ui_text_enter_information.gameObject.SetActive(false);
		ui_toggle_myship_iowa.gameObject.SetActive(false);
		ui_toggle_myship_yamato.gameObject.SetActive(false);
		
		ui_text_yourname.gameObject.SetActive(false);
		ui_text_master.gameObject.SetActive(false);
		ui_text_profinent.gameObject.SetActive(false);
		ui_text_beginner.gameObject.SetActive(false);
		ui_text_master_ship.gameObject.SetActive(false);
		ui_text_profinent_ship.gameObject.SetActive(false);
		ui_text_beginner_ship.gameObject.SetActive(false);
		ui_text_1st_battle.gameObject.SetActive(false);
		ui_text_2nd_battle.gameObject.SetActive(false);
		ui_text_3rd_battle.gameObject.SetActive(false);
		ui_text_current_mydata.gameObject.SetActive(false);
		ui_text_current_mydata2.gameObject.SetActive(false);
		ui_text_current_mydata3.gameObject.SetActive(false);
		ui_text_bonus_result_history.gameObject.SetActive(false);
		
		ui_text_level1_mydata.gameObject.SetActive(false);
		ui_text_level2_mydata.gameObject.SetActive(false);
		ui_text_level3_mydata.gameObject.SetActive(false);
		ui_text_historical_data.gameObject.SetActive(false);
		ui_image_beginner.gameObject.SetActive(false);
		ui_image_profinent.gameObject.SetActive(false);	
		ui_image_master.gameObject.SetActive(false);
		ui_image_game_history_back.gameObject.SetActive(false);
		ui_yamato_side_sprite.gameObject.SetActive(false);
		ui_iowa_side_sprite.gameObject.SetActive(false);
		ui_yamato_side_sprite2.gameObject.SetActive(false);
		ui_iowa_side_sprite2.gameObject.SetActive(false);
		
		ui_image_select_box.gameObject.SetActive(false);
		ui_image_wait_transfer.gameObject.SetActive(false);
		ui_image_wait_transfer_japanese.gameObject.SetActive(false);
		ui_image_game_start.gameObject.SetActive(false);
		
		ui_image_wellato_logo.gameObject.SetActive(true);
		
		
		// The title cover image is chosen by language. The black backdrop is switched on in both
		// cases and is switched off again by every path that leaves the title.
		if(game_manager.gamegod_systemlanguage == 1) {
			ui_image_cover.gameObject.SetActive(false);
			ui_image_cover_japanese.gameObject.SetActive(true);
			ui_image_title_black_back.gameObject.SetActive(true);
		} else {
			ui_image_cover.gameObject.SetActive(true);
			ui_image_cover_japanese.gameObject.SetActive(false);
			ui_image_title_black_back.gameObject.SetActive(true);
		}
		
	
		
		// The shop panel starts parked at -2070 in state 0, the same bound that the closing
		// animation in Update snaps to. The alarm panel is hidden at y = 3000 and the explanation
		// panel at x = -2000. The handlers use the same values to hide them again.
		ui_shoppanel_move_timer = 0.0f;
		
		ui_shoppanel_position_y = -2070.0f;
		ui_shoppanel_move_status = 0;
		g_ui_alarm_panel.transform.localPosition = new Vector3(0.0f,3000.0f,0.0f);
		g_ui_explanation_panel.transform.localPosition = new Vector3(-2000.0f,0.0f,0.0f);
		
		g_ui_panel_title_display.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		g_ui_panel_top_display.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		
		
		// These are the on-screen y offsets of the setup, data and ads panels (0, 3 and 11) and
		// the off-screen y of 10000 used to hide any of them.
		ui_panel_initial_game_input_position = new Vector3( 0.0f, 0.0f, 0.0f);
		ui_panel_data_display_position       = new Vector3( 0.0f, 3.0f, 0.0f);
		ui_panel_ads_video_position          = new Vector3( 0.0f, 11.0f, 0.0f);
		ui_panel_off_display                 = new Vector3( 0.0f, 10000.0f, 0.0f);
		
		// All three panels start off screen. OnNewGameStart, OnDataDisplay and OnAdsDisplay move
		// them in.
		g_ui_panel_initial_game_input.transform.localPosition = ui_panel_off_display;
		g_ui_panel_data_display.transform.localPosition = ui_panel_off_display;
		g_ui_panel_ads_video.transform.localPosition    = ui_panel_off_display;  
		
		ads_video_panel_display_enable = 0;
		
		// The continue button appears only when the "check" key holds the exact marker that
		// OnParameterSave writes. A missing key reads as an empty string and hides it, as does any
		// other value.
		if(PlayerPrefs.GetString("check") == "BOB_SAVEDATA_READY"){
			game_manager.gamegod_savedata_ready = 1;	
			ui_button_continue.gameObject.SetActive(true);
		} else {
			game_manager.gamegod_savedata_ready = 0;	
			ui_button_continue.gameObject.SetActive(false);
		}
		
		input_selection_enable = 0;
		
		// The stock is accepted only when keys "40" and "43" add up to 6298, which
		// OnSaveTotalHoudanStock always arranges when it writes them. For example, 150 and 6148
		// give a stock of 150. Missing keys read as 0, so the sum is 0 and the stock falls back to
		// 200. This runs in every start mode, so any in-memory stock change that was not saved is
		// replaced here.
		if((PlayerPrefs.GetInt ("40")+PlayerPrefs.GetInt("43"))==6298){
			game_manager.gamegod_total_houdan_stock = PlayerPrefs.GetInt ("40"); 
		} else {
			game_manager.gamegod_total_houdan_stock = 200;
		}
		
		// Startmode 1 resets every record, history and flag field in game_manager, but not the
		// torpedo stock or the language. Nothing is written to PlayerPrefs here, so an existing
		// save stays intact until OnParameterSave next runs.
		if(game_manager.gamegod_startmode == 1){

			sound_title_music.PlayOneShot(sound_title_music.clip);
			
			Debug.Log("***** gamegod_parameter initialize ***");
			
			game_manager.gamegod_myship_select 		= 0;
			game_manager.gamegod_enemyship_select 	= 1;
			game_manager.gamegod_my_level	   		= 0;
			game_manager.gamegod_enemy_level		= 0;
			game_manager.gamegod_accumlated_my_level = 0;
			
			game_manager.gamegod_current_stage_level = 0;
			game_manager.gamegod_next_stage_level    = 0;
			game_manager.gamegod_lastgame_result	= 0;
			game_manager.gamegod_game_num			= 0;
			game_manager.gamegod_win_point			= 0;
			
			game_manager.gamegod_win_num			= 0;
			game_manager.gamegod_draw_num			= 0;
			game_manager.gamegod_kowin_num		 	= 0;
			game_manager.gamegod_kolose_num			= 0;
			game_manager.gamegod_lose_num			= 0;
			
			game_manager.gamegod_fire_num			= 0;
			game_manager.gamegod_hit_num			= 0;
			game_manager.gamegod_critical_num		= 0;
			// Without a name entry, records and the name label show this default.
			game_manager.gamegod_myname				= "you";
			
			game_manager.gamegod_s0_game_num		= 0;
			game_manager.gamegod_s0_win_point		= 0;
			game_manager.gamegod_s0_win_num			= 0;
			game_manager.gamegod_s0_draw_num		= 0;
			game_manager.gamegod_s0_kowin_num		= 0;
			game_manager.gamegod_s0_kolose_num		= 0;
			game_manager.gamegod_s0_lose_num		= 0;
			
			game_manager.gamegod_s1_game_num		= 0;
			game_manager.gamegod_s1_win_point		= 0;
			game_manager.gamegod_s1_win_num			= 0;
			game_manager.gamegod_s1_draw_num		= 0;
			game_manager.gamegod_s1_kowin_num		= 0;
			game_manager.gamegod_s1_kolose_num		= 0;
			game_manager.gamegod_s1_lose_num		= 0;
			
			game_manager.gamegod_s2_game_num		= 0;
			game_manager.gamegod_s2_win_point		= 0;
			game_manager.gamegod_s2_win_num			= 0;
			game_manager.gamegod_s2_draw_num		= 0;
			game_manager.gamegod_s2_kowin_num		= 0;
			game_manager.gamegod_s2_kolose_num		= 0;
			game_manager.gamegod_s2_lose_num		= 0;
			
			game_manager.gamegod_this_battle_houdan = 0;
			game_manager.gamegod_this_battle_bonus_houdan = 0;
			
			// -100 marks an empty history slot. The history listing in Update stops at the first
			// slot still holding it.
			game_manager.gamegod_pre10_win_point	= -100;
			game_manager.gamegod_pre9_win_point		= -100;
			game_manager.gamegod_pre8_win_point		= -100;
			game_manager.gamegod_pre7_win_point		= -100;
			game_manager.gamegod_pre6_win_point		= -100;
			game_manager.gamegod_pre5_win_point		= -100;
			game_manager.gamegod_pre4_win_point		= -100;
			game_manager.gamegod_pre3_win_point		= -100;
			game_manager.gamegod_pre2_win_point		= -100;
			game_manager.gamegod_pre1_win_point		= -100;
			
			game_manager.gamegod_meichu_up			= 0;
			game_manager.gamegod_bougyo_up1			= 0;
			game_manager.gamegod_bougyo_up2			= 0;
			game_manager.gamegod_houdan_up			= 0;
			game_manager.gamegod_seisha_enable		= 0;
				
			game_manager.gamegod_debug_bigdamage	= 0;
			game_manager.gamegod_debug_shorttime	= 0;
			game_manager.gamegod_debug_mynodamage	= 0;
			game_manager.gamegod_debug_debugmode	= 0;
			
			input_selection_enable = 0;
			
			// gamegod_my_level was set to 0 just above, so gamegod_bonus_stage becomes 20.
			// OnStartGame uses that value to choose the smallest carrier table.
			game_manager.gamegod_bonus_nextgame_stage   = 0;
			game_manager.gamegod_bonus_stage = 20 + game_manager.gamegod_my_level;
			
			game_manager.gamegod_ads_privilege0 = 0;
			game_manager.gamegod_ads_privilege1 = 0;
			game_manager.gamegod_ads_privilege2 = 0;
			game_manager.gamegod_ads_privilege3 = 0;
			game_manager.gamegod_ads_privilege4 = 0;
			
			
		} else {

			// Any start mode other than 1 hides both title buttons. Mode 2 below sets up the
			// record screen instead.
			ui_button_continue.gameObject.SetActive(false);
			ui_button_newgame.gameObject.SetActive(false);
			ui_image_wait_transfer.gameObject.SetActive(false);
			ui_image_wait_transfer_japanese.gameObject.SetActive(false);
			
		}
			
		// Startmode 2 is the value OnStartGame and On_Bonus_Stage1_start store before loading a
		// battle scene. Here it means a finished battle has to be booked.
		if(game_manager.gamegod_startmode == 2) {

			// Sound System Start
			
			sound_title_music.PlayOneShot(sound_title_music.clip);

			// A gamegod_bonus_stage below 9 takes the regular path, which updates history and
			// level. Any other value, such as the 20 to 22 that On_Bonus_Stage1_start writes,
			// takes the bonus path, which only derives the level from
			// gamegod_bonus_nextgame_stage.
			if(game_manager.gamegod_bonus_stage < 9){
							
				// The history shift has to come first. It reads gamegod_lastgame_result and
				// gamegod_my_level before the level-0 branch strips the hundreds and tens from the
				// result and before the level changes.
				OnCreateHistoricalData();	
	
				Debug.Log (game_manager.gamegod_my_level);
			
				// At level 0, the hundreds and tens are subtracted away and the remaining units
				// are added to the level, then clamped to 0..1. A result of 101 leaves 1 and moves
				// the player to level 1; 110 leaves 0 and keeps level 0; 5 gives 5, which is
				// clamped to 1. The stored result keeps the stripped value.
				if(game_manager.gamegod_my_level == 0){
					if(game_manager.gamegod_lastgame_result >= 100){
						game_manager.gamegod_lastgame_result -= 100;
					}
					if(game_manager.gamegod_lastgame_result >= 10){
						game_manager.gamegod_lastgame_result -= 10;
					}

					game_manager.gamegod_my_level += game_manager.gamegod_lastgame_result;
	   
	   				if(game_manager.gamegod_my_level > 1){game_manager.gamegod_my_level = 1;}
					if(game_manager.gamegod_my_level <  0){game_manager.gamegod_my_level = 0;}
				
				} else {
	   
					// From level 1 upward, a result of 100 or more raises the level, 10 to 99
					// keeps it, and anything lower drops it, clamped to 0..2. For example, level 2
					// with result 150 stays 2, and level 1 with result 3 falls to 0.
					if(game_manager.gamegod_lastgame_result >= 100){
						game_manager.gamegod_my_level ++;
					} else if (game_manager.gamegod_lastgame_result >= 10) {
						game_manager.gamegod_my_level = game_manager.gamegod_my_level;
					} else {
						game_manager.gamegod_my_level --;
					}
			
	   
					if(game_manager.gamegod_my_level > 2){game_manager.gamegod_my_level = 2;}
					if(game_manager.gamegod_my_level <  0){game_manager.gamegod_my_level = 0;}
	   
				}
			
				// The enemy always fights at the player's level, and battle_stage mirrors that
				// level for the stage labels, covers and select box.
				game_manager.gamegod_enemy_level = game_manager.gamegod_my_level;
				battle_stage = game_manager.gamegod_my_level;
				game_manager.gamegod_current_stage_level = battle_stage;

				myship_select = game_manager.gamegod_myship_select; 
				
				// In the listed ship and stage combinations the enemy defaults to ship 1;
				// otherwise it defaults to ship 0. Random.value is in [0, 1], so the test above
				// 0.4 flips the default about 60% of the time. For example, player ship 0 at stage
				// 1 gets enemy 0 with probability 0.6.
				if((myship_select == 0 && battle_stage == 1)||(myship_select == 1 &&(battle_stage == 0 || battle_stage == 2))){
					enemyship_select = 1;
					if(Random.value > 0.4f){enemyship_select = 0;}
				} else {
					enemyship_select = 0;
					if(Random.value > 0.4f){enemyship_select = 1;}
				}
			
				game_manager.gamegod_enemyship_select = enemyship_select;
			} else {
				// The bonus path recomputes the stage as 20 plus gamegod_bonus_nextgame_stage and
				// uses that stage as the level. A next stage of 2 gives gamegod_bonus_stage 22 and
				// level 2. The history shift and the win and loss level rules are not applied
				// here.
				game_manager.gamegod_bonus_stage = 20 + game_manager.gamegod_bonus_nextgame_stage;
				game_manager.gamegod_my_level = game_manager.gamegod_bonus_nextgame_stage;
				Debug.Log("**** Set bonus_stage in game_start_ctl in startmode2 is " + game_manager.gamegod_bonus_stage.ToString());
				game_manager.gamegod_enemy_level = game_manager.gamegod_my_level;
				battle_stage = game_manager.gamegod_my_level;
				game_manager.gamegod_current_stage_level = battle_stage;
			
				Debug.Log(" ### gamestart/start/startmode=2/game_manager.gamegod_my_level = " + game_manager.gamegod_my_level);
				Debug.Log("battle_stage = / lastgame_result");
				Debug.Log("### gamestart/start/startmode=2/battle_stage = " + battle_stage.ToString());
				Debug.Log("### gamestart/start/startmode=2/game_manager.gamegod_lastgame_result = " + game_manager.gamegod_lastgame_result.ToString());
			
				myship_select = game_manager.gamegod_myship_select;
				Debug.Log(" ### game_start_control/start/startmode=2/game_maanger.gamegod_myship_select = " + game_manager.gamegod_myship_select.ToString());
				// The enemy is drawn the same way as on the regular path. Here the result stays in
				// the local field until a launch handler copies it into game_manager.
				if((myship_select == 0 && battle_stage == 1)||(myship_select == 1 &&(battle_stage == 0 || battle_stage == 2))){
				enemyship_select = 1;
				if(Random.value > 0.4f){enemyship_select = 0;}
				} else {
					enemyship_select = 0;
					if(Random.value > 0.4f){enemyship_select = 1;}
				}
			
				
			}
	
	
			
				  
			// Whatever the battle scene left in the two per-battle counters is added to the stock
			// read from PlayerPrefs above. The counters are then cleared and the stock is saved at
			// once. For example, a stock of 168 with 12 and 4 left over becomes 184, stored as
			// "40" = 184 and "43" = 6114.
			game_manager.gamegod_total_houdan_stock += game_manager.gamegod_this_battle_houdan 
				                                     + game_manager.gamegod_this_battle_bonus_houdan;
			
			game_manager.gamegod_this_battle_houdan = 0;
		    game_manager.gamegod_this_battle_bonus_houdan = 0;
		    OnSaveTotalHoudanStock();
			
			// This switches from the title view to the record view: the covers and logo go away,
			// the stats texts, ship sprites and start button appear, and name entry stays hidden.
			ui_image_cover.gameObject.SetActive(false);
			ui_image_cover_japanese.gameObject.SetActive(false);
			ui_image_title_black_back.gameObject.SetActive(false);
			ui_image_wait_transfer.gameObject.SetActive(false);
			ui_image_wait_transfer_japanese.gameObject.SetActive(false);
			ui_image_wellato_logo.gameObject.SetActive(false);
			ui_image_game_history_back.gameObject.SetActive(true);
		
			ui_inputfield_nameinput.gameObject.SetActive(false);
			ui_inputfield_magicword.gameObject.SetActive(false);
			ui_button_startgame.gameObject.SetActive(true);
			ui_toggle_myship_iowa.gameObject.SetActive(false);
			ui_toggle_myship_yamato.gameObject.SetActive(false);
			ui_text_enter_information.gameObject.SetActive(false);
			
			ui_button_continue.gameObject.SetActive(false);
			ui_button_newgame.gameObject.SetActive(false);
		
			ui_text_yourname.gameObject.SetActive(true);
			ui_text_master.gameObject.SetActive(true);
			ui_text_profinent.gameObject.SetActive(true);
			ui_text_beginner.gameObject.SetActive(true);
			ui_text_master_ship.gameObject.SetActive(true);
			ui_text_profinent_ship.gameObject.SetActive(true);
			ui_text_beginner_ship.gameObject.SetActive(true);
			ui_text_1st_battle.gameObject.SetActive(true);
			ui_text_2nd_battle.gameObject.SetActive(true);
			ui_text_3rd_battle.gameObject.SetActive(true);
			ui_text_current_mydata.gameObject.SetActive(true);
			ui_text_current_mydata2.gameObject.SetActive(true);
			ui_text_current_mydata3.gameObject.SetActive(true);
			ui_text_bonus_result_history.gameObject.SetActive(true);
			
			ui_text_level1_mydata.gameObject.SetActive(true);
			ui_text_level2_mydata.gameObject.SetActive(true);
			ui_text_level3_mydata.gameObject.SetActive(true);
			ui_text_historical_data.gameObject.SetActive(true);
			
			ui_image_beginner.gameObject.SetActive(true);
			ui_image_profinent.gameObject.SetActive(true);	
			ui_image_master.gameObject.SetActive(true);
			ui_yamato_side_sprite.gameObject.SetActive(true);
			ui_iowa_side_sprite.gameObject.SetActive(true);
			ui_yamato_side_sprite2.gameObject.SetActive(true);
			ui_iowa_side_sprite2.gameObject.SetActive(true);
			ui_image_select_box.gameObject.SetActive(true);
			
			// Saving here keeps the new level, history and counters even if the app is closed
			// before the next battle.
			OnParameterSave();
			
			// Enabling input lets Update's quarter-second refresh fill the record texts, which are
			// still empty at this point.
			input_selection_enable = 1;
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// ui_timer keeps growing even while input is disabled, which makes the one-second block
		// fire on the first frame after input is enabled.
		ui_timer += Time.deltaTime;
		

		if(input_selection_enable == 1){
		
		if(ui_timer > 1.0f) {
			ui_timer = 0.0f;
			// Name entry and magic words are handled only in startmode 1, which is the new-game
			// setup after a full reset.
			if(game_manager.gamegod_startmode == 1){
				
				
			// The name is copied into the label and game_manager on each tick while the field is
			// non-empty. One fixed name string instead reveals the magic-word field and clears
			// both the name field and the stored name.
			if(ui_inputfield_nameinput.text != string.Empty){
				ui_text_yourname.text = ui_inputfield_nameinput.text;
				if(ui_text_yourname.text == "72sdo89xqsspioy8"){
					ui_inputfield_magicword.gameObject.SetActive(true);
					ui_inputfield_nameinput.text = string.Empty;
					ui_text_yourname.text = string.Empty;
					game_manager.gamegod_myname = string.Empty;			
				} else {
				game_manager.gamegod_myname = ui_inputfield_nameinput.text;
				}
			}
			
			// The magic word is compared on every tick for as long as its text stays in the field.
			// Commands such as "houdan100" therefore reset the stock again every second, while
			// "destroy" and "prefcrear" replace the text with "done" so they run only once.
			// "clear" resets the debug and upgrade flags but not the stock or the language.
			if(ui_inputfield_magicword.text == "normal") {
				game_manager.gamegod_debug_bigdamage = 0 ;
				game_manager.gamegod_debug_mynodamage = 0;
				game_manager.gamegod_debug_shorttime = 0;
				game_manager.gamegod_debug_debugmode = 0;
			} else if (ui_inputfield_magicword.text == "debug") {
				game_manager.gamegod_debug_debugmode = 1;
			} else if(ui_inputfield_magicword.text == "short") {
				game_manager.gamegod_debug_bigdamage = 1 ;
				game_manager.gamegod_debug_shorttime = 1;
			} else if(ui_inputfield_magicword.text == "strong") {
				game_manager.gamegod_debug_mynodamage = 1;
			} else if(ui_inputfield_magicword.text == "houdan0") {
				game_manager.gamegod_total_houdan_stock = 0;
			} else if(ui_inputfield_magicword.text == "houdan33"){
				game_manager.gamegod_total_houdan_stock = 33;			
			} else if(ui_inputfield_magicword.text == "houdan100"){
				game_manager.gamegod_total_houdan_stock = 100;
			} else if(ui_inputfield_magicword.text == "houdan200"){
				game_manager.gamegod_total_houdan_stock = 200;
			} else if(ui_inputfield_magicword.text == "houdan300"){
				game_manager.gamegod_total_houdan_stock = 300;
			} else if(ui_inputfield_magicword.text == "bougyo1"){
				game_manager.gamegod_bougyo_up1 = 1;
			} else if(ui_inputfield_magicword.text == "bougyo2"){
				game_manager.gamegod_bougyo_up2 = 1;
			} else if(ui_inputfield_magicword.text == "seisha"){
				game_manager.gamegod_seisha_enable = 1;
			} else if(ui_inputfield_magicword.text == "meichu"){
				game_manager.gamegod_meichu_up = 1;
			} else if(ui_inputfield_magicword.text == "houdanup"){
				game_manager.gamegod_houdan_up = 1;
			} else if(ui_inputfield_magicword.text == "japanese"){
				game_manager.gamegod_systemlanguage = 1;
			} else if(ui_inputfield_magicword.text == "english"){
				game_manager.gamegod_systemlanguage = 0;			
			} else if(ui_inputfield_magicword.text == "clear") {
				
				game_manager.gamegod_debug_debugmode = 0;
				game_manager.gamegod_debug_bigdamage = 0 ;
				game_manager.gamegod_debug_mynodamage = 0;
				game_manager.gamegod_debug_shorttime = 0;
				game_manager.gamegod_debug_bigdamage = 0;
				game_manager.gamegod_debug_shorttime = 0;
				game_manager.gamegod_bougyo_up1 = 0;
				game_manager.gamegod_bougyo_up2 = 0;
				game_manager.gamegod_seisha_enable = 0;
				game_manager.gamegod_meichu_up = 0;
				game_manager.gamegod_houdan_up = 0;
			} else if(ui_inputfield_magicword.text == "destroy") {
				// After this, the "check" marker no longer matches and keys "40" and "43" add up
				// to 48271 rather than 6298. The next Start therefore hides the continue button
				// and falls back to a stock of 200.
				PlayerPrefs.SetString("check","xcsivnflkjdnsldk");
				PlayerPrefs.SetInt("40",-1232 );
				PlayerPrefs.SetInt("43",49503);
				ui_inputfield_magicword.text = "done";
			} else if(ui_inputfield_magicword.text == "prefcrear") {
				// This removes every key, including the torpedo stock pair, with the same effect
				// on the next Start as having no save at all.
				PlayerPrefs.DeleteAll();
				ui_inputfield_magicword.text = "done";
			}
			}
			
			// The debug flags are printed into the first-battle label as single letters followed
			// by their values. Unlike the magic words, this readout runs in any start mode once
			// input is enabled.
			if(game_manager.gamegod_debug_debugmode == 1){
				ui_text_1st_battle.text = "b" + game_manager.gamegod_debug_bigdamage.ToString() +
		                         	  "n" + game_manager.gamegod_debug_mynodamage.ToString() +
				                  "s" + game_manager.gamegod_debug_shorttime.ToString() +
				                  "g" + game_manager.gamegod_bougyo_up1.ToString() +
				                  "g" + game_manager.gamegod_bougyo_up2.ToString() +
				                  "s" + game_manager.gamegod_seisha_enable.ToString() +
				                  "m" + game_manager.gamegod_meichu_up.ToString()  +
				                  "h" + game_manager.gamegod_houdan_up;	
			} else {
				ui_text_1st_battle.text = string.Empty;
			}
		}
		} // for input-> input_selection_enable == 1
		
		// The shop panel only moves while input is enabled. A panel that is half open when input
		// goes off stays where it is.
		if(input_selection_enable == 1){
		
		// Opening climbs from -2070 at 4400 units/s until -200 (about 0.43 s), then at 1000
		// units/s until -50 (0.15 s), then at 500 units/s. When it reaches or passes 0 it snaps to
		// 0 and enters state 2.
		if(ui_shoppanel_move_status == 1){
			if(ui_shoppanel_position_y >= 0.0f){
				ui_shoppanel_position_y = 0.0f;
				ui_shoppanel_move_status = 2;
			} else if (ui_shoppanel_position_y < -200.0f) {
				ui_shoppanel_position_y += (4400.0f  * Time.deltaTime);
			} else if(ui_shoppanel_position_y < -50.0f) {
				ui_shoppanel_position_y += (1000.0f  * Time.deltaTime);
			} else {
				ui_shoppanel_position_y += (500.0f  * Time.deltaTime);
			}		
		} else if(ui_shoppanel_move_status == 3){
			// Closing falls at 4400 units/s while above -1800 (about 0.41 s from 0), then at 500
			// units/s, until it reaches -2070, where it snaps and returns to state 0.
			if(ui_shoppanel_position_y <= -2070.0f){
				ui_shoppanel_position_y = -2070.0f;
				ui_shoppanel_move_status = 0;
			} else if (ui_shoppanel_position_y > -1800.0f) {
				ui_shoppanel_position_y -= (4400.0f  * Time.deltaTime);
			} else if(ui_shoppanel_position_y > -1000.0f) {
				ui_shoppanel_position_y -= (1000.0f  * Time.deltaTime);
			} else {
				ui_shoppanel_position_y -= (500.0f  * Time.deltaTime);
			}
		}
		
	
		// The panel position is rewritten on every enabled frame, so the panel always shows the
		// current state value.
		g_ui_purchase_panel.transform.localPosition = new Vector3(0.0f, ui_shoppanel_position_y, 0.0f);
		
		}  // for input -> input_selection_enable == 1
		
		// ui_timer2 drives a refresh four times per second for labels that depend on game_manager
		// fields.
		ui_timer2 += Time.deltaTime;
	
		if(input_selection_enable == 1){
		
		if(ui_timer2 > 0.25f) {
			ui_timer2 = 0.0f;
			// The stock label reads the same at or above 16 and below it; only the language
			// changes the wording.
			if(game_manager.gamegod_total_houdan_stock >= 16){
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_total_houdan_num.text    = "魚雷総所持数: " + game_manager.gamegod_total_houdan_stock.ToString();
				} else {
					ui_text_total_houdan_num.text    = "Stocked Torpedos: " + game_manager.gamegod_total_houdan_stock.ToString();
				}
				
				} else {
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_total_houdan_num.text    = "魚雷総所持数: " + game_manager.gamegod_total_houdan_stock.ToString();
				} else {
					ui_text_total_houdan_num.text    = "Stocked Torpedos: " + game_manager.gamegod_total_houdan_stock.ToString();
				}
				}
			
			// The next-battle preview follows the same thresholds that OnStartGame uses to load
			// torpedoes. Without the upgrade, a stock of 40 shows 32, a stock of 20 shows 20, and
			// a stock of 10 shows the minimum 16, or 24 when gamegod_ads_privilege0 is exactly 72.
			// With gamegod_houdan_up set, every bound doubles.
			if(game_manager.gamegod_systemlanguage == 1){
				ui_text_explanation_purchase.text = "潜水艦用魚雷はアプリ内購入が可能です";
				ui_text_enter_information.text = "名前を入力して潜水艦を選択して下さい";
				
				ui_text_free_shell_explanation.text = "潜水艦の魚雷搭載数は最大32本です。\n注意:各戦闘毎に、16発の魚雷が無償供給されます（広告ビデオ視聴で24発へ）";
				
				ui_text_explanation_long_en.gameObject.SetActive(false);
				ui_text_explanation_long_jp.gameObject.SetActive(true);
			
				if(game_manager.gamegod_houdan_up == 0){
					if(game_manager.gamegod_total_houdan_stock > 32){
						ui_text_this_battle_houdan_num.text  = "次回戦闘搭載魚雷本数: 32 (最大搭載)";
					} else if (game_manager.gamegod_total_houdan_stock > 16){
						ui_text_this_battle_houdan_num.text  = "次回戦闘搭載魚雷本数: " + game_manager.gamegod_total_houdan_stock.ToString();
					} else if (game_manager.gamegod_ads_privilege0 == 72){
							ui_text_this_battle_houdan_num.text  = "次回戦闘搭載魚雷本数: Ads補填後：24 (最小搭載)";
					} else {
						ui_text_this_battle_houdan_num.text  = "次回戦闘搭載魚雷本数: 補填後：16 (最小搭載)";
					}
				} else {
					if(game_manager.gamegod_total_houdan_stock > 64){
						ui_text_this_battle_houdan_num.text  = "次回戦闘搭載魚雷本数: 64 (最大搭載)";
					} else if (game_manager.gamegod_total_houdan_stock > 32){
						ui_text_this_battle_houdan_num.text  = "次回戦闘搭載魚雷本数: " + game_manager.gamegod_total_houdan_stock.ToString();
					} else {
						ui_text_this_battle_houdan_num.text  = "次回戦闘搭載魚雷本数: 補填後：32 (最小搭載)";
					}
				}
			
			} else {
					// English versions of the same labels and of the same preview thresholds as
					// the Japanese branch above.
					ui_text_explanation_purchase.text = "You can purchase torpedos from \n In-APP-Purchase Store";
					ui_text_enter_information.text = "Enter Your Name & Select Your Submarine.";
					ui_text_free_shell_explanation.text = "NOTE: 24 TORPEDOS are supplied \n      free of charge per each battle.";
				
					ui_text_explanation_long_en.gameObject.SetActive(true);
					ui_text_explanation_long_jp.gameObject.SetActive(false);
					
					if(game_manager.gamegod_houdan_up == 0){
						if(game_manager.gamegod_total_houdan_stock > 32){
							ui_text_this_battle_houdan_num.text  = "Next Battle Torpedos: 32 (Full)";
						} else if (game_manager.gamegod_total_houdan_stock > 16){
							ui_text_this_battle_houdan_num.text  = "Next Battle Torpedos: " + game_manager.gamegod_total_houdan_stock.ToString();
						} else if (game_manager.gamegod_ads_privilege0 == 72){
							ui_text_this_battle_houdan_num.text  = "Next Battle Torpedos: with free supply: 24 (Min)";
						} else {
							ui_text_this_battle_houdan_num.text  = "Next Battle Torpedos: with free supply: 16 (Min)";
						}
					} else {
						if(game_manager.gamegod_total_houdan_stock > 64){
							ui_text_this_battle_houdan_num.text  = "Nect Battle Torpedos: 64 (Full)";
						} else if (game_manager.gamegod_total_houdan_stock > 32){
							ui_text_this_battle_houdan_num.text  = "Next Battle Torpedos: " + game_manager.gamegod_total_houdan_stock.ToString();
						} else {
							ui_text_this_battle_houdan_num.text  = "Next Battle Torpedos: with free supply: 32 (Min)";
						}
					}
			}
			
			
			// The name label follows game_manager, so the name entered on the previous tick, or
			// the loaded name, shows here.
			ui_text_yourname.text    = game_manager.gamegod_myname;
			
			// Startmode 1 refreshes the setup view: ship choice, stage labels, sprites and stage
			// covers.
			if(game_manager.gamegod_startmode == 1) {
				// The two toggles work as an exclusive pair only before the first battle
				// (gamegod_game_num == 0). Turning on the unselected toggle switches it off its
				// partner and swaps both ship indices. Later on, the toggles no longer change the
				// selection.
				if(game_manager.gamegod_game_num == 0){
				if(myship_select == 0 && ui_toggle_myship_iowa.isOn){
					ui_toggle_myship_yamato.isOn = false;
					myship_select = 1; enemyship_select = 0;
				} else if(myship_select == 1 && ui_toggle_myship_yamato.isOn){
					ui_toggle_myship_iowa.isOn = false;
					myship_select = 0; enemyship_select = 1;
				} 
				}
			
				// Each stage slot shows "-" for stages below battle_stage, the enemy ship name at
				// battle_stage, and "?" above it. For example, stage 1 with enemy 0 gives "-",
				// "YAMATO", "?".
				if(battle_stage == 0) {
					if(enemyship_select == 0) {
						ui_text_beginner_ship.text = "YAMATO";
						ui_text_profinent_ship.text = "?";
						ui_text_master_ship.text = "?";
					} else {
						ui_text_beginner_ship.text = "IOWA";
						ui_text_profinent_ship.text = "?";
						ui_text_master_ship.text = "?";
					}		
				} else if(battle_stage == 1) {
					if(enemyship_select == 0) {
						ui_text_beginner_ship.text = "-";
						ui_text_profinent_ship.text = "YAMATO";
						ui_text_master_ship.text = "?";
					} else {
						ui_text_beginner_ship.text = "-";
						ui_text_profinent_ship.text = "IOWA";
						ui_text_master_ship.text = "?";
					}
				} else {
					if(enemyship_select == 0) {
						ui_text_beginner_ship.text = "-";
						ui_text_profinent_ship.text = "-";
						ui_text_master_ship.text = "YAMATO";
					} else {
						ui_text_beginner_ship.text = "-";
						ui_text_profinent_ship.text = "-";
						ui_text_master_ship.text = "IOWA";
					}	
				}
		
				// Exactly one side sprite per side is active, matching the 0 or 1 in the ship
				// fields. Any other value leaves the sprites unchanged.
				if(myship_select == 0){
					ui_yamato_side_sprite.gameObject.SetActive(true);
					ui_iowa_side_sprite.gameObject.SetActive(false);
				} else if (myship_select == 1) {
					ui_yamato_side_sprite.gameObject.SetActive(false);
					ui_iowa_side_sprite.gameObject.SetActive(true);
				}
				if(enemyship_select == 0){
					ui_yamato_side_sprite2.gameObject.SetActive(true);
					ui_iowa_side_sprite2.gameObject.SetActive(false);
				} else if (enemyship_select == 1) {
					ui_yamato_side_sprite2.gameObject.SetActive(false);
					ui_iowa_side_sprite2.gameObject.SetActive(true);
				}
		
				// The select box moves 171 units per stage from x = -110: stage 0 sits at -110,
				// stage 1 at 61 and stage 2 at 232.
				ui_image_select_box.rectTransform.localPosition = new Vector2(-110.0f+(battle_stage*171.0f), 171.0f);
		
				// Every stage image is covered except the current one. Any battle_stage other than
				// 0 or 1 uncovers the third.
				if(battle_stage == 0){
					ui_image_alpha_cover.enabled = false;
					ui_image_delta_cover.enabled = true;
					ui_image_omega_cover.enabled = true;
				} else if(battle_stage == 1) {
					ui_image_alpha_cover.enabled = true;
					ui_image_delta_cover.enabled = false;
					ui_image_omega_cover.enabled = true;
				} else {
					ui_image_alpha_cover.enabled = true;
					ui_image_delta_cover.enabled = true;
					ui_image_omega_cover.enabled = false;
				}
	
			}
		
			// Startmode 2 refreshes the record view. The stage labels, sprites, select box and
			// covers repeat the startmode 1 block, so a change to one must be copied to the other.
			if(game_manager.gamegod_startmode == 2) {
			
				if(battle_stage == 0) {
					if(enemyship_select == 0) {
						ui_text_beginner_ship.text = "YAMATO";
						ui_text_profinent_ship.text = "?";
						ui_text_master_ship.text = "?";
					} else {
						ui_text_beginner_ship.text = "IOWA";
						ui_text_profinent_ship.text = "?";
						ui_text_master_ship.text = "?";
					}		
				} else if(battle_stage == 1) {
					if(enemyship_select == 0) {
						ui_text_beginner_ship.text = "-";
						ui_text_profinent_ship.text = "YAMATO";
						ui_text_master_ship.text = "?";
					} else {
						ui_text_beginner_ship.text = "-";
						ui_text_profinent_ship.text = "IOWA";
						ui_text_master_ship.text = "?";
					}
				} else {
					if(enemyship_select == 0) {
						ui_text_beginner_ship.text = "-";
						ui_text_profinent_ship.text = "-";
						ui_text_master_ship.text = "YAMATO";
					} else {
						ui_text_beginner_ship.text = "-";
						ui_text_profinent_ship.text = "-";
						ui_text_master_ship.text = "IOWA";
					}	
				}
		
				if(myship_select == 0){
					ui_yamato_side_sprite.gameObject.SetActive(true);
					ui_iowa_side_sprite.gameObject.SetActive(false);
				} else if (myship_select == 1) {
					ui_yamato_side_sprite.gameObject.SetActive(false);
					ui_iowa_side_sprite.gameObject.SetActive(true);
				}
				if(enemyship_select == 0){
					ui_yamato_side_sprite2.gameObject.SetActive(true);
					ui_iowa_side_sprite2.gameObject.SetActive(false);
				} else if (enemyship_select == 1) {
					ui_yamato_side_sprite2.gameObject.SetActive(false);
					ui_iowa_side_sprite2.gameObject.SetActive(true);
				}
		
				ui_image_select_box.rectTransform.localPosition = new Vector2(-110.0f+(battle_stage*171.0f), 171.0f);
		
				if(battle_stage == 0){
					ui_image_alpha_cover.enabled = false;
					ui_image_delta_cover.enabled = true;
					ui_image_omega_cover.enabled = true;
				} else if(battle_stage == 1) {
					ui_image_alpha_cover.enabled = true;
					ui_image_delta_cover.enabled = false;
					ui_image_omega_cover.enabled = true;
				} else {
					ui_image_alpha_cover.enabled = true;
					ui_image_delta_cover.enabled = true;
					ui_image_omega_cover.enabled = false;
				}		
	 		
				// The history slots store ten times the displayed point, so dividing the five-slot
				// sum by 50 averages and rescales in one step. For example, slots of 20, 10, 20,
				// 30 and 10 give 90 / 50 = 1.80.
				float recent_5 = (game_manager.gamegod_pre1_win_point
					            + game_manager.gamegod_pre2_win_point
					            + game_manager.gamegod_pre3_win_point
					            + game_manager.gamegod_pre4_win_point
					            + game_manager.gamegod_pre5_win_point)/50.0f;
					
				// An average below -10 is replaced with -100 before display.
				if(recent_5 < -10.0f){recent_5 = -100.0f;}
					
				// The ten-slot sum is divided by 100 for the same reason: ten values, each stored
				// at ten times its displayed size.
				float recent_10 = (					  
					               game_manager.gamegod_pre1_win_point
					             + game_manager.gamegod_pre2_win_point
					             + game_manager.gamegod_pre3_win_point
					             + game_manager.gamegod_pre4_win_point
					             + game_manager.gamegod_pre5_win_point
					             + game_manager.gamegod_pre6_win_point
					             + game_manager.gamegod_pre7_win_point
					             + game_manager.gamegod_pre8_win_point
					             + game_manager.gamegod_pre9_win_point
					             + game_manager.gamegod_pre10_win_point)/100.0f;
					
				if(recent_10 < -10.0f){recent_10 = -100.0f;}
					
			// The record line lists battles, wins, wins on sink, draws and losses in that order.
			// The average level is one-based: an accumulated level of 6 over 4 battles shows 1 +
			// 1.5 = 2.50.
			ui_text_current_mydata.text = "PLAYER : " + game_manager.gamegod_myname.ToString() 
								+ "  \nBWSDL         : " + game_manager.gamegod_game_num.ToString() + "/" 
								                + game_manager.gamegod_win_num.ToString() + "/" 
								                + game_manager.gamegod_kowin_num.ToString() + "/" 
								                + game_manager.gamegod_draw_num.ToString() + "/" 
								                + game_manager.gamegod_lose_num.ToString() 
								+ " \nTotal Battles = " + game_manager.gamegod_game_num.ToString() 
								+ " \nWin Point     = " + game_manager.gamegod_win_point.ToString()
								+ " \nAvg.Win Point = " + ((float)game_manager.gamegod_win_point/game_manager.gamegod_game_num).ToString("F1")
								+ " \nAvg.Level     = " + (1.0f + (float)game_manager.gamegod_accumlated_my_level/game_manager.gamegod_game_num).ToString("F2");
			   // The recent averages are appended only once at least 5 or 10 battles have been
			   // recorded.
			   if(game_manager.gamegod_game_num >= 5){
				ui_text_current_mydata.text += "\nRecent 5 BP Avg = " + recent_5.ToString("F2");
			   }
			   if(game_manager.gamegod_game_num >= 10){
				ui_text_current_mydata.text += "\nRecent10 BP Avg = " + recent_10.ToString("F2");
			   }
		
			// The second column repeats the win, loss and draw counts and adds the raw last result
			// and the current level.
			ui_text_current_mydata2.text = "Wins         = " + game_manager.gamegod_win_num.ToString()
								+ " \nWins on Sink = " + game_manager.gamegod_kowin_num.ToString()
								+ " \nLoses        = " + game_manager.gamegod_lose_num.ToString()
								+ "\nDraws        = " + game_manager.gamegod_draw_num.ToString()
		    					+ "\nLast Battle  = " + game_manager.gamegod_lastgame_result.ToString()
								+ "\nBattle Stage = " + game_manager.gamegod_my_level.ToString();			
			// The rates are percentages of shots fired. For example, 40 shots, 10 hits and 2
			// critical hits give 25.0 and 5.0.
			ui_text_current_mydata3.text =	"Fires            = " + game_manager.gamegod_fire_num.ToString()
								+ " \nHits             = " + game_manager.gamegod_hit_num.ToString()
								+ " \nCritical Hits    = " + game_manager.gamegod_critical_num.ToString()
								+ " \nHit Rate(%)      = " + ((100.0f * game_manager.gamegod_hit_num )/(game_manager.gamegod_fire_num)).ToString("F1")
								+ " \nCritical Rate(%) = " + ((100.0f * game_manager.gamegod_critical_num)/(game_manager.gamegod_fire_num)).ToString("F1");
			
		    if(game_manager.gamegod_pre1_win_point != -100){
				ui_text_historical_data.text = " 1: " + (game_manager.gamegod_pre1_win_point/10.0f).ToString("F2");
			   if(game_manager.gamegod_pre2_win_point != -100){
				ui_text_historical_data.text += "\n 2: " + (game_manager.gamegod_pre2_win_point/10.0f).ToString("F2");
			  	if(game_manager.gamegod_pre3_win_point != -100){
				ui_text_historical_data.text += "\n 3: " + (game_manager.gamegod_pre3_win_point/10.0f).ToString("F2");
				if(game_manager.gamegod_pre4_win_point != -100){
				ui_text_historical_data.text += "\n 4: " + (game_manager.gamegod_pre4_win_point/10.0f).ToString("F2");
				if(game_manager.gamegod_pre5_win_point != -100){
				ui_text_historical_data.text += "\n 5: " + (game_manager.gamegod_pre5_win_point/10.0f).ToString("F2");
				if(game_manager.gamegod_pre6_win_point != -100){
				ui_text_historical_data.text += "\n 6: " + (game_manager.gamegod_pre6_win_point/10.0f).ToString("F2");
				if(game_manager.gamegod_pre7_win_point != -100){
				ui_text_historical_data.text += "\n 7: " + (game_manager.gamegod_pre7_win_point/10.0f).ToString("F2");
				if(game_manager.gamegod_pre8_win_point != -100){
				ui_text_historical_data.text += "\n 8: " + (game_manager.gamegod_pre8_win_point/10.0f).ToString("F2");
				if(game_manager.gamegod_pre9_win_point != -100){
				ui_text_historical_data.text += "\n 9: " + (game_manager.gamegod_pre9_win_point/10.0f).ToString("F2");
				if(game_manager.gamegod_pre10_win_point != -100){
				ui_text_historical_data.text += "\n10: " + (game_manager.gamegod_pre10_win_point/10.0f).ToString("F2");
				}
				}
				}
				}
				}
				}
				}
				}
				}	
				}			
		 	
			// These placeholder texts remain for any level whose game count is still zero.
			ui_text_level1_mydata.text   = "No L1 Battle";
		 	ui_text_level2_mydata.text   = "No L2 Battle";
		 	ui_text_level3_mydata.text   = "No L3 Battle";

			// The per-level block is built only when that level has games, which keeps the
			// divisions by game_num from dividing by zero.
			if(game_manager.gamegod_s0_game_num != 0){
			// For example, 4 level-1 games with 3 wins, 1 win on sink and 60 win points show an
			// average of 15.0, a win ratio of 75.0% and a win-on-sink ratio of 25.0%.
			ui_text_level1_mydata.text   = "BWSDL  : " + game_manager.gamegod_s0_game_num.ToString() + "/"
	    								 + game_manager.gamegod_s0_win_num.ToString() + "/" 
										 + game_manager.gamegod_s0_kowin_num.ToString() + "/" 
										 + game_manager.gamegod_s0_draw_num.ToString() + "/" 
										 + game_manager.gamegod_s0_lose_num.ToString() + " \nBattles: " 
		   								 + game_manager.gamegod_s0_game_num.ToString() + " \nAve WinPnt : " 
										 + ((float)game_manager.gamegod_s0_win_point/game_manager.gamegod_s0_game_num).ToString("F1") + " \nWin Ratio " 
										 + (100.0f * game_manager.gamegod_s0_win_num/game_manager.gamegod_s0_game_num).ToString("F1") + "% \nWinOnSink R: " 
										 + (100.0f * game_manager.gamegod_s0_kowin_num/game_manager.gamegod_s0_game_num).ToString("F1") + "%";
			}
			if(game_manager.gamegod_s1_game_num != 0){
			ui_text_level2_mydata.text   = "BWSDL  : " + game_manager.gamegod_s1_game_num.ToString() + "/"
	    								 + game_manager.gamegod_s1_win_num.ToString() + "/" 
										 + game_manager.gamegod_s1_kowin_num.ToString() + "/" 
										 + game_manager.gamegod_s1_draw_num.ToString() + "/" 
										 + game_manager.gamegod_s1_lose_num.ToString() + " \nBattles: " 
		   								 + game_manager.gamegod_s1_game_num.ToString() + " \nAve WinPnt : " 
										 + ((float)game_manager.gamegod_s1_win_point/game_manager.gamegod_s1_game_num).ToString("F1") + " \nWin Ratio " 
										 + (100.0f * game_manager.gamegod_s1_win_num/game_manager.gamegod_s1_game_num).ToString("F1") + "% \nWinOnSink R: " 
										 + (100.0f * game_manager.gamegod_s1_kowin_num/game_manager.gamegod_s1_game_num).ToString("F1") + "%";
			}
			if(game_manager.gamegod_s2_game_num != 0){		 
			ui_text_level3_mydata.text   = "BWSDL  : " + game_manager.gamegod_s2_game_num.ToString() + "/"
	    								 + game_manager.gamegod_s2_win_num.ToString() + "/" 
										 + game_manager.gamegod_s2_kowin_num.ToString() + "/" 
										 + game_manager.gamegod_s2_draw_num.ToString() + "/" 
										 + game_manager.gamegod_s2_lose_num.ToString() + " \nBattles: " 
		   								 + game_manager.gamegod_s2_game_num.ToString() + " \nAve WinPnt : " 
										 + ((float)game_manager.gamegod_s2_win_point/game_manager.gamegod_s2_game_num).ToString("F1") + " \nWin Ratio " 
										 + (100.0f * game_manager.gamegod_s2_win_num/game_manager.gamegod_s2_game_num).ToString("F1") +"% \nWinOnSink R: " 
										 + (100.0f * game_manager.gamegod_s2_kowin_num/game_manager.gamegod_s2_game_num).ToString("F1") + "%";
			}
				
			}	// for input game_manager.gamegod_startmode == 2
		} // for input-> input_selection_enable == 1
		}
		
		
		// Either a bonus ticket or the fifth ad privilege unlocks the first bonus stage. Neither
		// value is consumed here; On_Bonus_Stage1_start clears whichever one it uses.
		if(game_manager.gamegod_ticket_to_bonus_stage != 0){
			bonus_stage_1_enable  = 1;
		}else if(game_manager.gamegod_ads_privilege4 != 0){
			bonus_stage_1_enable  = 1;
		}
		
		// Once unlocked, the cover and the explanation text over the bonus button are hidden,
		// which also turns on the button pulse below.
		if(bonus_stage_1_enable == 1) {
			ui_image_bonus_stage1_cover.enabled = false;
			ui_text_bonus_stage_detail_explanation.enabled = false;
		}else{
			ui_image_bonus_stage1_cover.enabled = true;
			ui_text_bonus_stage_detail_explanation.enabled = true;
		}
			
		
		 // The manual overlay follows manual_display_mode only while manual_display_mode_ena is 1.
		 // In mode 1 the image for the current language and the return button are shown; mode 0
		 // hides both images and the button.
		 if(manual_display_mode == 1 && manual_display_mode_ena == 1) {
			if(game_manager.gamegod_systemlanguage == 1){
				ui_image_wait_transfer_japanese.gameObject.SetActive(true);
			} else {
				ui_image_wait_transfer.gameObject.SetActive(true);
			}
			ui_button_manual_return.gameObject.SetActive(true);
		} else if(manual_display_mode == 0 && manual_display_mode_ena == 1){
			ui_image_wait_transfer.gameObject.SetActive(false);
			ui_image_wait_transfer_japanese.gameObject.SetActive(false);
			ui_button_manual_return.gameObject.SetActive(false);
		}
	
		all_time += Time.deltaTime;
	
		// The cosine gives a cycle value from 0.4 to 1.0 with a period of 2π/8, about 0.79 s. The
		// button background pulses between white and a red tint, and its caption between white and
		// a green tint. Both lookups run by name on every frame, so the start button has to stay
		// active.
		if(game_manager.gamegod_startmode < 5){
		
			float cycle = 0.3f * Mathf.Cos(8.0f*all_time) + 0.7f;
	
			Image sgbc = GameObject.Find("button_STARTGAME").GetComponent<Image>();
			sgbc.color = new Color(1.0f, cycle, cycle);
		
			Transform sgct = GameObject.Find("button_STARTGAME").transform.FindChild("Text");
			Text sgtc = sgct.gameObject.GetComponent<Text>();
			sgtc.color = new Color( cycle, 1.0f, cycle);
		
		}
		
		// The bonus button pulses the same way, but only while its cover image is disabled.
		if(!ui_image_bonus_stage1_cover.enabled){
			float cycle = 0.3f * Mathf.Cos(8.0f*all_time) + 0.7f;
		
			Image sgbc = GameObject.Find("Button_goto_bonus_stage1").GetComponent<Image>();
			sgbc.color = new Color(1.0f, cycle, cycle);
		
			Transform sgct = GameObject.Find("Button_goto_bonus_stage1").transform.FindChild("Text");
			Text sgtc = sgct.gameObject.GetComponent<Text>();
			sgtc.color = new Color( cycle, 1.0f, cycle);
		}

	
		
		
		// While the ads panel is shown, the status that the panel's Ads_video_bob_control
		// component exposes is read on every frame.
		if(ads_video_panel_display_enable == 1) {
			
			int acs = g_ui_panel_ads_video.GetComponent<Ads_video_bob_control>().current_ads_status;
			
			// Status 2, 4 and 5 show the cover with a not-ready, skipped or failed message in the
			// current language. Status 3 clears the message and hides the cover. Status 0 and 1
			// change nothing on screen.
			if(acs== 0){
				
			} else if(acs == 1) {
				acs = 0;
			} else if(acs == 2) {
				ui_image_ads_cover.enabled = true;
				ui_text_ads_wait_message.enabled = true;
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_ads_wait_message.text = "広告ビデオサービスが停止中 \n 後ほど再試行願います";
				} else {
					ui_text_ads_wait_message.text = "Ads Function is not Ready. \n Please Retry Later";
				}
				acs = 0;
			} else if(acs == 3) {
				acs = 0;
				Debug.Log("Ads Video normal finished **** ");
				ui_text_ads_wait_message.text = string.Empty;
				ui_image_ads_cover.enabled = false;
				ui_text_ads_wait_message.enabled = false; 
			} else if(acs == 4) {
				ui_image_ads_cover.enabled = true;
				ui_text_ads_wait_message.enabled = true;
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_ads_wait_message.text = "広告ビデオが中断されました。 \n 緊急支援能力を獲得できません";
				} else {
					ui_text_ads_wait_message.text = "Video Play was skipped. \n You cannot get Rescue Ability";
				}
				acs = 0;
			}	else if(acs == 5) {
				ui_image_ads_cover.enabled = true;
				ui_text_ads_wait_message.enabled = true;
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_ads_wait_message.text = "広告ビデオ再生に失敗しました \n 後ほど再試行願います";
				} else {
					ui_text_ads_wait_message.text = "Video Play was failed. \n Please Retry Later";
				}
				acs = 0;
		  	}
		
		  	// The reward slots are redrawn on every frame while the panel is open, so a privilege
		  	// granted elsewhere shows up immediately.
		  	On_update_Adspanel_display();
		} else {
			// With the panel closed, it is moved off screen again on every frame.
			g_ui_panel_ads_video.transform.localPosition = ui_panel_off_display;
		}
		
		// The five green indicators outside the ads panel show whether each privilege field is
		// non-zero, which is a looser test than the exact value 72 the launch code checks for.
		if(game_manager.gamegod_ads_privilege0 != 0){
			ui_image_ads_privilege_green1.enabled = true;
		} else {
			ui_image_ads_privilege_green1.enabled = false;
		}
		
		if(game_manager.gamegod_ads_privilege1 != 0){
			ui_image_ads_privilege_green2.enabled = true;
		} else {
			ui_image_ads_privilege_green2.enabled = false;
		}
		
		if(game_manager.gamegod_ads_privilege2 != 0){
			ui_image_ads_privilege_green3.enabled = true;
		} else {
			ui_image_ads_privilege_green3.enabled = false;
		}
		
		if(game_manager.gamegod_ads_privilege3 != 0){
			ui_image_ads_privilege_green4.enabled = true;
		} else {
			ui_image_ads_privilege_green4.enabled = false;
		}
		
		if(game_manager.gamegod_ads_privilege4 != 0){
			ui_image_ads_privilege_green5.enabled = true;
		} else {
			ui_image_ads_privilege_green5.enabled = false;
		}
		
	}
	
	/// <summary>
	/// Sets the light, cover and status text of each of the five reward slots. Slot 1 also depends
	/// on the stock: at 24 torpedoes or more it shows green and covered, with a message saying
	/// there are already enough torpedoes. For example, a stock of 30 gives that result whatever
	/// gamegod_ads_privilege0 holds.
	/// </summary>
	void On_update_Adspanel_display() {
		if(game_manager.gamegod_total_houdan_stock < 24) {
			// Below 24 torpedoes, slot 1 follows the same owned or not-owned pattern as the other
			// slots.
			if(game_manager.gamegod_ads_privilege0 != 0) {
				ui_image_green_light1.enabled = true;
				ui_image_red_light1.enabled = false;
				ui_image_ads_unit1_cover.enabled = true;
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_rescue_status1.text = "既に所有しています";
				} else {
					ui_text_rescue_status1.text = "You already have this Function";
				}			
			} else {
				ui_image_green_light1.enabled = false;
				ui_image_red_light1.enabled = true;
				ui_image_ads_unit1_cover.enabled = false;
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_rescue_status1.text = "ビデオ視聴\n獲得可能";
				} else {
					ui_text_rescue_status1.text = "You can get this Function";
				}
			}
		} else {
				ui_image_green_light1.enabled = true;
				ui_image_red_light1.enabled = false;
				ui_image_ads_unit1_cover.enabled = true;
			if(game_manager.gamegod_systemlanguage == 1){
					ui_text_rescue_status1.text = "魚雷多数所有";
			} else {
					ui_text_rescue_status1.text = "You already have enough torpedoes.";
			}
		}
		// For slots 2 to 5, a non-zero privilege shows green, covered and "already have", while
		// zero shows red, uncovered and "can get". This class only reads the privilege fields; it
		// never grants them.
		if(game_manager.gamegod_ads_privilege1 != 0) {
				ui_image_green_light2.enabled = true;
				ui_image_red_light2.enabled = false;
				ui_image_ads_unit2_cover.enabled = true;
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_rescue_status2.text = "既に所有しています";
				} else {
					ui_text_rescue_status2.text = "You already have this Function";
				}			
		} else {
				ui_image_green_light2.enabled = false;
				ui_image_red_light2.enabled = true;
				ui_image_ads_unit2_cover.enabled = false;
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_rescue_status2.text = "ビデオ視聴\n獲得可能";
				} else {
					ui_text_rescue_status2.text = "You can get this Function";
				}
		}
		if(game_manager.gamegod_ads_privilege2 != 0) {
				ui_image_green_light3.enabled = true;
				ui_image_red_light3.enabled = false;
				ui_image_ads_unit3_cover.enabled = true;
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_rescue_status3.text = "既に所有しています";
				} else {
					ui_text_rescue_status3.text = "You already have this Function";
				}			
		} else {
				ui_image_green_light3.enabled = false;
				ui_image_red_light3.enabled = true;
				ui_image_ads_unit3_cover.enabled = false;
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_rescue_status3.text = "ビデオ視聴\n獲得可能";
				} else {
					ui_text_rescue_status3.text = "You can get this Function";
				}
		}
		if(game_manager.gamegod_ads_privilege3 != 0) {
				ui_image_green_light4.enabled = true;
				ui_image_red_light4.enabled = false;
				ui_image_ads_unit4_cover.enabled = true;
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_rescue_status4.text = "既に所有しています";
				} else {
					ui_text_rescue_status4.text = "You already have this Function";
				}			
		} else {
				ui_image_green_light4.enabled = false;
				ui_image_red_light4.enabled = true;
				ui_image_ads_unit4_cover.enabled = false;
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_rescue_status4.text = "ビデオ視聴\n獲得可能";
				} else {
					ui_text_rescue_status4.text = "You can get this Function";
				}
		}
		
		if(game_manager.gamegod_ads_privilege4 != 0) {
				ui_image_green_light5.enabled = true;
				ui_image_red_light5.enabled = false;
				ui_image_ads_unit5_cover.enabled = true;
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_rescue_status5.text = "既に所有しています";
				} else {
					ui_text_rescue_status5.text = "You already have this Function";
				}			
		} else {
				ui_image_green_light5.enabled = false;
				ui_image_red_light5.enabled = true;
				ui_image_ads_unit5_cover.enabled = false;
				if(game_manager.gamegod_systemlanguage == 1){
					ui_text_rescue_status5.text = "ビデオ視聴\n獲得可能";
				} else {
					ui_text_rescue_status5.text = "You can get this Function";
				}
		}
	}
	
	/// <summary>
	/// The explanation panel is shown by moving it to the origin and hidden by moving it back to x
	/// = -2000.
	/// </summary>
	public void OnExplanationPanelON()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_explanation_panel.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);	
	}
	
	public void OnExplanationPanelOFF()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_explanation_panel.transform.localPosition = new Vector3(-2000.0f,0.0f,0.0f);
	}
	
	/// <summary>
	/// Without a save, a new game starts at once. With one, the alarm panel is moved on screen, and
	/// its OK and cancel buttons call the next two handlers.
	/// </summary>
	public void OnNewGameButtonPush()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		if(game_manager.gamegod_savedata_ready != 1) {
			OnNewGameStart();
		} else {
			g_ui_alarm_panel.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		}
	}
	
	/// <summary>
	/// Cancelling hides the alarm and explanation panels and leaves the title screen as it was.
	/// </summary>
	public void OnNewGameButtonCancelPush()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_alarm_panel.transform.localPosition = new Vector3(0.0f,3000.0f,0.0f);
		g_ui_explanation_panel.transform.localPosition = new Vector3(-2000.0f,0.0f,0.0f);
	}
	
	
	/// <summary>
	/// Confirming only starts the setup. The old save in PlayerPrefs is overwritten only when
	/// OnStartGame calls OnParameterSave.
	/// </summary>
	public void OnNewGameButtonOKPush()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_alarm_panel.transform.localPosition = new Vector3(0.0f,3000.0f,0.0f);
		g_ui_explanation_panel.transform.localPosition = new Vector3(-2000.0f,0.0f,0.0f);
		OnNewGameStart();
	}
	
	/// <summary>
	/// Opens the new-game setup. The setup panel is moved on screen, the title music stops, the
	/// cover and title buttons are hidden, and the name field, ship toggles, start button and stage
	/// labels are shown while the record texts stay hidden. It does not reset game_manager itself;
	/// that reset happened in Start, and only when startmode was 1.
	/// </summary>
	public void OnNewGameStart()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_alarm_panel.transform.localPosition = new Vector3(0.0f,3000.0f,0.0f);
		g_ui_explanation_panel.transform.localPosition = new Vector3(-2000.0f,0.0f,0.0f);
		
		g_ui_panel_initial_game_input.transform.localPosition = ui_panel_initial_game_input_position;
		
		sound_title_music.Stop();
		
		ui_image_cover.gameObject.SetActive(false);
		ui_image_cover_japanese.gameObject.SetActive(false);
		ui_image_title_black_back.gameObject.SetActive(false);
		ui_image_wellato_logo.gameObject.SetActive(false);
		ui_image_wait_transfer.gameObject.SetActive(false);
		ui_image_wait_transfer_japanese.gameObject.SetActive(false);
		ui_button_continue.gameObject.SetActive(false);
		ui_button_newgame.gameObject.SetActive(false);
		ui_text_enter_information.gameObject.SetActive(true);
		ui_image_game_history_back.gameObject.SetActive(true);
		ui_inputfield_nameinput.gameObject.SetActive(true);
		ui_inputfield_magicword.gameObject.SetActive(false);
		ui_button_startgame.gameObject.SetActive(true);
		ui_toggle_myship_iowa.gameObject.SetActive(true);
		ui_toggle_myship_yamato.gameObject.SetActive(true);
		
		ui_text_yourname.gameObject.SetActive(true);
		ui_text_master.gameObject.SetActive(true);
		ui_text_profinent.gameObject.SetActive(true);
		ui_text_beginner.gameObject.SetActive(true);
		ui_text_master_ship.gameObject.SetActive(true);
		ui_text_profinent_ship.gameObject.SetActive(true);
		ui_text_beginner_ship.gameObject.SetActive(true);
		ui_text_1st_battle.gameObject.SetActive(true);
		ui_text_2nd_battle.gameObject.SetActive(true);
		ui_text_3rd_battle.gameObject.SetActive(true);
	
		ui_image_beginner.gameObject.SetActive(true);
		ui_image_profinent.gameObject.SetActive(true);
		ui_image_master.gameObject.SetActive(true);
		ui_yamato_side_sprite.gameObject.SetActive(true);
		ui_iowa_side_sprite.gameObject.SetActive(true);
		ui_yamato_side_sprite2.gameObject.SetActive(true);
		ui_iowa_side_sprite2.gameObject.SetActive(true);
		ui_image_select_box.gameObject.SetActive(true);
		
		ui_text_current_mydata.gameObject.SetActive(false);
		ui_text_current_mydata2.gameObject.SetActive(false);
		ui_text_current_mydata3.gameObject.SetActive(false);
		ui_text_bonus_result_history.gameObject.SetActive(false);
		
		ui_text_level1_mydata.gameObject.SetActive(false);
		ui_text_level2_mydata.gameObject.SetActive(false);
		ui_text_level3_mydata.gameObject.SetActive(false);
		ui_text_historical_data.gameObject.SetActive(false);
	
		// Turning on input starts the name, toggle and label polling in Update.
		input_selection_enable = 1;
		
		
	}
	
	/// <summary>
	/// Resumes a saved game. It loads every stored field, copies the level and ships into the local
	/// selection, shows the record view, fills its texts once and switches startmode to 2 so that
	/// Update keeps them up to date.
	/// </summary>
	public void OnContinueGameStart()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		
		// Same stock check as in Start, but here a failed check gives 0 instead of 200.
		if((PlayerPrefs.GetInt ("40")+PlayerPrefs.GetInt("43"))==6298){
			game_manager.gamegod_total_houdan_stock = PlayerPrefs.GetInt ("40"); 
		} else {
			game_manager.gamegod_total_houdan_stock = 0;
		}
		
		g_ui_alarm_panel.transform.localPosition = new Vector3(0.0f,3000.0f,0.0f);
		g_ui_explanation_panel.transform.localPosition = new Vector3(-2000.0f,0.0f,0.0f);
		// OnParameterLoad must run before the next lines, which copy the loaded level and ship
		// choices into the local fields.
		OnParameterLoad();
		
		battle_stage = game_manager.gamegod_my_level;
		
		myship_select = game_manager.gamegod_myship_select;
		enemyship_select = game_manager.gamegod_enemyship_select;
		
		// Only this_battle_houdan is added back, and only when it is positive; the bonus count is
		// not added on this path.
		if(game_manager.gamegod_this_battle_houdan > 0){
			game_manager.gamegod_total_houdan_stock += game_manager.gamegod_this_battle_houdan;
		}
		
		ui_image_cover.gameObject.SetActive(false);
		ui_image_cover_japanese.gameObject.SetActive(false);
		ui_image_title_black_back.gameObject.SetActive(false);
		ui_image_wellato_logo.gameObject.SetActive(false);
		ui_image_wait_transfer.gameObject.SetActive(false);
		ui_image_wait_transfer_japanese.gameObject.SetActive(false);
		ui_button_continue.gameObject.SetActive(false);
		ui_button_newgame.gameObject.SetActive(false);
		
		
		ui_image_game_history_back.gameObject.SetActive(true);
		
		ui_inputfield_nameinput.gameObject.SetActive(false);
		ui_text_enter_information.gameObject.SetActive(false);
		ui_button_startgame.gameObject.SetActive(true);
		ui_toggle_myship_iowa.gameObject.SetActive(false);
		ui_toggle_myship_yamato.gameObject.SetActive(false);
		
		ui_text_yourname.gameObject.SetActive(true);
		ui_text_master.gameObject.SetActive(true);
		ui_text_profinent.gameObject.SetActive(true);
		ui_text_beginner.gameObject.SetActive(true);
		ui_text_master_ship.gameObject.SetActive(true);
		ui_text_profinent_ship.gameObject.SetActive(true);
		ui_text_beginner_ship.gameObject.SetActive(true);
		ui_text_1st_battle.gameObject.SetActive(true);
		ui_text_2nd_battle.gameObject.SetActive(true);
		ui_text_3rd_battle.gameObject.SetActive(true);
	
		ui_image_beginner.gameObject.SetActive(true);
		ui_image_profinent.gameObject.SetActive(true);
		ui_image_master.gameObject.SetActive(true);
		ui_yamato_side_sprite.gameObject.SetActive(true);
		ui_iowa_side_sprite.gameObject.SetActive(true);
		ui_yamato_side_sprite2.gameObject.SetActive(true);
		ui_iowa_side_sprite2.gameObject.SetActive(true);
		ui_image_select_box.gameObject.SetActive(true);
		
		ui_text_current_mydata.gameObject.SetActive(true);
		ui_text_current_mydata2.gameObject.SetActive(true);
		ui_text_current_mydata3.gameObject.SetActive(true);
		ui_text_bonus_result_history.gameObject.SetActive(true);
		
		ui_text_level1_mydata.gameObject.SetActive(true);
		ui_text_level2_mydata.gameObject.SetActive(true);
		ui_text_level3_mydata.gameObject.SetActive(true);
		ui_text_historical_data.gameObject.SetActive(true);
	
		// This fills the record text once so the view is not empty. Update replaces it on its next
		// quarter-second tick, which comes right away because ui_timer2 has kept growing.
		ui_text_current_mydata.text = "PLAYER : " + game_manager.gamegod_myname.ToString() 
								+ "  \nBWSDL         : " + game_manager.gamegod_game_num.ToString() + "/" 
								                + game_manager.gamegod_win_num.ToString() + "/" 
								                + game_manager.gamegod_kowin_num.ToString() + "/" 
								                + game_manager.gamegod_draw_num.ToString() + "/" 
								                + game_manager.gamegod_lose_num.ToString() 
								+ " \nTotal Battles = " + game_manager.gamegod_game_num.ToString() 
								+ " \nWin Point     = " + game_manager.gamegod_win_point.ToString()
								+ " \nAvg.Win Point = " + ((float)game_manager.gamegod_win_point/game_manager.gamegod_game_num).ToString("F1")
								+ " \nAvg.Level     = " + (1.0f + (float)game_manager.gamegod_accumlated_my_level/game_manager.gamegod_game_num).ToString("F2");
		
		ui_text_current_mydata2.text = "Wins         = " + game_manager.gamegod_win_num.ToString()
								+ " \nWins on Sink = " + game_manager.gamegod_kowin_num.ToString()
								+ " \nLoses        = " + game_manager.gamegod_lose_num.ToString()
								+ "\nDraws        = " + game_manager.gamegod_draw_num.ToString()
		    					+ "\nLast Battle  = " + game_manager.gamegod_lastgame_result.ToString()
								+ "\nBattle Stage = " + game_manager.gamegod_my_level.ToString();			
		ui_text_current_mydata3.text =	"Fires            = " + game_manager.gamegod_fire_num.ToString()
								+ " \nHits             = " + game_manager.gamegod_hit_num.ToString()
								+ " \nCritical Hits    = " + game_manager.gamegod_critical_num.ToString()
								+ " \nHit Rate(%)      = " + ((100.0f * game_manager.gamegod_hit_num )/(game_manager.gamegod_fire_num)).ToString("F1")
								+ " \nCritical Rate(%) = " + ((100.0f * game_manager.gamegod_critical_num)/(game_manager.gamegod_fire_num)).ToString("F1")
								+ " \nmy battleship(2) = " + game_manager.gamegod_myship_select.ToString();

		// Unlike the listing in Update, this prints all ten slots, so empty slots at -100 appear
		// as -10.00 until Update replaces the text.
		ui_text_historical_data.text = (game_manager.gamegod_pre1_win_point/10.0f).ToString("F2") + "\n" +
								   (game_manager.gamegod_pre2_win_point/10.0f).ToString("F2") + "\n" +
								   (game_manager.gamegod_pre3_win_point/10.0f).ToString("F2") + "\n" +
								   (game_manager.gamegod_pre4_win_point/10.0f).ToString("F2") + "\n" +
								   (game_manager.gamegod_pre5_win_point/10.0f).ToString("F2") + "\n" +
								   (game_manager.gamegod_pre6_win_point/10.0f).ToString("F2") + "\n" +
								   (game_manager.gamegod_pre7_win_point/10.0f).ToString("F2") + "\n" +
								   (game_manager.gamegod_pre8_win_point/10.0f).ToString("F2") + "\n" +
								   (game_manager.gamegod_pre9_win_point/10.0f).ToString("F2") + "\n" +
								   (game_manager.gamegod_pre10_win_point/10.0f).ToString("F2");
		ui_text_level1_mydata.text   = "No L1 Battle";
		 ui_text_level2_mydata.text   = "No L2 Battle";
		 ui_text_level3_mydata.text   = "No L3 Battle";
		
		if(game_manager.gamegod_s0_game_num != 0){
		ui_text_level1_mydata.text   = "BWSDL  : " + game_manager.gamegod_s0_game_num.ToString() + "/"
	    								 + game_manager.gamegod_s0_win_num.ToString() + "/" 
										 + game_manager.gamegod_s0_kowin_num.ToString() + "/" 
										 + game_manager.gamegod_s0_draw_num.ToString() + "/" 
										 + game_manager.gamegod_s0_lose_num.ToString() + " \nBattles: " 
		   								 + game_manager.gamegod_s0_game_num.ToString() + " \nAve WinPnt : " 
										 + ((float)game_manager.gamegod_s0_win_point/game_manager.gamegod_s0_game_num).ToString("F1") + " \nWin Ratio " 
										 + (100.0f * game_manager.gamegod_s0_win_num/game_manager.gamegod_s0_game_num).ToString("F1") + "% \nWinOnSink R: " 
										 + (100.0f * game_manager.gamegod_s0_kowin_num/game_manager.gamegod_s0_game_num).ToString("F1") + "%";
		}
		if(game_manager.gamegod_s1_game_num != 0){
		ui_text_level2_mydata.text   = "BWSDL  : " + game_manager.gamegod_s1_game_num.ToString() + "/"
	    								 + game_manager.gamegod_s1_win_num.ToString() + "/" 
										 + game_manager.gamegod_s1_kowin_num.ToString() + "/" 
										 + game_manager.gamegod_s1_draw_num.ToString() + "/" 
										 + game_manager.gamegod_s1_lose_num.ToString() + " \nBattles: " 
		   								 + game_manager.gamegod_s1_game_num.ToString() + " \nAve WinPnt : " 
										 + ((float)game_manager.gamegod_s1_win_point/game_manager.gamegod_s1_game_num).ToString("F1") + " \nWin Ratio " 
										 + (100.0f * game_manager.gamegod_s1_win_num/game_manager.gamegod_s1_game_num).ToString("F1") + "% \nWinOnSink R: " 
										 + (100.0f * game_manager.gamegod_s1_kowin_num/game_manager.gamegod_s1_game_num).ToString("F1") + "%";
		}
		if(game_manager.gamegod_s2_game_num != 0){		 
		ui_text_level3_mydata.text   = "BWSDL  : " + game_manager.gamegod_s2_game_num.ToString() + "/"
	    								 + game_manager.gamegod_s2_win_num.ToString() + "/" 
										 + game_manager.gamegod_s2_kowin_num.ToString() + "/" 
										 + game_manager.gamegod_s2_draw_num.ToString() + "/" 
										 + game_manager.gamegod_s2_lose_num.ToString() + " \nBattles: " 
		   								 + game_manager.gamegod_s2_game_num.ToString() + " \nAve WinPnt : " 
										 + ((float)game_manager.gamegod_s2_win_point/game_manager.gamegod_s2_game_num).ToString("F1") + " \nWin Ratio " 
										 + (100.0f * game_manager.gamegod_s2_win_num/game_manager.gamegod_s2_game_num).ToString("F1") + "% \nWinOnSink R: " 
										 + (100.0f * game_manager.gamegod_s2_kowin_num/game_manager.gamegod_s2_game_num).ToString("F1") + "%";
		}
		
		// From now on Update treats the screen as the record view, and the launch handlers see the
		// same mode.
		game_manager.gamegod_startmode = 2;
		input_selection_enable = 1;
	}
	
	/// <summary>
	/// Writes every game_manager record field to PlayerPrefs under fixed numeric keys and sets the
	/// save marker. The torpedo stock pair "40" and "43" is written separately by
	/// OnSaveTotalHoudanStock. The history keys run in reverse: "100" holds the oldest slot and
	/// "109" the newest. Every key written here must have a matching read in OnParameterLoad.
	/// </summary>
	public void OnParameterSave()
	{
		Debug.Log("*** ParameterSave Done ***");
		PlayerPrefs.SetInt ("1", game_manager.gamegod_myship_select);
		PlayerPrefs.SetInt ("2", game_manager.gamegod_enemyship_select);
		PlayerPrefs.SetInt ("3", game_manager.gamegod_my_level);
		PlayerPrefs.SetInt ("4", game_manager.gamegod_enemy_level);
		PlayerPrefs.SetInt ("5", game_manager.gamegod_accumlated_my_level);
		
		PlayerPrefs.SetInt ("10", game_manager.gamegod_current_stage_level);
		PlayerPrefs.SetInt ("11", game_manager.gamegod_next_stage_level);
		PlayerPrefs.SetInt ("12", game_manager.gamegod_lastgame_result);
		PlayerPrefs.SetInt ("13", game_manager.gamegod_lastgame_win_point);
		
		PlayerPrefs.SetInt ("20", game_manager.gamegod_game_num);
		PlayerPrefs.SetInt ("21", game_manager.gamegod_win_point);
		
		PlayerPrefs.SetInt ("30", game_manager.gamegod_win_num);
		PlayerPrefs.SetInt ("31", game_manager.gamegod_kowin_num);
		PlayerPrefs.SetInt ("32", game_manager.gamegod_kolose_num);
		PlayerPrefs.SetInt ("33", game_manager.gamegod_draw_num);
		PlayerPrefs.SetInt ("34", game_manager.gamegod_lose_num);
		
		PlayerPrefs.SetInt ("41", game_manager.gamegod_this_battle_houdan);
		PlayerPrefs.SetInt ("42", game_manager.gamegod_this_battle_bonus_houdan);
		PlayerPrefs.SetInt ("50", game_manager.gamegod_fire_num);
		PlayerPrefs.SetInt ("51", game_manager.gamegod_hit_num);
		PlayerPrefs.SetInt ("52", game_manager.gamegod_critical_num);
		
		PlayerPrefs.SetInt ("60", game_manager.gamegod_debug_bigdamage);
		PlayerPrefs.SetInt ("61", game_manager.gamegod_debug_shorttime);
		PlayerPrefs.SetInt ("62", game_manager.gamegod_debug_mynodamage);
		PlayerPrefs.SetInt ("63", game_manager.gamegod_debug_debugmode);
		PlayerPrefs.SetInt ("64", game_manager.gamegod_meichu_up);
		PlayerPrefs.SetInt ("65", game_manager.gamegod_bougyo_up1);
		PlayerPrefs.SetInt ("66", game_manager.gamegod_bougyo_up2);
		PlayerPrefs.SetInt ("67", game_manager.gamegod_houdan_up);
		PlayerPrefs.SetInt ("68", game_manager.gamegod_seisha_enable);
	
		PlayerPrefs.SetInt ("69", game_manager.gamegod_enemy_chakudan_disable);
		
		PlayerPrefs.SetString("myname", game_manager.gamegod_myname);
		
		// This is the marker Start compares against to decide whether the continue button appears.
		PlayerPrefs.SetString("check","BOB_SAVEDATA_READY");
		
		PlayerPrefs.SetInt ("70", game_manager.gamegod_s0_game_num);
		PlayerPrefs.SetInt ("71", game_manager.gamegod_s0_win_point);
		PlayerPrefs.SetInt ("72", game_manager.gamegod_s0_win_num);
		PlayerPrefs.SetInt ("73", game_manager.gamegod_s0_kowin_num);
		PlayerPrefs.SetInt ("74", game_manager.gamegod_s0_kolose_num);
		PlayerPrefs.SetInt ("75", game_manager.gamegod_s0_draw_num);
		PlayerPrefs.SetInt ("76", game_manager.gamegod_s0_lose_num);
		
		PlayerPrefs.SetInt ("80", game_manager.gamegod_s1_game_num);
		PlayerPrefs.SetInt ("81", game_manager.gamegod_s1_win_point);
		PlayerPrefs.SetInt ("82", game_manager.gamegod_s1_win_num);
		PlayerPrefs.SetInt ("83", game_manager.gamegod_s1_kowin_num);
		PlayerPrefs.SetInt ("84", game_manager.gamegod_s1_kolose_num);
		PlayerPrefs.SetInt ("85", game_manager.gamegod_s1_draw_num);
		PlayerPrefs.SetInt ("86", game_manager.gamegod_s1_lose_num);
		
		PlayerPrefs.SetInt ("90", game_manager.gamegod_s2_game_num);
		PlayerPrefs.SetInt ("91", game_manager.gamegod_s2_win_point);
		PlayerPrefs.SetInt ("92", game_manager.gamegod_s2_win_num);
		PlayerPrefs.SetInt ("93", game_manager.gamegod_s2_kowin_num);
		PlayerPrefs.SetInt ("94", game_manager.gamegod_s2_kolose_num);
		PlayerPrefs.SetInt ("95", game_manager.gamegod_s2_draw_num);
		PlayerPrefs.SetInt ("96", game_manager.gamegod_s2_lose_num);
		
		PlayerPrefs.SetInt("100",game_manager.gamegod_pre10_win_point);
		PlayerPrefs.SetInt("101",game_manager.gamegod_pre9_win_point);
		PlayerPrefs.SetInt("102",game_manager.gamegod_pre8_win_point);
		PlayerPrefs.SetInt("103",game_manager.gamegod_pre7_win_point);
		PlayerPrefs.SetInt("104",game_manager.gamegod_pre6_win_point);
		PlayerPrefs.SetInt("105",game_manager.gamegod_pre5_win_point);
		PlayerPrefs.SetInt("106",game_manager.gamegod_pre4_win_point);
		PlayerPrefs.SetInt("107",game_manager.gamegod_pre3_win_point);
		PlayerPrefs.SetInt("108",game_manager.gamegod_pre2_win_point);
		PlayerPrefs.SetInt("109",game_manager.gamegod_pre1_win_point);
		
		PlayerPrefs.SetInt("120",game_manager.gamegod_chakudan_view_disable);
		
		PlayerPrefs.SetInt("130",game_manager.gamegod_ads_privilege0);
		PlayerPrefs.SetInt("131",game_manager.gamegod_ads_privilege1);
		PlayerPrefs.SetInt("132",game_manager.gamegod_ads_privilege2);
		PlayerPrefs.SetInt("133",game_manager.gamegod_ads_privilege3);
		PlayerPrefs.SetInt("134",game_manager.gamegod_ads_privilege4);
		
		PlayerPrefs.SetInt("140", game_manager.gamegod_bonus_stage);
		PlayerPrefs.SetInt("141", game_manager.gamegod_bonus_lastgame_result);
		PlayerPrefs.SetInt("142", game_manager.gamegod_bonus_nextgame_stage);
		PlayerPrefs.SetInt("143", game_manager.gamegod_bonus_level1_number);
		PlayerPrefs.SetInt("144", game_manager.gamegod_bonus_level2_number);
		PlayerPrefs.SetInt("145", game_manager.gamegod_bonus_level3_number);
		PlayerPrefs.SetInt("146", game_manager.gamegod_bonus_level1_win_number);
		PlayerPrefs.SetInt("147", game_manager.gamegod_bonus_level2_win_number);
		PlayerPrefs.SetInt("148", game_manager.gamegod_bonus_level3_win_number);
		
	}
	
	/// <summary>
	/// Mirrors OnParameterSave key for key. Missing integer keys read as 0 and a missing name reads
	/// as an empty string. It touches neither the torpedo stock nor the save marker;
	/// OnContinueGameStart reads the stock itself before calling this.
	/// </summary>
	public void OnParameterLoad()
	{
		Debug.Log("*** ParameterLoad Done ***");
		game_manager.gamegod_myship_select    = PlayerPrefs.GetInt ("1");
		game_manager.gamegod_enemyship_select = PlayerPrefs.GetInt ("2");
		game_manager.gamegod_my_level         = PlayerPrefs.GetInt ("3");
		game_manager.gamegod_enemy_level      = PlayerPrefs.GetInt ("4");
		game_manager.gamegod_accumlated_my_level = PlayerPrefs.GetInt ("5");
		
		game_manager.gamegod_current_stage_level = PlayerPrefs.GetInt ("10");
		game_manager.gamegod_next_stage_level    = PlayerPrefs.GetInt ("11");
		game_manager.gamegod_lastgame_result     = PlayerPrefs.GetInt ("12");
		game_manager.gamegod_lastgame_win_point  = PlayerPrefs.GetInt ("13");
		
		game_manager.gamegod_game_num         = PlayerPrefs.GetInt ("20");
		game_manager.gamegod_win_point        = PlayerPrefs.GetInt ("21");
		
		game_manager.gamegod_win_num          = PlayerPrefs.GetInt ("30");
		game_manager.gamegod_kowin_num        = PlayerPrefs.GetInt ("31");
		game_manager.gamegod_kolose_num       = PlayerPrefs.GetInt ("32");
		game_manager.gamegod_draw_num         = PlayerPrefs.GetInt ("33");
		game_manager.gamegod_lose_num         = PlayerPrefs.GetInt ("34");
		
		game_manager.gamegod_this_battle_houdan = PlayerPrefs.GetInt ("41");
		game_manager.gamegod_this_battle_bonus_houdan = PlayerPrefs.GetInt("42");
		game_manager.gamegod_fire_num         = PlayerPrefs.GetInt ("50");
		game_manager.gamegod_hit_num          = PlayerPrefs.GetInt ("51");
		game_manager.gamegod_critical_num     = PlayerPrefs.GetInt ("52");
		
		game_manager.gamegod_debug_bigdamage  = PlayerPrefs.GetInt ("60");
		game_manager.gamegod_debug_shorttime  = PlayerPrefs.GetInt ("61");
		game_manager.gamegod_debug_mynodamage = PlayerPrefs.GetInt ("62");
		game_manager.gamegod_debug_debugmode  = PlayerPrefs.GetInt ("63");
		game_manager.gamegod_meichu_up		  = PlayerPrefs.GetInt ("64");
		game_manager.gamegod_bougyo_up1		  = PlayerPrefs.GetInt ("65");
		game_manager.gamegod_bougyo_up2		  = PlayerPrefs.GetInt ("66");
		game_manager.gamegod_houdan_up		  = PlayerPrefs.GetInt ("67");
		game_manager.gamegod_seisha_enable	  = PlayerPrefs.GetInt ("68");
		game_manager.gamegod_enemy_chakudan_disable = PlayerPrefs.GetInt ("69");
		
		game_manager.gamegod_myname = PlayerPrefs.GetString("myname");
		
		game_manager.gamegod_s0_game_num         = PlayerPrefs.GetInt ("70");
		game_manager.gamegod_s0_win_point        = PlayerPrefs.GetInt ("71");
		game_manager.gamegod_s0_win_num          = PlayerPrefs.GetInt ("72");
		game_manager.gamegod_s0_kowin_num        = PlayerPrefs.GetInt ("73");
		game_manager.gamegod_s0_kolose_num       = PlayerPrefs.GetInt ("74");
		game_manager.gamegod_s0_draw_num         = PlayerPrefs.GetInt ("75");
		game_manager.gamegod_s0_lose_num         = PlayerPrefs.GetInt ("76");
		
		game_manager.gamegod_s1_game_num         = PlayerPrefs.GetInt ("80");
		game_manager.gamegod_s1_win_point        = PlayerPrefs.GetInt ("81");
		game_manager.gamegod_s1_win_num          = PlayerPrefs.GetInt ("82");
		game_manager.gamegod_s1_kowin_num        = PlayerPrefs.GetInt ("83");
		game_manager.gamegod_s1_kolose_num       = PlayerPrefs.GetInt ("84");
		game_manager.gamegod_s1_draw_num         = PlayerPrefs.GetInt ("85");
		game_manager.gamegod_s1_lose_num         = PlayerPrefs.GetInt ("86");
		
		game_manager.gamegod_s2_game_num         = PlayerPrefs.GetInt ("90");
		game_manager.gamegod_s2_win_point        = PlayerPrefs.GetInt ("91");
		game_manager.gamegod_s2_win_num          = PlayerPrefs.GetInt ("92");
		game_manager.gamegod_s2_kowin_num        = PlayerPrefs.GetInt ("93");
		game_manager.gamegod_s2_kolose_num       = PlayerPrefs.GetInt ("94");
		game_manager.gamegod_s2_draw_num         = PlayerPrefs.GetInt ("95");
		game_manager.gamegod_s2_lose_num         = PlayerPrefs.GetInt ("96");
		
		game_manager.gamegod_pre10_win_point     = PlayerPrefs.GetInt ("100");
		game_manager.gamegod_pre9_win_point      = PlayerPrefs.GetInt ("101");
		game_manager.gamegod_pre8_win_point      = PlayerPrefs.GetInt ("102");
		game_manager.gamegod_pre7_win_point      = PlayerPrefs.GetInt ("103");
		game_manager.gamegod_pre6_win_point      = PlayerPrefs.GetInt ("104");
		game_manager.gamegod_pre5_win_point      = PlayerPrefs.GetInt ("105");
		game_manager.gamegod_pre4_win_point      = PlayerPrefs.GetInt ("106");
		game_manager.gamegod_pre3_win_point      = PlayerPrefs.GetInt ("107");
		game_manager.gamegod_pre2_win_point      = PlayerPrefs.GetInt ("108");
		game_manager.gamegod_pre1_win_point      = PlayerPrefs.GetInt ("109");
		
		game_manager.gamegod_chakudan_view_disable = PlayerPrefs.GetInt ("120");
		
		game_manager.gamegod_ads_privilege0      = PlayerPrefs.GetInt ("130");
		game_manager.gamegod_ads_privilege1      = PlayerPrefs.GetInt ("131");
		game_manager.gamegod_ads_privilege2      = PlayerPrefs.GetInt ("132");
		game_manager.gamegod_ads_privilege3      = PlayerPrefs.GetInt ("133");
		game_manager.gamegod_ads_privilege4      = PlayerPrefs.GetInt ("134");
		
		game_manager.gamegod_bonus_stage                = PlayerPrefs.GetInt("140");
		game_manager.gamegod_bonus_lastgame_result      = PlayerPrefs.GetInt("141");
		game_manager.gamegod_bonus_nextgame_stage		= PlayerPrefs.GetInt("142");
		game_manager.gamegod_bonus_level1_number        = PlayerPrefs.GetInt("143");
		game_manager.gamegod_bonus_level2_number        = PlayerPrefs.GetInt("144");
		game_manager.gamegod_bonus_level3_number        = PlayerPrefs.GetInt("145");
		game_manager.gamegod_bonus_level1_win_number    = PlayerPrefs.GetInt("146");
		game_manager.gamegod_bonus_level2_win_number    = PlayerPrefs.GetInt("147");
		game_manager.gamegod_bonus_level3_win_number    = PlayerPrefs.GetInt("148");
	}
	
	/// <summary>
	/// Launches a regular battle. The overlay and title buttons are locked, the selection is copied
	/// into game_manager, torpedoes move from stock to this battle, carriers are set from
	/// gamegod_bonus_stage, everything is saved and the battle scene is loaded. Setting startmode 2
	/// is what makes Start book the result when it runs again.
	/// </summary>
	public void OnStartGame()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		
		manual_display_mode_ena = 0;
		
		ui_image_game_start.gameObject.SetActive(true);
		ui_button_continue.gameObject.SetActive(false);
		ui_button_newgame.gameObject.SetActive(false);
		ui_button_manual.gameObject.SetActive(false);
		
		game_manager.gamegod_myship_select = myship_select;
		game_manager.gamegod_enemyship_select = enemyship_select;
		game_manager.gamegod_startmode = 2;
		
		// Without the upgrade, up to 32 torpedoes come out of stock. Between 17 and 31, the whole
		// stock is taken. At 16 or less, the stock is emptied and 16 are granted, or 24 when
		// gamegod_ads_privilege0 is exactly 72, which consumes the privilege. For example, 40
		// leaves 8 in stock, 20 gives 20, and 10 gives 16 with stock 0. With the upgrade, every
		// bound doubles and the privileged minimum is 48.
		if(game_manager.gamegod_houdan_up == 0){
			if(game_manager.gamegod_total_houdan_stock >= 32){
				game_manager.gamegod_total_houdan_stock -= 32;
				game_manager.gamegod_this_battle_houdan  = 32;
			} else if (game_manager.gamegod_total_houdan_stock > 16){
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			} else if (game_manager.gamegod_total_houdan_stock <=16){
				  game_manager.gamegod_total_houdan_stock = 0;
				  game_manager.gamegod_this_battle_houdan = 16;
				  if(game_manager.gamegod_ads_privilege0 == 72){
				     game_manager.gamegod_this_battle_houdan = 24;
					 game_manager.gamegod_ads_privilege0 = 0;
				  }
			} else {
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			}
		} else {
			if(game_manager.gamegod_total_houdan_stock >= 64){
				game_manager.gamegod_total_houdan_stock -= 64;
				game_manager.gamegod_this_battle_houdan  = 64;
			} else if (game_manager.gamegod_total_houdan_stock > 32){
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			} else if (game_manager.gamegod_total_houdan_stock <=32){
				  game_manager.gamegod_total_houdan_stock = 0;
				  game_manager.gamegod_this_battle_houdan = 32;
				  if(game_manager.gamegod_ads_privilege0 == 72){
				     game_manager.gamegod_this_battle_houdan = 48;
					 game_manager.gamegod_ads_privilege0 = 0;
				  }
			} else {
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			}
		}
		
		if(game_manager.gamegod_ads_privilege1 == 72){
		}
		
		// The carrier table depends only on gamegod_bonus_stage: 20 enables slots 0 and 5, 21
		// enables 0, 1, 3, 5 and 6, and any other value enables all eight. The array must have at
		// least eight entries.
		if(game_manager.gamegod_bonus_stage == 20){
			game_manager.gamegod_carrier_enable[0] = 1;
			game_manager.gamegod_carrier_enable[1] = 0;
			game_manager.gamegod_carrier_enable[2] = 0;
			game_manager.gamegod_carrier_enable[3] = 0;
			game_manager.gamegod_carrier_enable[4] = 0;
			game_manager.gamegod_carrier_enable[5] = 1;
			game_manager.gamegod_carrier_enable[6] = 0;
			game_manager.gamegod_carrier_enable[7] = 0;
		} else if (game_manager.gamegod_bonus_stage == 21){
			game_manager.gamegod_carrier_enable[0] = 1;
			game_manager.gamegod_carrier_enable[1] = 1;
			game_manager.gamegod_carrier_enable[2] = 0;
			game_manager.gamegod_carrier_enable[3] = 1;
			game_manager.gamegod_carrier_enable[4] = 0;
			game_manager.gamegod_carrier_enable[5] = 1;
			game_manager.gamegod_carrier_enable[6] = 1;
			game_manager.gamegod_carrier_enable[7] = 0;
		} else {
			game_manager.gamegod_carrier_enable[0] = 1;
			game_manager.gamegod_carrier_enable[1] = 1;
			game_manager.gamegod_carrier_enable[2] = 1;
			game_manager.gamegod_carrier_enable[3] = 1;
			game_manager.gamegod_carrier_enable[4] = 1;
			game_manager.gamegod_carrier_enable[5] = 1;
			game_manager.gamegod_carrier_enable[6] = 1;
			game_manager.gamegod_carrier_enable[7] = 1;
		}
		
		// This logs the carrier table that the next scene will read.
		for(int ces = 0; ces < 8; ces ++){
			Debug.Log("** carrier_enable[" + ces.ToString() + "] = " + game_manager.gamegod_carrier_enable[ces].ToString());
		}
		
		// The stock pair is saved before the other fields so that both are on disk before the
		// scene changes. The scene name passed to LoadLevel must be in the build's scene list.
		OnSaveTotalHoudanStock();
		OnParameterSave();
		Application.LoadLevel("main v0 r0");
	}
	
	/// <summary>
	/// Plays the click sound and asks the application to quit.
	/// </summary>
	public void OnExitGame()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		Application.Quit();
	}
	
	/// <summary>
	/// Deleting every key also removes the torpedo stock pair and the save marker, so the next
	/// Start hides the continue button and falls back to a stock of 200.
	/// </summary>
	public void OnParameterClear() 
	{	
		PlayerPrefs.DeleteAll();
	}
	
	/// <summary>
	/// Only the flag changes here; Update shows the overlay on its next frame while
	/// manual_display_mode_ena is still 1.
	/// </summary>
	public void OnManualButton()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		manual_display_mode = 1;
	}
	
	/// <summary>
	/// Clearing the flag makes Update hide both overlay images and the return button.
	/// </summary>
	public void OnManulaReturnButton()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		manual_display_mode = 0;
	}
	
	/// <summary>
	/// Stores the stock in "40" and its complement to 6298 in "43", which is the sum Start and
	/// OnContinueGameStart test for. For example, a stock of 120 stores 120 and 6178.
	/// </summary>
	public void OnSaveTotalHoudanStock()
	{
		PlayerPrefs.SetInt ("40", game_manager.gamegod_total_houdan_stock);
		PlayerPrefs.SetInt ("43", 6298 - game_manager.gamegod_total_houdan_stock);
	}
	
	
	/// <summary>
	/// The shop panel starts opening only from its parked state, so presses during an animation are
	/// ignored.
	/// </summary>
	public void OnPurchaseShellsButton()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		if(ui_shoppanel_move_status == 0) {
			ui_shoppanel_move_status = 1;
		}
	}
	
	/// <summary>
	/// Closing starts only from the fully open state, for the same reason.
	/// </summary>
	public void OnExitPurchaseShellButon()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		if(ui_shoppanel_move_status == 2) {
			ui_shoppanel_move_status = 3;
		}	
	}
	
	/// <summary>
	/// Shifts the ten-slot win-point history by one, dropping the oldest value, and stores a point
	/// for the last battle in the newest slot. At level 0 the point is gamegod_lastgame_win_point
	/// as the battle left it. From level 1 up it is derived from the level and the result.
	/// </summary>
	public void OnCreateHistoricalData(){
		game_manager.gamegod_pre10_win_point = game_manager.gamegod_pre9_win_point;
		game_manager.gamegod_pre9_win_point  = game_manager.gamegod_pre8_win_point;
		game_manager.gamegod_pre8_win_point  = game_manager.gamegod_pre7_win_point;
		game_manager.gamegod_pre7_win_point  = game_manager.gamegod_pre6_win_point;
		game_manager.gamegod_pre6_win_point  = game_manager.gamegod_pre5_win_point;
		game_manager.gamegod_pre5_win_point  = game_manager.gamegod_pre4_win_point;
		game_manager.gamegod_pre4_win_point  = game_manager.gamegod_pre3_win_point;
		game_manager.gamegod_pre3_win_point  = game_manager.gamegod_pre2_win_point;
		game_manager.gamegod_pre2_win_point  = game_manager.gamegod_pre1_win_point;
		
		int temp_win_point = game_manager.gamegod_lastgame_win_point;
		// From level 1 up, a result of 100 or more scores (level + 1) × 10, a result of 10 to 99
		// scores level × 10, and anything lower scores (level − 1) × 10. For example, level 1 with
		// result 105 stores 20, and level 2 with result 3 stores 10.
		if(game_manager.gamegod_my_level >= 1){
		if(game_manager.gamegod_lastgame_result >= 100)   {
				temp_win_point = (game_manager.gamegod_my_level + 1) * 10;
		} else if (game_manager.gamegod_lastgame_result >= 10) {
				temp_win_point = game_manager.gamegod_my_level * 10;
		} else {
				temp_win_point = (game_manager.gamegod_my_level - 1) * 10;
		}
		}
		
		game_manager.gamegod_pre1_win_point  = temp_win_point;

		// These averages sum the slots straight from game_manager, so any empty slot still at -100
		// pulls them down.
		recent_10_winpoint_average = ( game_manager.gamegod_pre10_win_point
			                       + game_manager.gamegod_pre10_win_point  
			                       + game_manager.gamegod_pre9_win_point 
			                       + game_manager.gamegod_pre8_win_point 
			                       + game_manager.gamegod_pre7_win_point  
			                       + game_manager.gamegod_pre6_win_point  
		                	       + game_manager.gamegod_pre5_win_point 
			                       + game_manager.gamegod_pre4_win_point 
			                       + game_manager.gamegod_pre3_win_point 
			                       + game_manager.gamegod_pre2_win_point 
			                       + game_manager.gamegod_pre1_win_point)/10.0f;
		
		
		recent_5_winpoint_average = ( game_manager.gamegod_pre5_win_point 
			                      + game_manager.gamegod_pre4_win_point 
			                      + game_manager.gamegod_pre3_win_point 
			                      + game_manager.gamegod_pre2_win_point 
			                      + game_manager.gamegod_pre1_win_point)/5.0f;
	}
	
	/// <summary>
	/// The bonus history text is built before the data panel moves on screen, so the panel shows
	/// current counts when it appears.
	/// </summary>
	public void OnDataDisplay()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		data_submarine_display();
		g_ui_panel_data_display.transform.localPosition = ui_panel_data_display_position;
	}
	
	/// <summary>
	/// Sums the per-level bonus battle and win counts and writes them in English for language 0 and
	/// in Japanese otherwise. For example, 3, 1 and 0 battles give a total of 4.
	/// </summary>
	void data_submarine_display() {
		
		int total_number = game_manager.gamegod_bonus_level1_number + game_manager.gamegod_bonus_level2_number + game_manager.gamegod_bonus_level3_number;
		int total_win_number = game_manager.gamegod_bonus_level1_win_number + game_manager.gamegod_bonus_level2_win_number + game_manager.gamegod_bonus_level3_win_number;
		
		if(game_manager.gamegod_systemlanguage == 0){
			ui_text_bonus_result_history.text = "HISTORY of Submarine Battle: \n\n" +
		                        "   TOTAL  BATTLE NUMBER = " + total_number.ToString() + "  , TOTAL  BATTLE WIN NUMBER = " + total_win_number.ToString() + "\n\n" +
		                        "   LEVEL1 BATTLE NUMBER = " + game_manager.gamegod_bonus_level1_number.ToString() + "  , LEVEL1 BATTLE WIN NUMBER = " + game_manager.gamegod_bonus_level1_win_number.ToString() + "\n" +
		                        "   LEVEL2 BATTLE NUMBER = " + game_manager.gamegod_bonus_level2_number.ToString() + "  , LEVEL2 BATTLE WIN NUMBER = " + game_manager.gamegod_bonus_level2_win_number.ToString() + "\n" +
		                        "   LEVEL3 BATTLE NUMBER = " + game_manager.gamegod_bonus_level3_number.ToString() + "  , LEVEL3 BATTLE WIN NUMBER = " + game_manager.gamegod_bonus_level3_win_number.ToString();
		} else {
			ui_text_bonus_result_history.text = "潜水艦作戦履歴: \n\n" +
		                        "   潜水艦作戦参加数合計 = " + total_number.ToString() + "  , 潜水艦作戦作戦勝利数= " + total_win_number.ToString() + "\n\n" +
		                        "   レベル１作戦参加数 = " + game_manager.gamegod_bonus_level1_number.ToString() + "  , レベル１作戦勝利数 = " + game_manager.gamegod_bonus_level1_win_number.ToString() + "\n" +
		                        "   レベル２作戦参加数 = " + game_manager.gamegod_bonus_level2_number.ToString() + "  , レベル２作戦勝利数 = " + game_manager.gamegod_bonus_level2_win_number.ToString() + "\n" +
		                        "   レベル３作戦参加数 = " + game_manager.gamegod_bonus_level3_number.ToString() + "  , レベル３作戦勝利数 = " + game_manager.gamegod_bonus_level3_win_number.ToString();
		}
	}
	
	/// <summary>
	/// Hides the data panel by moving it back off screen.
	/// </summary>
	public void OnReturnDataDisplay() 
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_panel_data_display.transform.localPosition = ui_panel_off_display;
	}
	
	/// <summary>
	/// Moves only the setup panel off screen; the fields, toggles and input state stay as they are.
	/// </summary>
	public void OnReturnInitialSet() 
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_panel_initial_game_input.transform.localPosition = ui_panel_off_display;
	}

	/// <summary>
	/// Opening the ads panel makes Update poll the ad status and redraw the reward slots on every
	/// frame. Any old wait message and cover are hidden first.
	/// </summary>
	public void OnAdsDisplay() 
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		ads_video_panel_display_enable = 1;
		ui_image_ads_cover.enabled = false;
		ui_text_ads_wait_message.enabled = false;
		g_ui_panel_ads_video.transform.localPosition = ui_panel_ads_video_position;
	}
	
	/// <summary>
	/// Closing clears the polling flag; Update then keeps the panel off screen.
	/// </summary>
	public void OnReturnAdsDisplay() 
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		ads_video_panel_display_enable = 0;
		// The value 72 on the fifth privilege forces the next battle to level 2, the bonus stage 22.
		if(game_manager.gamegod_ads_privilege4 == 72){
			// The level, the bonus next stage and the local battle_stage are set together so that
			// the labels, the select box and the next bonus launch agree.
			game_manager.gamegod_my_level = 2;
			game_manager.gamegod_bonus_nextgame_stage = 2;
			battle_stage = 2;
		}

		g_ui_panel_ads_video.transform.localPosition = ui_panel_off_display;
	}
	
	/// <summary>
	/// Each of the five play handlers redraws the slots, clears any old message and asks
	/// Ads_video_bob_control for a rewarded ad, numbering the slots from 1. A returned 1 is only
	/// logged; the outcome reaches this class through the status Update polls.
	/// </summary>
	public void On_AdsVideoPlay0()
	{
		On_update_Adspanel_display();
		
		ui_image_ads_cover.enabled = false;
		ui_text_ads_wait_message.enabled = false;
		
		if(g_ui_panel_ads_video.GetComponent<Ads_video_bob_control>().ShowRewardedAd(1) == 1) {
			Debug.Log("Ads_command1_accepted");
		} else {
		}
	}
	
	public void On_AdsVideoPlay1()
	{
		On_update_Adspanel_display();
		
		ui_image_ads_cover.enabled = false;
		ui_text_ads_wait_message.enabled = false;
		
		if(g_ui_panel_ads_video.GetComponent<Ads_video_bob_control>().ShowRewardedAd(2) == 1) {
			Debug.Log("Ads_command2_accepted");
		} else {
		}
		
	}
	
	public void On_AdsVideoPlay2()
	{
		On_update_Adspanel_display();
		
		ui_image_ads_cover.enabled = false;
		ui_text_ads_wait_message.enabled = false;
		
		if(g_ui_panel_ads_video.GetComponent<Ads_video_bob_control>().ShowRewardedAd(3) == 1) {
			Debug.Log("Ads_command3_accepted");
		} else {
		}
	}
	
	public void On_AdsVideoPlay3()
	{
		On_update_Adspanel_display();
		
		ui_image_ads_cover.enabled = false;
		ui_text_ads_wait_message.enabled = false;
		
		if(g_ui_panel_ads_video.GetComponent<Ads_video_bob_control>().ShowRewardedAd(4) == 1) {
			Debug.Log("Ads_command4_accepted");
		} else {
		}
		
	}
	
	public void On_AdsVideoPlay4()
	{
		On_update_Adspanel_display();
		
		ui_image_ads_cover.enabled = false;
		ui_text_ads_wait_message.enabled = false;
		
		if(g_ui_panel_ads_video.GetComponent<Ads_video_bob_control>().ShowRewardedAd(5) == 1) {
			Debug.Log("Ads_command5_accepted");
		} else {
		}
	}
	
	
	
	/// <summary>
	/// Launches the first bonus stage. A bonus ticket is used up first; only when there is none is
	/// the fifth ad privilege cleared. The rest of the launch matches OnStartGame, except that the
	/// stage number comes from gamegod_bonus_nextgame_stage and a different scene is loaded.
	/// </summary>
	public void On_Bonus_Stage1_start() {
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		if(game_manager.gamegod_ticket_to_bonus_stage == 0) {   // ビデオ広告チケットゼロの場合
			if(game_manager.gamegod_ads_privilege4 != 0){   // 広告ビデオ特典で特別作戦１に行く場合
				game_manager.gamegod_ads_privilege4 = 0;
			}
		} else {
			game_manager.gamegod_ticket_to_bonus_stage = 0;
		}
		
		// The manual overlay is locked and the title buttons hidden, as in OnStartGame.
		manual_display_mode_ena = 0;
		
		ui_image_game_start.gameObject.SetActive(true);
		ui_button_continue.gameObject.SetActive(false);
		ui_button_newgame.gameObject.SetActive(false);
		ui_button_manual.gameObject.SetActive(false);
		
		game_manager.gamegod_myship_select = myship_select;
		game_manager.gamegod_enemyship_select = enemyship_select;
		game_manager.gamegod_startmode = 2;
		
		// Torpedoes are allocated with the same thresholds as OnStartGame, including the one-time
		// extra for gamegod_ads_privilege0 == 72.
		if(game_manager.gamegod_houdan_up == 0){
			if(game_manager.gamegod_total_houdan_stock >= 32){
				game_manager.gamegod_total_houdan_stock -= 32;
				game_manager.gamegod_this_battle_houdan  = 32;
			} else if (game_manager.gamegod_total_houdan_stock > 16){
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			} else if (game_manager.gamegod_total_houdan_stock <=16){
				  game_manager.gamegod_total_houdan_stock = 0;
				  game_manager.gamegod_this_battle_houdan = 16;
				  if(game_manager.gamegod_ads_privilege0 == 72){
				     game_manager.gamegod_this_battle_houdan = 24;
					 game_manager.gamegod_ads_privilege0 = 0;
				  }
			} else {
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			}
		} else {
			if(game_manager.gamegod_total_houdan_stock >= 64){
				game_manager.gamegod_total_houdan_stock -= 64;
				game_manager.gamegod_this_battle_houdan  = 64;
			} else if (game_manager.gamegod_total_houdan_stock > 32){
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			} else if (game_manager.gamegod_total_houdan_stock <=32){
				  game_manager.gamegod_total_houdan_stock = 0;
				  game_manager.gamegod_this_battle_houdan = 32;
				  if(game_manager.gamegod_ads_privilege0 == 72){
				     game_manager.gamegod_this_battle_houdan = 48;
					 game_manager.gamegod_ads_privilege0 = 0;
				  }
			} else {
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			}
		}
		
		// A next stage of 0 or 1 maps to bonus stage 20 or 21, and any other value to 22. The
		// matching per-level battle counter is incremented before the battle is fought, which is
		// what the history text in data_submarine_display counts.
		if(game_manager.gamegod_bonus_nextgame_stage == 0) {
			game_manager.gamegod_bonus_stage = 20;
			game_manager.gamegod_bonus_level1_number++;
		} else if (game_manager.gamegod_bonus_nextgame_stage == 1) {
			game_manager.gamegod_bonus_stage = 21;
			game_manager.gamegod_bonus_level2_number++;
		} else {
			game_manager.gamegod_bonus_stage = 22;
			game_manager.gamegod_bonus_level3_number++;
		} 
		
		// The same carrier table as in OnStartGame, chosen from the bonus stage number just set.
		if(game_manager.gamegod_bonus_stage == 20){
			game_manager.gamegod_carrier_enable[0] = 1;
			game_manager.gamegod_carrier_enable[1] = 0;
			game_manager.gamegod_carrier_enable[2] = 0;
			game_manager.gamegod_carrier_enable[3] = 0;
			game_manager.gamegod_carrier_enable[4] = 0;
			game_manager.gamegod_carrier_enable[5] = 1;
			game_manager.gamegod_carrier_enable[6] = 0;
			game_manager.gamegod_carrier_enable[7] = 0;
		} else if (game_manager.gamegod_bonus_stage == 21){
			game_manager.gamegod_carrier_enable[0] = 1;
			game_manager.gamegod_carrier_enable[1] = 1;
			game_manager.gamegod_carrier_enable[2] = 0;
			game_manager.gamegod_carrier_enable[3] = 1;
			game_manager.gamegod_carrier_enable[4] = 0;
			game_manager.gamegod_carrier_enable[5] = 1;
			game_manager.gamegod_carrier_enable[6] = 1;
			game_manager.gamegod_carrier_enable[7] = 0;
		} else {
			game_manager.gamegod_carrier_enable[0] = 1;
			game_manager.gamegod_carrier_enable[1] = 1;
			game_manager.gamegod_carrier_enable[2] = 1;
			game_manager.gamegod_carrier_enable[3] = 1;
			game_manager.gamegod_carrier_enable[4] = 1;
			game_manager.gamegod_carrier_enable[5] = 1;
			game_manager.gamegod_carrier_enable[6] = 1;
			game_manager.gamegod_carrier_enable[7] = 1;
		}
		
		// Saving after the stage number and counters are set means the next Start reads
		// gamegod_bonus_stage 20 to 22 and takes the bonus path.
		OnSaveTotalHoudanStock();
		OnParameterSave();
		Application.LoadLevel("bonus_battle_1");
	}
	
	public void On_Bonus_Stage2_start() {
		
	}
	
}
