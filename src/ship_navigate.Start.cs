/*
 * Sets up one ship_navigate instance at scene start, either the player's ship or the opponent,
 * which share this component and are told apart by the object's name. It copies the bonus stage
 * code from game_manager, looks up UI objects by name, and resets the shared fields to their
 * starting values. The player side then builds its mesh (a battleship, or a submarine in stages 20
 * to 22), splits its shell count across three turrets and places itself on the positive-x side.
 * The enemy side builds its mesh and places itself on the mirrored negative-x side. Both sides
 * then set aim-error rates from the difficulty level and pick random strategy flags. Unity calls
 * Start once before the component's first Update, so everything set here is the starting state for
 * the rest of the class.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;



public partial class ship_navigate : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

        //***** Bonus Stage Game ******//
        bonus_stage_game = 0;

        // Only the codes 10, 11, 12, 20, 21 and 22 are copied. Any other gamegod_bonus_stage value
        // leaves bonus_stage_game at 0, and the rest of Start treats that as a normal stage; for
        // example, 15 becomes 0. Later tests use >9 for any bonus stage and >19 for the
        // carrier-hiding and submarine paths, so 10 to 12 and 20 to 22 act as two groups.
        if (game_manager.gamegod_bonus_stage == 10)
        {
            bonus_stage_game = 10;
        }

        if (game_manager.gamegod_bonus_stage == 11)
        {
            bonus_stage_game = 11;
        }

        if (game_manager.gamegod_bonus_stage == 12)
        {
            bonus_stage_game = 12;
        }

        if (game_manager.gamegod_bonus_stage == 20)
        {
            bonus_stage_game = 20;
        }

        if (game_manager.gamegod_bonus_stage == 21)
        {
            bonus_stage_game = 21;
        }

        if (game_manager.gamegod_bonus_stage == 22)
        {
            bonus_stage_game = 22;
        }

        // The enemy position for bonus stages starts at -10000 on every axis, far outside any area
        // this method places ships in.
        enemyship_position_for_bonus_stage = new Vector3(-10000, -10000, -10000);


        Debug.Log("Ship_navigate initialize ; bonus_stage_game = " + bonus_stage_game.ToString());

        // Bonus Stage Process, carriers
        if (bonus_stage_game > 9)
        {

            //carrie game objects
            g_carrier_0 = GameObject.Find("enemy_carrier_1");
            // The scene objects are named from enemy_carrier_1 to _8, but the fields are numbered
            // from 0, so g_carrier_0 holds enemy_carrier_1. Find returns null for a name that no
            // active object has, and that null is stored as it is.
            g_carrier_1 = GameObject.Find("enemy_carrier_2");
            g_carrier_2 = GameObject.Find("enemy_carrier_3");
            g_carrier_3 = GameObject.Find("enemy_carrier_4");
            g_carrier_4 = GameObject.Find("enemy_carrier_5");
            g_carrier_5 = GameObject.Find("enemy_carrier_6");
            g_carrier_6 = GameObject.Find("enemy_carrier_7");
            g_carrier_7 = GameObject.Find("enemy_carrier_8");


            // UI Objects
            ui_slider_carrier_0 = GameObject.Find("Slider_carrier_0").GetComponent<Slider>();
            // Each lookup calls GetComponent straight on the Find result, so a missing
            // Slider_carrier_n object throws here and the rest of Start does not run.
            ui_slider_carrier_1 = GameObject.Find("Slider_carrier_1").GetComponent<Slider>();
            ui_slider_carrier_2 = GameObject.Find("Slider_carrier_2").GetComponent<Slider>();
            ui_slider_carrier_3 = GameObject.Find("Slider_carrier_3").GetComponent<Slider>();
            ui_slider_carrier_4 = GameObject.Find("Slider_carrier_4").GetComponent<Slider>();
            ui_slider_carrier_5 = GameObject.Find("Slider_carrier_5").GetComponent<Slider>();
            ui_slider_carrier_6 = GameObject.Find("Slider_carrier_6").GetComponent<Slider>();
            ui_slider_carrier_7 = GameObject.Find("Slider_carrier_7").GetComponent<Slider>();

            // Only the panel's GameObject is kept, while its three text children are cached as
            // Text components for writing results.
            ui_panel_bonus_result_display = GameObject.Find("Panel_bonus_stage_result");
            ui_text_bonus_result_title = GameObject.Find("text_bonus_result_title").GetComponent<Text>();
            ui_text_bonus_result_detail = GameObject.Find("text_bonus_result_detail").GetComponent<Text>();
            ui_text_bonus_result_history = GameObject.Find("text_bonus_result_history").GetComponent<Text>();

            ui_text_watch_sky = GameObject.Find("Text_watch_sky").GetComponent<Text>();
            ui_text_enemy_carrier_hp = GameObject.Find("Text_enemy_carrier_HP").GetComponent<Text>();

            // The result panel is moved 10000 units right in local space instead of being
            // disabled, so it stays active but is off screen at the start.
            ui_panel_bonus_result_display.transform.localPosition = new Vector3(10000, 0f, 0f);


            Debug.Log("Bonus Stage Object Loading Complete ");

            // The map camera is looked up only in bonus stages. In normal stages, g_camera_map and
            // camera_map are not assigned anywhere in Start.
            g_camera_map = GameObject.Find("Camera_map");
            camera_map = g_camera_map.GetComponent<Camera>();

        }


        //***** Bonus Stage Game End ******//

        //get initial number of houdan
        myship_this_battle_houdan_num = 35;


        // Whether this object exists decides only where the two ship selections come from. Other
        // game_manager fields are still read elsewhere in Start whether or not it is found.
        g_game_Management_Object = GameObject.Find("Game_Management_Object");
        if (g_game_Management_Object == null)
        {
            Debug.Log("Game Manager lost");
            // With no manager object, the player gets selection 0 and the enemy gets 1. Later
            // branches read 0 as Yamato and any other value as Iowa, so this default is a Yamato
            // against Iowa battle.
            gamegod_myship_select_copy = 0;
            gamegod_enemyship_select_copy = 1;

        }
        else
        {
            Debug.Log("Game Manager Found: Use Saved Parameter");
            gamegod_myship_select_copy = game_manager.gamegod_myship_select;
            gamegod_enemyship_select_copy = game_manager.gamegod_enemyship_select;
        }




        // initialize game parameter
        camera_map_mode_once = 1;
        destroyed_screw_ena = 1;
        all_gun_fire_status = 0;

        rader_screen_zero_x = 334.0f;
        rader_screen_zero_y = 174.0f;
        rader_screen_gain = 100.0f;



        myship_steering = 0;
        myship_accel = 2;
        ship_steering_factor = 1.0f;
        ship_screw_factor = 1.0f;

        myship_chakudan_view_enable = 0;
        enemy_houdan_near_chakudan = 0;


        myship_houtou_status = 0;
        canon_houtou_ship_status = 0;
        canon_houtou_inner_status = 0;
        gun1_status = 0;
        gun2_status = 0;
        gun3_status = 0;

        camera_mode_copy = 2; // no image, full map mode;

        //UI components
        ui_enemy_yamato_image = GameObject.Find("sprite_top_yamato").GetComponent<Image>();
        // Every lookup below calls GetComponent directly on Find, so each named UI object must
        // exist and be active in the scene. If one is missing, Start throws at that line, and
        // every field after it stays unset.
        ui_my_yamato_top_image = GameObject.Find("sprite_top_real_yamato").GetComponent<Image>();
        ui_tate_target_line = GameObject.Find("sprite_tate_line").GetComponent<Image>();
        ui_yoko_target_line = GameObject.Find("sprite_yoko_line").GetComponent<Image>();
        ui_yoko_target_line2 = GameObject.Find("sprite_yoko_line2").GetComponent<Image>();

        ui_enemy_arrow = GameObject.Find("sprite_enemy_arrow").GetComponent<Image>();
        ui_fire_status_image = GameObject.Find("sprite_fire_status").GetComponent<Image>();
        ui_fire_back_status_image = GameObject.Find("sprite_fire_back_status").GetComponent<Image>();
        ui_steering_reading = GameObject.Find("steering_reading").GetComponent<Image>();
        ui_drive_bar = GameObject.Find("vertical_bar").GetComponent<Image>();
        ui_range_reading = GameObject.Find("fire_range_reading").GetComponent<Image>();
        ui_slider_enemy = GameObject.Find("Slider_enemy_HP").GetComponent<Slider>();
        ui_slider_my = GameObject.Find("Slider_my_HP").GetComponent<Slider>();

        ui_HUD_circle1 = GameObject.Find("sprite_HUD_circle1").GetComponent<Image>();
        ui_HUD_circle2 = GameObject.Find("sprite_HUD_circle2").GetComponent<Image>();


        ui_lamp_left_1 = GameObject.Find("lamp_left_1").GetComponent<Image>();
        ui_lamp_left_2 = GameObject.Find("lamp_left_2").GetComponent<Image>();
        ui_lamp_right_1 = GameObject.Find("lamp_right_1").GetComponent<Image>();
        ui_lamp_right_2 = GameObject.Find("lamp_right_2").GetComponent<Image>();
        ui_lamp_front_1 = GameObject.Find("lamp_front_1").GetComponent<Image>();
        ui_lamp_front_2 = GameObject.Find("lamp_front_2").GetComponent<Image>();
        ui_lamp_front_3 = GameObject.Find("lamp_front_3").GetComponent<Image>();
        ui_lamp_gun_1 = GameObject.Find("lamp_gun1").GetComponent<Image>();
        ui_lamp_gun_2 = GameObject.Find("lamp_gun2").GetComponent<Image>();
        ui_lamp_gun_3 = GameObject.Find("lamp_gun3").GetComponent<Image>();


        ui_sprite_salvo_all_fire = GameObject.Find("sprite_salvo_all_fire").GetComponent<Image>();
        ui_sprite_1x3_fire = GameObject.Find("sprite_1x3_fire").GetComponent<Image>();

        ui_map_myship = GameObject.Find("rader_my_ship").GetComponent<Image>();
        ui_map_enemyship = GameObject.Find("rader_enemy_ship").GetComponent<Image>();
        ui_map_panel_left = GameObject.Find("GUI_mask_panel_left").GetComponent<Image>();
        ui_map_panel_right = GameObject.Find("GUI_mask_panel_right").GetComponent<Image>();

        ui_sprite_all_gun_fire = GameObject.Find("sprite_all_gun_fire").GetComponent<Image>();
        ui_button_quit = GameObject.Find("Quit").GetComponent<Button>();
        ui_button_exitscene = GameObject.Find("Exit_from_scene").GetComponent<Button>();

        ui_button_all_gun_fire = GameObject.Find("all_gun_fire").GetComponent<Button>();

        ui_text_myship_position = GameObject.Find("Text_myship_position").GetComponent<Text>();
        ui_text_myship_status = GameObject.Find("Text_myship_status").GetComponent<Text>();
        ui_text_enemyship_status = GameObject.Find("Text_enemyship_status").GetComponent<Text>();
        ui_text_myship_sunk = GameObject.Find("text_myship_sunk").GetComponent<Text>();
        ui_text_enemyship_sunk = GameObject.Find("text_enemyship_sunk").GetComponent<Text>();

        ui_text_joystick_raw = GameObject.Find("Text_joystick_raw").GetComponent<Text>();
        // sight_control must carry a Joystick component, the on-screen stick type of the
        // cross-platform input package.
        ui_joystick_sight_ctl = GameObject.Find("sight_control").GetComponent<Joystick>();
        ui_text_opp_ship_view = GameObject.Find("opp_ship_view").GetComponent<Text>();
        ui_text_your_ship_view = GameObject.Find("your_ship_view").GetComponent<Text>();
        ui_text_view_control_stick = GameObject.Find("view_control_stick").GetComponent<Text>();


        ui_text_detect_alarm = GameObject.Find("Text_detect_alarm").GetComponent<Text>();
        ui_text_shortrange_alarm = GameObject.Find("Text_shortrange_alarm").GetComponent<Text>();
        ui_button_enemy_houdan_watch = GameObject.Find("Button_enemy_houdan_watch").GetComponent<Button>();
        ui_image_check_box_on = GameObject.Find("Image_check_box_on").GetComponent<Image>();
        ui_image_check_box_off = GameObject.Find("Image_check_box_off").GetComponent<Image>();

        // This block also runs on the enemy instance, because it depends only on bonus_stage_game.
        if (bonus_stage_game > 9)
        {
            // In bonus stages the single enemy HP slider is moved off screen, since the carriers
            // use the eight carrier sliders found earlier.
            ui_slider_enemy.transform.localPosition = new Vector3(-10000f, 0f, 0f);

            ui_image_carrier_0 = GameObject.Find("sprite_top_carrier_0").GetComponent<Image>();
            ui_image_carrier_1 = GameObject.Find("sprite_top_carrier_1").GetComponent<Image>();
            ui_image_carrier_2 = GameObject.Find("sprite_top_carrier_2").GetComponent<Image>();
            ui_image_carrier_3 = GameObject.Find("sprite_top_carrier_3").GetComponent<Image>();
            ui_image_carrier_4 = GameObject.Find("sprite_top_carrier_4").GetComponent<Image>();
            ui_image_carrier_5 = GameObject.Find("sprite_top_carrier_5").GetComponent<Image>();

            // Only codes 20 to 22 hide the sliders of disabled carriers; for codes 10 to 12 all
            // eight stay visible. gamegod_carrier_enable is read at indexes 0 to 7, matching the
            // slider fields, while the HP texts are named from Text_hp_ship1 to Text_hp_ship8.
            if (bonus_stage_game > 19)
            {

                // For example, when gamegod_carrier_enable[0] is 0, slider 0 is moved to x =
                // -10000 and Text_hp_ship1 is disabled. Any nonzero value leaves both as they are.
                if (game_manager.gamegod_carrier_enable[0] == 0)
                {
                    ui_slider_carrier_0.transform.localPosition = new Vector3(-10000f, 0f, 0f);
                    GameObject.Find("Text_hp_ship1").GetComponent<Text>().enabled = false;
                }
                if (game_manager.gamegod_carrier_enable[1] == 0)
                {
                    ui_slider_carrier_1.transform.localPosition = new Vector3(-10000f, 0f, 0f);
                    GameObject.Find("Text_hp_ship2").GetComponent<Text>().enabled = false;
                }
                if (game_manager.gamegod_carrier_enable[2] == 0)
                {
                    ui_slider_carrier_2.transform.localPosition = new Vector3(-10000f, 0f, 0f);
                    GameObject.Find("Text_hp_ship3").GetComponent<Text>().enabled = false;
                }
                if (game_manager.gamegod_carrier_enable[3] == 0)
                {
                    ui_slider_carrier_3.transform.localPosition = new Vector3(-10000f, 0f, 0f);
                    GameObject.Find("Text_hp_ship4").GetComponent<Text>().enabled = false;
                }
                if (game_manager.gamegod_carrier_enable[4] == 0)
                {
                    ui_slider_carrier_4.transform.localPosition = new Vector3(-10000f, 0f, 0f);
                    GameObject.Find("Text_hp_ship5").GetComponent<Text>().enabled = false;
                }
                if (game_manager.gamegod_carrier_enable[5] == 0)
                {
                    ui_slider_carrier_5.transform.localPosition = new Vector3(-10000f, 0f, 0f);
                    GameObject.Find("Text_hp_ship6").GetComponent<Text>().enabled = false;
                }
                if (game_manager.gamegod_carrier_enable[6] == 0)
                {
                    ui_slider_carrier_6.transform.localPosition = new Vector3(-10000f, 0f, 0f);
                    GameObject.Find("Text_hp_ship7").GetComponent<Text>().enabled = false;
                }
                if (game_manager.gamegod_carrier_enable[7] == 0)
                {
                    ui_slider_carrier_7.transform.localPosition = new Vector3(-10000f, 0f, 0f);
                    GameObject.Find("Text_hp_ship8").GetComponent<Text>().enabled = false;
                }


            }

        }



        //set battle field
        battle_field_x_min = 100.0f;
        // The player spawns with x in [min, max] and the enemy with x in [-max, -min], so the
        // minimum x gap between them is twice battle_field_x_min. z ranges over plus or minus
        // battle_field_z for both.
        battle_field_x_max = 1000.0f;
        battle_field_z = 1000.0f;
        // Level 0 keeps x in 100 to 1000, level 1 narrows it to 300 to 1000, and level 2 to 500 to
        // 1000. At level 2, the ships therefore start at least 1000 apart in x.
        if (game_manager.gamegod_my_level == 1)
        {
            battle_field_x_min = 300;
        }
        if (game_manager.gamegod_my_level == 2)
        {
            battle_field_x_min = 500;
        }

        // This starts at 0 for the player; the enemy branch later sets it to -30.
        all_fire_control = 0.0f;
        fluctuating_time = 0.0f;
        myship_fire_trigger = 0;
        myship_fire_trigger_delaytime = 1.7f;
        fire_sound_enable = 1;
        right_canon = 0;
        left_canon = 0;
        up_canon = 0;
        down_canon = 0;
        // This is the distance straight ahead of the ship at which the player's fire target is
        // placed later in Start.
        my_fire_distance = 500.0f;
        my_fire_angle = 0.0f;
        myship_fire_canon_reloadtime = 15.0f;
        canon_reloadsound_enable = 1;
        target_change_trigger_direction = 0;
        deltaangle = 0.0f;

        submarine_depth_mode = 0;
        move_hide_timer = 0.0f;



        enemy_sound_fire_oneshot = 1;

        //set HP
        ship_HP = 100.0f;
        // Setting the previous HP equal to the current HP gives both the same value, 100, at
        // start.
        ship_prior_HP = ship_HP;
        zero_HP_timer = 0.0f;

        gameend_request = 0;
        gametime_over = 0;

        //get time stamp
        nextTime = Time.time + 1f;

        enemy_distance = 0.0f;

        //get move target object
        g_move_target = transform.FindChild("move_target").gameObject;

        running_time = 0.0f;

        // These are placeholder speeds. The player branch always rewrites both; the enemy branch
        // rewrites only move_speed_max, so the enemy keeps move_speed 10.
        move_speed = 10.0f;
        move_speed_max = 10.0f;



        // Yamato or Iowa : get Parameter
        houdan_initial_speed_factor = 1.0f;
        houdan_energy_factor = 1.0f;
        armor_strength_factor = 1.0f;
        houdan_loading_time_factor = 1.0f;

        myship_identify = 0; //0: enemy, 1: my yamato(but player does not manupulate)
        fire_target_x = 0.0f;
        fire_target_z = 0.0f;
        first_time_process = 0;

        gravity_acceleration = 5.0f;
        houdan_initial_speed = 100.0f;
        houdan_arraival_time = 0.0f;

        enemy_houdan_time = 0.0f;
        enemy_houdan_time_count_ena = 0;

        enemy_fire_distance = 0.0f;
        inner_asin = 0.0f;
        upper_angle = 0.0f;

        ship_sink_once_ena = 1;

        critical_smoke_ena = 1;

        collision_receive = 0;
        collision_receive_ena = 1;
        collision_send_ena = 1;
        sunk_sound_oneshot_ena = 1;

        carriers_display_scan_id = 0;
        zero_carriers_hp_timer = 0.0f;


        remained_game_time = 1000;
        pre_time_detect_control = 1000;
        time_detect_control = 0;
        detect_control_float_timer = 140.0f;
        detect_text_display_request_timer = 0.0f;



        //**** YAMATO & IOWA Data init *****//


        //sound objects
        AudioSource[] sound_array = GetComponents<AudioSource>();

        // Slots 0 to 2 are read for both sides, so every ship object needs at least three
        // AudioSources. Indexing past the end of the array throws.
        sound_my_fire = sound_array[0];
        sound_enemy_fire = sound_array[1];
        sound_enemy_chakudan = sound_array[2];

        //check object name to set identify
        if (this.transform.name == "myyamato")
        {
            // Only an object named exactly "myyamato" takes the player branch. Any other name,
            // including "enemyyamato", keeps the value 0 and runs the enemy branch.
            myship_identify = 1;
        }


        //my ship & sound object
        if (myship_identify == 1)
        {

            // When debugmode is 0, the two debug buttons are deactivated. GameObject.Find does not
            // return inactive objects, so later lookups by these names return null.
            if (game_manager.gamegod_debug_debugmode == 0)
            {
                GameObject.Find("button_magic_win").GetComponent<Button>().gameObject.SetActive(false);
                GameObject.Find("button_magic_lose").GetComponent<Button>().gameObject.SetActive(false);
            }


            torpedo_fire_request = 0;
            torpedo_fire_back_request = 0;
            submarine_depth = 0.0f;
            torpedo_fire_done = 0;
            // The shell count is read from the manager before the manager's value is cleared. Both
            // torpedo and shell counts come from that one value, which is then zeroed and saved,
            // so any later read of gamegod_this_battle_houdan sees 0.
            total_torpedo_number = game_manager.gamegod_this_battle_houdan;
            Debug.Log("************* total_torpedo_number = " + total_torpedo_number.ToString());
            myship_this_battle_houdan_num = game_manager.gamegod_this_battle_houdan;
            game_manager.gamegod_this_battle_houdan = 0;
            game_manager.gamegod_this_battle_bonus_houdan = 0;
            // The two zeros are written to PlayerPrefs under these string keys, so the cleared
            // counts also persist across sessions.
            PlayerPrefs.SetInt("41", game_manager.gamegod_this_battle_houdan);
            PlayerPrefs.SetInt("42", game_manager.gamegod_this_battle_bonus_houdan);



            //sound objects
            sound_houdan_loading = sound_array[3];
            // The player side reads slots up to 13 in every stage, and up to 18 in bonus stages,
            // so its object needs 14 or 19 AudioSources.
            sound_starboard = sound_array[4];
            sound_port = sound_array[5];
            sound_steady = sound_array[6];
            sound_full_speed = sound_array[7];
            sound_half_speed = sound_array[8];
            sound_stop = sound_array[9];

            sound_gong_fight = sound_array[10];
            sound_gong_you_win = sound_array[11];
            sound_gong_you_lose = sound_array[12];
            sound_gong_timeout = sound_array[13];

            //for bonus stage game
            if (game_manager.gamegod_bonus_stage > 9)
            {
                // This tests the manager's bonus code directly, not the filtered bonus_stage_game.
                // A manager code like 15 loads these sounds even though bonus_stage_game is 0.
                sound_big_explosion = sound_array[14];
                sound_topedo_fire = sound_array[15];
                sound_sobmarine_dive = sound_array[16];
                sound_submarine_operate_and_sonner = sound_array[17];
                sound_4gong = sound_array[18];

            }



            // The player instance keeps references to the opponent object and to GameMaster.
            // Either is null if that name is not found.
            g_enemy_battleship = GameObject.Find("enemyyamato");
            g_mygame_manager = GameObject.Find("GameMaster");




            //load game object 
            if (bonus_stage_game < 19)
            {

                //insert game object : ship object
                if (gamegod_myship_select_copy == 0)
                {
                    //0: yamato 1: iowa
                    g_my_ship_mesh = (GameObject)Instantiate(prefab_yamato_mesh, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                    // This surface-ship path runs when bonus_stage_game is below 19, meaning
                    // normal stages and codes 10 to 12; codes 20 to 22 take the submarine path.
                    // Here myship records the player's hull, 0 for Yamato and 1 for Iowa, which
                    // the strategy-mode choice at the end compares with the selection copy.
                    myship = 0;
                    my_ship_text = "Your YAMATO : ";
                    // Yamato gets a steering factor of 1 and every other selection gets 2.
                    myship_steering_factor = 1.0f;
                }
                else
                {
                    g_my_ship_mesh = (GameObject)Instantiate(prefab_iowa_mesh, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                    myship = 1;
                    my_ship_text = "Your IOWA : ";
                    myship_steering_factor = 2.0f;
                }

                // The new mesh is parented to this object with zero local offset and rotation, so
                // it moves and turns with the ship's transform.
                g_my_ship_mesh.transform.parent = this.transform;
                g_my_ship_mesh.transform.localPosition = new Vector3(0, 0, 0);
                g_my_ship_mesh.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

            }
            else
            {
                //for submarine
                //my ship is submarine: SE-16

                //detect_submarine_object(object to locate special place)
                g_my_yamato_detect_object = GameObject.Find("my_yamato_detect_object");
                // The detect object is parked 10000 units below the origin.
                g_my_yamato_detect_object.transform.position = new Vector3(0f, -10000f, 0f);

                all_time = 0.0f;


                // start position
                float direction_select = Random.value;
                // x_position lies between -1900 and -100 and z_position between 500 and 1500. For
                // example, Random.value 0.5 in both gives the point (-1000, 0, 1000). Each
                // Random.value call is a separate draw.
                float x_position = -1.0f * 100.0f - 1800.0f * Random.value;
                float z_position = 500.0f + 1000.0f * Random.value;


                // direction_select picks one of five fixed spawn points, each with probability
                // 0.2, and the ship then faces the random point computed above. For example, 0.45
                // lands in the third case, spawning at (-1000, 0, -1000).
                if (direction_select < 0.2f)
                {
                    this.transform.position = new Vector3(0f, 0f, 0f);
                    this.transform.LookAt(new Vector3(x_position, 0f, z_position));
                }
                else if (direction_select < 0.4f)
                {
                    this.transform.position = new Vector3(-500.0f, 0f, -500f);
                    this.transform.LookAt(new Vector3(x_position, 0f, z_position));
                }
                else if (direction_select < 0.6f)
                {
                    this.transform.position = new Vector3(-1000.0f, 0f, -1000f);
                    this.transform.LookAt(new Vector3(x_position, 0f, z_position));
                }
                else if (direction_select < 0.8f)
                {
                    this.transform.position = new Vector3(-1500.0f, 0f, -500);
                    this.transform.LookAt(new Vector3(x_position, 0f, z_position));
                }
                else
                {
                    this.transform.position = new Vector3(-2000.0f, 0f, 0);
                    this.transform.LookAt(new Vector3(x_position, 0f, z_position));
                }

                // Scaling this object also scales every child, including the submarine mesh
                // parented just below, to one fifth.
                this.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);


                if (gamegod_myship_select_copy == 1)
                {
                    //my ship is US submarine
                    g_my_ship_mesh = (GameObject)Instantiate(prefab_us_submarine, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                    // The US submarine sets myship to 0 and the German one sets it to 1, the same
                    // pairing as the surface hulls. Each model gets its own fixed local height and
                    // rotation under the ship object.
                    myship = 0;
                    my_ship_text = "Your SUBMARINE : ";
                    myship_steering_factor = 1.0f;

                    g_my_ship_mesh.transform.parent = this.transform;
                    g_my_ship_mesh.transform.localPosition = new Vector3(0, 15.3f, 0);
                    g_my_ship_mesh.transform.localRotation = Quaternion.Euler(new Vector3(0, 180f, 0));
                }
                else
                {
                    //my ship is German submarine
                    g_my_ship_mesh = (GameObject)Instantiate(prefab_germ_submarine, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                    myship = 1;
                    my_ship_text = "Your SUBMARINE : ";
                    myship_steering_factor = 2.0f;

                    g_my_ship_mesh.transform.parent = this.transform;
                    g_my_ship_mesh.transform.localPosition = new Vector3(0, 6.3f, 0);
                    g_my_ship_mesh.transform.localRotation = Quaternion.Euler(new Vector3(-90f, 0, 0));

                }

                //invalidate all except some effect : torpedo
                transform.FindChild("main houtou R0 1").gameObject.transform.localPosition = new Vector3(0, -110000f, 0);
                // The turret, engine smoke, wake and other children are moved far below the scene
                // rather than destroyed. FindChild returns null for a missing name, so the
                // .gameObject access throws if a child is renamed.
                transform.FindChild("main houtou R0 2").gameObject.transform.localPosition = new Vector3(0, -110000f, 0);
                transform.FindChild("main houtou R0 3").gameObject.transform.localPosition = new Vector3(0, -110000f, 0);
                transform.FindChild("engine_smoke").gameObject.transform.localPosition = new Vector3(0, -10000f, 0);
                transform.FindChild("particle_watertrailer_mytex_front1").gameObject.transform.localPosition = new Vector3(0, -110000f, 0);
                transform.FindChild("particle_watertrailer_mytex_back2").gameObject.transform.localPosition = new Vector3(0, -110000f, 0);
                transform.FindChild("senntouha1").gameObject.transform.localPosition = new Vector3(0, -110000f, 0);
                transform.FindChild("senntouha2").gameObject.transform.localPosition = new Vector3(0f, -110000f, 0);


                //set torpedo status
                torpedo_select_id = 0;
                // All eight tubes start ready (status 1) with zeroed timers, and
                // torpedo_chamber_number is set to the same count of 8.
                torpedo0_status = 1;
                torpedo1_status = 1;
                torpedo2_status = 1;
                torpedo3_status = 1;
                torpedo4_status = 1;
                torpedo5_status = 1;
                torpedo6_status = 1;
                torpedo7_status = 1;
                torpedo0_timer = 0.0f;
                torpedo1_timer = 0.0f;
                torpedo2_timer = 0.0f;
                torpedo3_timer = 0.0f;
                torpedo4_timer = 0.0f;
                torpedo5_timer = 0.0f;
                torpedo6_timer = 0.0f;
                torpedo7_timer = 0.0f;
                torpedo_chamber_number = 8;



                //HUD UI contents
                ui_image_torpedo_ready0 = GameObject.Find("Image_rotpedo_ready0").GetComponent<Image>();
                // The scene objects use the "rotpedo" spelling, so the lookups must keep it as
                // written.
                ui_image_torpedo_ready1 = GameObject.Find("Image_rotpedo_ready1").GetComponent<Image>();
                ui_image_torpedo_ready2 = GameObject.Find("Image_rotpedo_ready2").GetComponent<Image>();
                ui_image_torpedo_ready3 = GameObject.Find("Image_rotpedo_ready3").GetComponent<Image>();
                ui_image_torpedo_ready4 = GameObject.Find("Image_rotpedo_ready4").GetComponent<Image>();
                ui_image_torpedo_ready5 = GameObject.Find("Image_rotpedo_ready5").GetComponent<Image>();
                ui_image_torpedo_ready6 = GameObject.Find("Image_rotpedo_ready6").GetComponent<Image>();
                ui_image_torpedo_ready7 = GameObject.Find("Image_rotpedo_ready7").GetComponent<Image>();

                ui_text_total_number_torpedo = GameObject.Find("Text_total_number_torpedo").GetComponent<Text>();


                // Every status was just set to 1, so each of these eight checks enables its ready
                // image. The else branches matter only if those starting statuses change.
                if (torpedo0_status == 1)
                {
                    ui_image_torpedo_ready0.enabled = true;
                }
                else
                {
                    ui_image_torpedo_ready0.enabled = false;
                }

                if (torpedo1_status == 1)
                {
                    ui_image_torpedo_ready1.enabled = true;
                }
                else
                {
                    ui_image_torpedo_ready1.enabled = false;
                }

                if (torpedo2_status == 1)
                {
                    ui_image_torpedo_ready2.enabled = true;
                }
                else
                {
                    ui_image_torpedo_ready2.enabled = false;
                }

                if (torpedo3_status == 1)
                {
                    ui_image_torpedo_ready3.enabled = true;
                }
                else
                {
                    ui_image_torpedo_ready3.enabled = false;
                }

                if (torpedo4_status == 1)
                {
                    ui_image_torpedo_ready4.enabled = true;
                }
                else
                {
                    ui_image_torpedo_ready4.enabled = false;
                }

                if (torpedo5_status == 1)
                {
                    ui_image_torpedo_ready5.enabled = true;
                }
                else
                {
                    ui_image_torpedo_ready5.enabled = false;
                }

                if (torpedo6_status == 1)
                {
                    ui_image_torpedo_ready6.enabled = true;
                }
                else
                {
                    ui_image_torpedo_ready6.enabled = false;
                }

                if (torpedo7_status == 1)
                {
                    ui_image_torpedo_ready7.enabled = true;
                }
                else
                {
                    ui_image_torpedo_ready7.enabled = false;
                }




            }


            //set houdan allocation : same ammount to normal stage

            if (game_manager.gamegod_houdan_up == 0)
            {
                // 90 houdan

                if (myship_this_battle_houdan_num >= 90)
                {
                    // When houdan_up is 0, any count of 90 or more gives 30 per turret. The total
                    // is then capped at 90; for example, a count of 100 still allocates 90.
                    houtou_1st_houdan_initial = 30;
                    houtou_2nd_houdan_initial = 30;
                    houtou_3rd_houdan_initial = 30;
                }
                else
                {
                    //for submarine or final game
                    int houdan_remainder = myship_this_battle_houdan_num % 3;
                    // Below the cap, shells are split as evenly as possible. For 35: the remainder
                    // is 2 and each turret gets (35-2)/3 = 11, then the 1st and 2nd gain one,
                    // giving 12, 12 and 11. For 34: the remainder is 1, giving 11, 11 and 12.
                    houtou_1st_houdan_initial = (myship_this_battle_houdan_num - houdan_remainder) / 3;
                    houtou_2nd_houdan_initial = (myship_this_battle_houdan_num - houdan_remainder) / 3;
                    houtou_3rd_houdan_initial = (myship_this_battle_houdan_num - houdan_remainder) / 3;
                    if (houdan_remainder == 1) {
                        houtou_3rd_houdan_initial++;
                    }
                    else if (houdan_remainder == 2) {
                        houtou_1st_houdan_initial++;
                        houtou_2nd_houdan_initial++;
                    }

                }

            }
            else
            {
                // 150 houdan

                if (myship_this_battle_houdan_num >= 150)
                {
                    // This is the same rule with a cap of 150, giving 50 per turret. Below 150,
                    // the even split is done exactly as in the branch above.
                    houtou_1st_houdan_initial = 50;
                    houtou_2nd_houdan_initial = 50;
                    houtou_3rd_houdan_initial = 50;
                }
                else
                {
                    //for submarine or final game
                    int houdan_remainder = myship_this_battle_houdan_num % 3;
                    houtou_1st_houdan_initial = (myship_this_battle_houdan_num - houdan_remainder) / 3;
                    houtou_2nd_houdan_initial = (myship_this_battle_houdan_num - houdan_remainder) / 3;
                    houtou_3rd_houdan_initial = (myship_this_battle_houdan_num - houdan_remainder) / 3;
                    if (houdan_remainder == 1) {
                        houtou_3rd_houdan_initial++;
                    }
                    else if (houdan_remainder == 2) {
                        houtou_1st_houdan_initial++;
                        houtou_2nd_houdan_initial++;
                    }

                }

            }

            // The remaining count equals the battle count when it is under the cap; otherwise it
            // is 90 or 150.
            myship_remain_houdan_num = houtou_1st_houdan_initial + houtou_2nd_houdan_initial + houtou_3rd_houdan_initial;



            // myship data
            if (gamegod_myship_select_copy == 0)
            {
                //Yamato
                move_speed_max = 8.0f;
                // These per-hull values set the shell and armor factors used from here on. The
                // speed pair is replaced a few lines below.
                move_speed = 8.0f;
                houdan_initial_speed_factor = 1.0f;
                houdan_energy_factor = 1.0f; //more power
                armor_strength_factor = 1.0f;
                houdan_loading_time_factor = 1.0f;

            }
            else
            {
                //Iowa
                move_speed_max = 10.0f;
                move_speed = 10.0f;
                // Iowa's shell speed, energy and armor are 0.8 of Yamato's, and its loading-time
                // factor is 0.7.
                houdan_initial_speed_factor = 0.8f;
                houdan_energy_factor = 0.8f; //less power, but bigger number of Higeki-dan
                armor_strength_factor = 0.8f; //weak
                houdan_loading_time_factor = 0.7f;
            }

            //for Yamato because of it's difficult operation
            move_speed_max = 10.0f;
            // For the player, these two lines override the per-hull speeds in every case, giving
            // max 10 and starting speed 5 for either hull. The other per-hull factors set above
            // are kept.
            move_speed = 5.0f;


            // When the flag is 72, shell energy becomes 1.3 for Yamato and 1.04 for Iowa (0.8 ×
            // 1.3). Start sets the flag back to 0 at its end, so any Start that runs later and
            // reads the same game_manager value skips both this boost and the error reduction
            // below.
            if (game_manager.gamegod_ads_privilege2 == 72)
            {
                //Premium Item : Special Modified 16inch gun
                houdan_energy_factor *= 1.3f;
            }




            //normal game
            if (bonus_stage_game < 10)
            {
                // In normal stages, each Random.value call is independent. At level 0,
                // Random.value 0.5 gives x = 0.5 × 900 + 100 = 550, and 0.25 gives z = 2 × 0.25 ×
                // 1000 = 500.
                g_fire_target = GameObject.Find("myyamato_fire_target_null");
                // init start position and target position
                {

                    //initial position
                    this.transform.position = new Vector3(Random.value * (battle_field_x_max - battle_field_x_min) + battle_field_x_min, 0f, 2.0f * (0.5f - Random.value) * battle_field_z);                       
                    
                    //target position
                    g_move_target.transform.position = new Vector3(Random.value * (battle_field_x_max - battle_field_x_min) + battle_field_x_min, 0f, 2.0f * (0.5f - Random.value) * battle_field_z);
                    // target_x and target_z are drawn apart from the move target's position, so
                    // g_move_target and target_position usually differ. The ship is turned to face
                    // target_position.
                    target_x = Random.value * (battle_field_x_max - battle_field_x_min) + battle_field_x_min;
                    target_z = 2.0f * (0.5f - Random.value) * battle_field_z;
                    target_position = new Vector3(target_x, 0f, target_z);
                    this.transform.LookAt(target_position);
                }
            }
            else
            {
                //for Bonus Stage Game
                g_fire_target = GameObject.Find("myyamato_fire_target_null");
            }


            // set target object for myyamato fire celebration: to be unified with enemy object
            g_fire_target.transform.position = this.transform.position + my_fire_distance * this.transform.forward;
            // The null target was just placed my_fire_distance (500) straight ahead. For example,
            // a ship at (550, 0, 500) facing +x puts the fire target at x 1050, z 500, and these
            // fields take those values.
            fire_target_x = g_fire_target.transform.position.x;
            fire_target_z = g_fire_target.transform.position.z;

            // Only the player branch sets this flag; on the enemy it stays at the 0 set earlier.
            first_time_process = 1;



            // side lamps
            ui_lamp_left_1.enabled = false;
            // On the player, front lamps 1 and 2 are lit at start and every side lamp is off.
            ui_lamp_left_2.enabled = false;
            ui_lamp_right_1.enabled = false;
            ui_lamp_right_2.enabled = false;
            ui_lamp_front_1.enabled = true; // for myyamato : permanently lighting
            ui_lamp_front_2.enabled = true;
            ui_lamp_front_3.enabled = false;

            // Quit and exit buttons are deactivated, so Find cannot look them up by name
            // afterwards.
            ui_button_quit.gameObject.SetActive(false);
            ui_button_exitscene.gameObject.SetActive(false);
            ui_map_panel_left.enabled = false;       // only for mayamato
            ui_map_panel_right.enabled = false;      // only for mayamato

            ui_sprite_all_gun_fire.enabled = false; // only for mayamato

            //for VR Controller inertia
            myship_forward_speed = move_speed_max / 2;
            // Forward speed starts at half the maximum, 10 / 2 = 5, which matches move_speed. The
            // steering and speed positions start at 0 and 2, and their "pre" copies are set equal
            // to them.
            myship_steering_angle = 0.0f;
            myship_forward_speed_delta = 0.01f;
            myship_steering_angle_delta = 0.01f;
            ship_steering_position = 0;
            pre_ship_steering_position = 0;
            ship_speed_position = 2; // half speed
            pre_ship_speed_position = 2;

            // The player's status text starts as "Ready" and its sunk and position texts start
            // empty.
            ui_text_myship_status.text = "Ready"; //ready
            ui_text_myship_sunk.text = string.Empty;
            ui_text_myship_position.text = string.Empty;



            ui_text_FPS.text = string.Empty;


            carrier_hp_sum_final = 800.0f;
            // Together these set the bonus result display to status 0 and enable the bonus
            // calculation.
            bonus_result_display_status = 0;
            bonus_calc_enable = 1;

            //for bonus game submarine : dive mode process
            sub_dive_start = 1;



        }

        //enemy ship & sound object
        else
        {

            //all for common parameter
            sound_gong_you_win = sound_array[3];// only for enemy ship





            //find my yamato mesh object position and others
            g_my_battleship = GameObject.Find("myyamato");



            // In this enemy branch, slot 3 of the AudioSource array is used as the win gong, where
            // the player uses it for loading. The UI text objects are shared by both instances,
            // and the enemy writes only the enemyship ones.
            ui_text_enemyship_status.text = "Ready";




            //insert game object
            if (gamegod_enemyship_select_copy == 0)
            {
                //0: yamato, 1: iowa
                //enemy is yamato
                g_enemy_ship_mesh = (GameObject)Instantiate(prefab_yamato_mesh, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                // On the enemy instance, myship holds the opponent's hull type, 0 for Yamato and 1
                // for Iowa. The strategy-mode choice at the end compares it with the player's
                // selection.
                myship = 0;
                // The shown level is one higher than the stored value, so level 0 appears as
                // "Level 1".
                enemy_ship_text = "Opponent YAMATO( Level " + (game_manager.gamegod_my_level + 1).ToString() + ") : ";
                myship_steering_factor = 1.0f; //for myship operation            
            }
            else
            {
                g_enemy_ship_mesh = (GameObject)Instantiate(prefab_iowa_mesh, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                myship = 1;
                enemy_ship_text = "Opponent IOWA( Level " + (game_manager.gamegod_my_level + 1).ToString() + ") : ";
                myship_steering_factor = 2.0f; //for myship operation
            }


            g_enemy_ship_mesh.transform.parent = this.transform;
            g_enemy_ship_mesh.transform.localPosition = new Vector3(0, 0, 0);
            g_enemy_ship_mesh.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));



            enemyship_this_battle_houdan_num = 90;
            // The enemy gets 90 shells, or 150 when the current stage level is 2, set
            // independently of the player's own count.
            if (game_manager.gamegod_current_stage_level == 2)
            {
                enemyship_this_battle_houdan_num = 150;
            }


            //set other data of opponent ship
            if (gamegod_enemyship_select_copy == 0)
            {
                //Yamato
                move_speed_max = 8.0f;
                // Unlike the player branch, only move_speed_max changes per hull here, so the
                // enemy keeps the move_speed of 10 set earlier.
                houdan_initial_speed_factor = 1.0f;
                houdan_energy_factor = 1.0f; //more power
                armor_strength_factor = 1.0f;
                houdan_loading_time_factor = 1.0f;

            }
            else
            {
                //Iowa
                move_speed_max = 10.0f;
                houdan_initial_speed_factor = 0.8f;
                houdan_energy_factor = 0.8f; //less power, but bigger number of Higeki-dan
                armor_strength_factor = 0.8f; //weak
                houdan_loading_time_factor = 0.7f;
            }


            // The enemy's all_fire_control starts at -30 instead of the player's 0.
            all_fire_control = -30.0f;


            // init start position
            {
                //opponet battleship position
                this.transform.position = new Vector3(-1.0f * Random.value * (battle_field_x_max - battle_field_x_min) - battle_field_x_min, 0.0f, 2.0f * (0.5f - Random.value) * battle_field_z);
                // The enemy spawns with x in [-max, -min]. At level 0, Random.value 0.5 gives
                // -550. Here the move target and target_position use the same target_x and
                // target_z, unlike in the player branch.
                target_x = -1.0f * Random.value * (battle_field_x_max - battle_field_x_min) - battle_field_x_min;
                target_z = 2.0f * (0.5f - Random.value) * battle_field_z;
                g_move_target.transform.position = new Vector3(target_x, 0f, target_z);
                target_position = new Vector3(target_x, 0f, target_z);
                this.transform.LookAt(target_position);
            }



            //for enemy level 2 anglechange
            level2_anglechange_ena = 0;
            // These level-2 steering and speed fields are set only on the enemy instance.
            level2_steering_time = 2.0f;
            level2_steering_time_max = 10.0f;
            level2_steering_target_angle = 0.0f;
            level2_steering_target_angle_core = 0.0f;
            level2_steering_target_angle_max = 10.0f;
            level2_steering_target_relative_angle = 0.0f;
            ui_text_enemyship_sunk.text = string.Empty;


            level2_fight_mode = 0;
            level2_speed_target = 1.0f;
            level2_speed_delta_max = 1.0f;
            level2_strategy_timemode = 0;
            level2_strategy_time = 0.0f;


        }



        //target select init
        target_change_trigger = 0;

        //to differentiate level accuracy
        if (game_manager.gamegod_my_level == 0)
        {
            //level 1
            enemy_fire_system_error_rate_x = 0.1f;
            // Level 0 maps to the widest enemy aim errors (0.1), only 5 for enemy_seisha_counter
            // and a 6 s loading delay. The player's own cannon error is 0.05.
            enemy_fire_system_error_rate_y = 0.1f;
            enemy_fire_system_error_range = 0.1f;
            enemy_canon_error_rate = 0.1f;
            my_canon_error_rate = 0.05f;
            my_canon_error_rate_default = 0.05f;
            enemy_seisha_counter = 5;
            enemy_loading_delay_time = 6.0f;
        }
        else if (game_manager.gamegod_my_level == 1)
        {
            //level 2
            enemy_fire_system_error_rate_x = 0.04f;
            // Level 1 tightens the enemy errors to 0.04 to 0.05, with a counter of 20 and a 2 s
            // delay.
            enemy_fire_system_error_rate_y = 0.04f;
            enemy_fire_system_error_range = 0.05f;
            enemy_canon_error_rate = 0.04f;
            my_canon_error_rate = 0.04f;
            my_canon_error_rate_default = 0.04f;
            enemy_seisha_counter = 20;
            enemy_loading_delay_time = 2.0f;

        }
        else
        {
            //level 3
            enemy_fire_system_error_rate_x = 0.01f;
            // Any level value other than 0 or 1 lands here, giving errors of 0.01, a counter of 50
            // and no loading delay. Only the player's error grows smaller as the level rises, from
            // 0.05 down to 0.03.
            enemy_fire_system_error_rate_y = 0.01f;
            enemy_fire_system_error_range = 0.01f;
            enemy_canon_error_rate = 0.01f;
            my_canon_error_rate = 0.03f;
            my_canon_error_rate_default = 0.03f;
            enemy_seisha_counter = 50;
            enemy_loading_delay_time = 0.0f;
        }

        //effect by Premium Item
        if (game_manager.gamegod_ads_privilege2 == 72)
        {
            //Premium Item : Lazar Range Finder
            enemy_fire_system_error_rate_x = enemy_fire_system_error_rate_x * 0.5f;
            // When the flag is 72 at level 0, the x, y and range errors go from 0.1 to 0.05, enemy
            // cannon error from 0.1 to 0.07, and the player's from 0.05 to 0.035. These are
            // applied on whichever instance still sees the flag.
            enemy_fire_system_error_rate_y = enemy_fire_system_error_rate_y * 0.5f;
            enemy_fire_system_error_range = enemy_fire_system_error_range * 0.5f;
            enemy_canon_error_rate = enemy_canon_error_rate * 0.7f;
            my_canon_error_rate = my_canon_error_rate * 0.7f;
            my_canon_error_rate_default = my_canon_error_rate_default * 0.7f;

        }





        //test parameter
        enemy_fire_number = 0;
        // The fire counters, damage values and status strings all start at zero or empty, with
        // damage_counter and its "pre" copy equal.
        my_fire_number = 0;
        hit_fluctuating_time = 0.0f;
        HP_damage = 0.0f;


        enemyship_status_string = string.Empty;
        myship_status_string = string.Empty;
        my_ladder_status_string = string.Empty;
        my_screw_status_string = string.Empty;
        my_fire_range_status_string = string.Empty;
        damage_counter = 0;
        damage_counter_pre = 0;



        // strategy mode
        if (myship == 0 && gamegod_myship_select_copy == 1)
        {
            //Yamato & Iowa       
            level2_strategy_mode = 1;
        }
        else if (myship == 1 && gamegod_myship_select_copy == 0)
        {
            //Iowa & Yamato       
            level2_strategy_mode = 2;
        }
        else
        {
            //normal mode              
            level2_strategy_mode = 0;
        }


        // The mode chosen above is 1 when this instance's hull is 0 and the player's selection is
        // 1, and 2 when the hull is 1 and the selection is 0; otherwise it is 0. For the player's
        // surface ship, myship mirrors its own selection, so the mode is 0. The direction is -1
        // unless Random.value exceeds 0.4, so it is +1 in about 60% of starts.
        level2_strategy_direction = -1.0f; //right
        if (Random.value > 0.4f)
        {
            level2_strategy_direction = 1.0f;	//left
        }


        level2_challenge_mode = 0;
        // Challenge mode is on only when Random.value exceeds 0.8, about one start in five.
        if (Random.value > 0.8f)
        {
            level2_challenge_mode = 1;	// challenge mode
        }

        if (game_manager.gamegod_debug_debugmode == 1)
        {
            // In debug mode, the position text shows both flags, for example "S= 2 : C= 0".
            ui_text_myship_position.text = "S= " + level2_strategy_mode.ToString() + " : C= " + level2_challenge_mode.ToString();

        }


        //for bonus Multiple stage object : stock style
        child_object_number_start = this.transform.GetChildCount();
        // Both counts are read back to back, so current always starts at 0. For example, 12
        // children give a start count of 12 and a current count of 0, and start becomes the
        // baseline for later child counts.
        child_object_number_current = this.transform.GetChildCount() - child_object_number_start;

        // These two colors are stored for later text styling: blue as the dark color and white as
        // the light one.
        text_dark_color = Color.blue;
        text_white_color = Color.white;

        //reset privilege2
        if (game_manager.gamegod_ads_privilege2 == 72)
        {
            // This clears the 72 value once the boosts are applied, so they take effect only for
            // this battle's setup.
            game_manager.gamegod_ads_privilege2 = 0;
        }


        // On the enemy instance, total_torpedo_number is not assigned anywhere in Start, so this
        // log shows whatever value that field already held.
        Debug.Log("************* End of Start process :  total_torpedo_number = " + total_torpedo_number.ToString());


    }
}
