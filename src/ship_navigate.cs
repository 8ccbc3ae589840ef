/*
 * Declares the instance state of the Unity MonoBehaviour partial class ship_navigate. That state
 * covers references to scene objects and prefabs, numeric status and tuning values, UI Text,
 * Image, Slider and Button references, and audio sources. Carriers and torpedoes get separate
 * numbered fields rather than arrays. Public fields are serialized by Unity, so the Inspector can
 * assign them, and any value saved there replaces the declared default. Private fields are not
 * serialized and start on each new instance at the C# default (zero or null), except the three
 * arrays, which their initializers create. Awake is declared with an empty body.
 */
using UnityEngine;

public partial class ship_navigate : MonoBehaviour
{
	/// <summary>
	/// Public GameObject references are serialized and filled in the Inspector. Any left unassigned
	/// stay null, so code that reads their transform or passes them to Instantiate fails at that
	/// point, not when the scene loads.
	/// </summary>
	public GameObject g_move_target;
	public GameObject g_fire_target;
	public GameObject g_enemy_battleship;
	public GameObject g_my_battleship;
	public GameObject g_my_ship_mesh;
	public GameObject g_enemy_ship_mesh;
	public GameObject prefab_yamato_mesh;
	public GameObject prefab_iowa_mesh;
	public GameObject g_final_explosion;
	public GameObject prefab_final_explosion;
	public GameObject g_game_Management_Object;
	public GameObject prefab_critical_smoke;
	public GameObject g_critical_smoke;
	public GameObject g_mygame_manager;
	public GameObject prefab_destroyed_part;
	public GameObject g_destroy_houtou1;
	public GameObject g_destroy_houtou2;
	public GameObject g_destroy_houtou3;
	public GameObject g_destroy_screw;
	public GameObject g_destroy_main1;
	public GameObject g_destroy_main2;
	public GameObject g_destroy_main3;


	/// <summary>
	/// Eight carrier references, numbered 0 through 7. The carrier slider, rdloc and hp_copy fields
	/// below also run 0 through 7, while the carrier image fields and the three arrays hold only
	/// six entries, 0 through 5.
	/// </summary>
	public GameObject g_carrier_0;
	public GameObject g_carrier_1;
	public GameObject g_carrier_2;
	public GameObject g_carrier_3;
	public GameObject g_carrier_4;
	public GameObject g_carrier_5;
	public GameObject g_carrier_6;
	public GameObject g_carrier_7;
	public GameObject prefab_germ_submarine;
	public GameObject prefab_us_submarine;

	public GameObject prefab_plane_torpedo;
	public GameObject prefab_water_pile;

	public GameObject g_my_yamato_detect_object;
	public GameObject g_camera_map;
	/// <summary>
	/// Typed as Camera, unlike the GameObject g_camera_map above it. They are two separate
	/// serialized slots, and nothing in these declarations ties them to the same scene object.
	/// </summary>
	public Camera camera_map;
	public int gamegod_myship_select_copy;
	public int gamegod_enemyship_select_copy;


	/// <summary>
	/// Public numeric fields without initializers get 0 when the component is added. A value saved
	/// in the scene or prefab then overrides that 0 on every load, so the declaration alone does
	/// not show the starting value during play.
	/// </summary>
	public int gameend_request;
	public int gametime_over;
	public int myship;
	public int enemyship;
	public float target_x;
	public float target_z;
	public float fire_target_x;
	public float fire_target_z;

	public float running_time;
	public float move_speed;
	public float move_speed_max;
	public float enemy_distance;
	public float ship_HP;
	public float ship_prior_HP;
	public float zero_HP_timer;
	/// <summary>
	/// Public, so it can carry an Inspector value. It is a different field from the private
	/// myship_steering_factor declared further down.
	/// </summary>
	public float ship_steering_factor;
	public float ship_screw_factor;
	public float rader_screen_zero_x;
	public float rader_screen_zero_y;
	public float rader_screen_gain;
	public float sprite_yamato_angle;
	public int myship_identify;
	public int target_change_trigger;
	public int target_change_trigger_direction;
	public int myship_fire_trigger;
	public int myship_chakudan_view_enable;
	public int child_object_number_start;
	public int child_object_number_current;
	public int houtou_1st_houdan_initial;
	public int houtou_2nd_houdan_initial;
	public int houtou_3rd_houdan_initial;	
	public int houtou_1st_houdan_remain;
	public int houtou_2nd_houdan_remain;
	public int houtou_3rd_houdan_remain;
	public int myship_this_battle_houdan_num;
	public int enemyship_this_battle_houdan_num;	
	public int myship_remain_houdan_num;
	public float myship_fire_canon_reloadtime;
	public float myship_fire_trigger_delaytime;
	public float all_fire_control;
	public float battle_field_x_min;
	public float battle_field_x_max;
	public float battle_field_z;
	public float my_fire_distance;
	public float my_fire_angle;
	public Vector3 target_position;
	public int right_canon;
	public int left_canon;
	public int up_canon;
	public int down_canon;
	public int fire_range_over;
	public float target_to_enemy_angle;
	public float deltaangle;
	public int collision_receive;
	public int collision_receive_ena;
	public int collision_send_ena;
	public float myship_forward_speed;
	public float myship_steering_angle;
	public float myship_forward_speed_delta;
	public float myship_steering_angle_delta;

	public float houdan_initial_speed_factor;
	public float houdan_energy_factor;
	public float armor_strength_factor;
	public float houdan_loading_time_factor;
	/// <summary>
	/// Private and not serialized, so it starts at 0 on every new instance regardless of scene
	/// data, and only code inside this class can change it. The same holds for every private int
	/// and float in this class.
	/// </summary>
	private int first_time_process;
	private int framecount;
	public float enemy_fire_system_error_rate_x;
	public float enemy_fire_system_error_rate_y;
	public float enemy_fire_system_error_range;
	public float enemy_canon_error_rate;
	public float my_canon_error_rate;
	public float my_canon_error_rate_default;
	public float houdan_arraival_time;
	public float enemy_houdan_time;

	public float enemy_fire_distance;
	public float inner_asin;
	public float upper_angle;
	public int enemy_fire_number;
	public int my_fire_number;
	private int enemy_sound_fire_oneshot;
	private int canon_reloadsound_enable;
	private int fire_sound_enable;
	public int enemy_houdan_time_count_ena;
	private float nextTime;
	private float fluctuating_time;
	private float hit_fluctuating_time;
	private float HP_damage;
	private float gravity_acceleration;
	private float houdan_initial_speed;
	private float camera_position_y;
	private float ship_direction_indication;
	private float enemy_loading_delay_time;
	public int all_gun_fire_status;
	public int myship_houtou_status;
	public int myship_steering;
	public int myship_accel;
	private int ship_steering_position;
	private int pre_ship_steering_position;
	private int ship_speed_position;
	private int pre_ship_speed_position;
	private int gun1_status;
	private int gun2_status;
	private int gun3_status;
	public int canon_houtou_ship_status;
	public int canon_houtou_inner_status;
	private int ship_sink_once_ena;
	private int critical_smoke_ena;
	private int damage_counter;
	private int damage_counter_pre;
	private int enemy_seisha_counter;


	//UI オブジェクト
	public UnityEngine.UI.Text ui_text_distance;
	public UnityEngine.UI.Text ui_text_firelength;
	public UnityEngine.UI.Text ui_text_canonstatus;
	public UnityEngine.UI.Text ui_text_FPS;
	public UnityEngine.UI.Text ui_text_HP;
	public UnityEngine.UI.Text ui_text_joystick_raw;
	public UnityEngine.UI.Text ui_text_myship_position;
	public UnityEngine.UI.Text ui_text_myship_status;
	public UnityEngine.UI.Text ui_text_enemyship_status;
	public UnityEngine.UI.Text ui_text_myship_sunk;
	public UnityEngine.UI.Text ui_text_enemyship_sunk;
	public UnityEngine.UI.Text ui_text_opp_ship_view;
	public UnityEngine.UI.Text ui_text_your_ship_view;
	public UnityEngine.UI.Text ui_text_view_control_stick;

	public UnityEngine.UI.Image ui_enemy_yamato_image;
	public UnityEngine.UI.Image ui_tate_target_line;
	public UnityEngine.UI.Image ui_yoko_target_line;
	public UnityEngine.UI.Image ui_yoko_target_line2;
	public UnityEngine.UI.Image ui_enemy_arrow;
	public UnityEngine.UI.Image ui_fire_status_image;
	public UnityEngine.UI.Image ui_fire_back_status_image;
	public UnityEngine.UI.Image ui_my_yamato_top_image;
	public UnityEngine.UI.Image ui_lamp_left_1;
	public UnityEngine.UI.Image ui_lamp_left_2;
	public UnityEngine.UI.Image ui_lamp_right_1;
	public UnityEngine.UI.Image ui_lamp_right_2;
	public UnityEngine.UI.Image ui_lamp_front_1;
	public UnityEngine.UI.Image ui_lamp_front_2;
	public UnityEngine.UI.Image ui_lamp_front_3;
	public UnityEngine.UI.Image ui_lamp_gun_1;
	public UnityEngine.UI.Image ui_lamp_gun_2;
	public UnityEngine.UI.Image ui_lamp_gun_3;
	public UnityEngine.UI.Image ui_sprite_all_gun_fire;
	public UnityEngine.UI.Image ui_HUD_circle1;
	public UnityEngine.UI.Image ui_HUD_circle2;

	public UnityEngine.UI.Image ui_sprite_salvo_all_fire;
	public UnityEngine.UI.Image ui_sprite_1x3_fire;
	public UnityEngine.UI.Image ui_steering_reading;
	public UnityEngine.UI.Image ui_drive_bar;
	public UnityEngine.UI.Image ui_range_reading;


	public UnityEngine.UI.Image ui_map_myship;
	public UnityEngine.UI.Image ui_map_enemyship;
	public UnityEngine.UI.Image ui_map_panel_left;
	public UnityEngine.UI.Image ui_map_panel_right;
	public UnityEngine.UI.Image ui_image_carrier_0;
	public UnityEngine.UI.Image ui_image_carrier_1;
	public UnityEngine.UI.Image ui_image_carrier_2;
	public UnityEngine.UI.Image ui_image_carrier_3;
	public UnityEngine.UI.Image ui_image_carrier_4;
	public UnityEngine.UI.Image ui_image_carrier_5;

	/// <summary>
	/// Slider references. When code writes a Slider's value, Unity clamps it to that slider's own
	/// minValue to maxValue range, so values outside that range are not stored as given.
	/// </summary>
	public UnityEngine.UI.Slider ui_slider_enemy;
	public UnityEngine.UI.Slider ui_slider_my;
	public UnityEngine.UI.Slider ui_slider_carrier_0;
	public UnityEngine.UI.Slider ui_slider_carrier_1;
	public UnityEngine.UI.Slider ui_slider_carrier_2;
	public UnityEngine.UI.Slider ui_slider_carrier_3;
	public UnityEngine.UI.Slider ui_slider_carrier_4;
	public UnityEngine.UI.Slider ui_slider_carrier_5;
	public UnityEngine.UI.Slider ui_slider_carrier_6;
	public UnityEngine.UI.Slider ui_slider_carrier_7;

	public UnityEngine.UI.Button ui_button_quit;
	public UnityEngine.UI.Button ui_button_exitscene;
	public UnityEngine.UI.Button ui_button_all_gun_fire;
	/// <summary>
	/// Assigned in the Inspector like the UI fields. Its type comes from the Unity Standard Assets
	/// CrossPlatformInput package, so that package must be in the project for this class to
	/// compile.
	/// </summary>
	public UnityStandardAssets.CrossPlatformInput.Joystick ui_joystick_sight_ctl;


	/// <summary>
	/// Private references start as null and cannot be set from the Inspector; they hold something
	/// only after code in this class assigns them.
	/// </summary>
	private UnityEngine.UI.Image temp_image;
	private Sprite temp_sprite;
	/// <summary>
	/// Color is a struct, so until code assigns them both hold default(Color), which is (0, 0, 0,
	/// 0): black with zero alpha, invisible if applied to text as is.
	/// </summary>
	private Color text_white_color;
	private Color text_dark_color;
	public string myship_status_string;
	public string enemyship_status_string;
	/// <summary>
	/// Private strings start as null, not empty. Concatenation with + treats null as empty, but
	/// reading Length or calling a method on one before assignment throws NullReferenceException.
	/// </summary>
	private string my_ladder_status_string;
	private string my_screw_status_string;
	private string my_fire_range_status_string;
	private string my_ship_text;
	private string enemy_ship_text;
	/// <summary>
	/// Every level2 field, int or float, is private and unserialized. Each one starts at 0 on a new
	/// instance and cannot be tuned from the Inspector.
	/// </summary>
	private int level2_anglechange_ena;
	private int level2_strategy_mode;
	private int level2_challenge_mode;
	private int level2_strategy_timemode;
	private int level2_fight_mode;
	private int level2_fight_mode_option;

	private float level2_steering_time;
	private float level2_steering_time_max;
	private float level2_strategy_direction;
	private float level2_steering_target_relative_angle;
	private float level2_steering_target_angle;
	private float level2_steering_target_angle_core;
	private float level2_steering_target_angle_max;
	private float level2_speed_target;
	private float level2_speed_delta_max;
	private float level2_strategy_time;

	/// <summary>
	/// Distinct from the public ship_steering_factor above: this one is private and starts at 0f,
	/// while that one can hold an Inspector value.
	/// </summary>
	private float myship_fire_trigger_timer;
	private float myship_steering_factor;
	private int camera_mode_copy;

	/// <summary>
	/// Sixteen private floats, an x and a y for each carrier number 0 through 7, all starting at
	/// 0f.
	/// </summary>
	private float rdloc_carrier_0_x;
	private float rdloc_carrier_1_x;
	private float rdloc_carrier_2_x;
	private float rdloc_carrier_3_x;
	private float rdloc_carrier_4_x;
	private float rdloc_carrier_5_x;
	private float rdloc_carrier_6_x;
	private float rdloc_carrier_7_x;
	private float rdloc_carrier_0_y;
	private float rdloc_carrier_1_y;
	private float rdloc_carrier_2_y;
	private float rdloc_carrier_3_y;
	private float rdloc_carrier_4_y;
	private float rdloc_carrier_5_y;
	private float rdloc_carrier_6_y;
	private float rdloc_carrier_7_y;

	/// <summary>
	/// One private float per carrier number 0 through 7, each starting at 0f.
	/// </summary>
	private float carrier_hp_copy0;
	private float carrier_hp_copy1;
	private float carrier_hp_copy2;
	private float carrier_hp_copy3;
	private float carrier_hp_copy4;
	private float carrier_hp_copy5;
	private float carrier_hp_copy6;
	private float carrier_hp_copy7;

	public int enemy_houdan_near_chakudan;
	public int carrier_collision_detect_scan;
	/// <summary>
	/// These three arrays are created by field initializers with six slots each, so valid indices
	/// are 0 through 5. Indexing 6 or 7, numbers the eight-field carrier groups do use, throws
	/// IndexOutOfRangeException. Being private, they are not serialized, and each instance gets its
	/// own new arrays.
	/// </summary>
	private Vector3[] carrier_in_display_pos = new Vector3[6];
	private float[] carrier_in_display_angle = new float[6];
	private float[] carrier_HP = new float[6];
	public int bonus_stage_game;
	private int bonus_stage_game_collision;
	private int carriers_display_scan_id;
	/// <summary>
	/// Vector3 is a struct, so this starts as the zero vector (0, 0, 0) until assigned.
	/// </summary>
	private Vector3 enemyship_position_for_bonus_stage;
	private float target_error_range2;
	private float enemy_ship_angle2;
	private float dive_speed;
	private float error_x2;
	private float error_z2;
	private float disp_x2;
	private float disp_y2;

	/// <summary>
	/// default(Quaternion) is (0, 0, 0, 0), not Quaternion.identity. Neither field holds a valid
	/// rotation until code assigns one.
	/// </summary>
	private Quaternion target_error_quaternion2;
	private Quaternion target_line_quaternion2;
	/// <summary>
	/// These UI references are private, so the Inspector cannot fill them. They stay null until
	/// code in this class assigns them.
	/// </summary>
	private GameObject ui_panel_bonus_result_display;
	private UnityEngine.UI.Text ui_text_bonus_result_title;
	private UnityEngine.UI.Text ui_text_bonus_result_detail;
	private UnityEngine.UI.Text ui_text_bonus_result_history;
	private UnityEngine.UI.Text ui_text_watch_sky;
	private UnityEngine.UI.Text ui_text_enemy_carrier_hp;
	private UnityEngine.UI.Text ui_text_detect_alarm;


	public UnityEngine.UI.Button ui_button_enemy_houdan_watch;
	public UnityEngine.UI.Image ui_image_check_box_on;
	public UnityEngine.UI.Image ui_image_check_box_off;

	/// <summary>
	/// AudioSource references set in the Inspector. Calling Play or PlayOneShot through one that
	/// was never assigned throws, so each slot needs a scene AudioSource.
	/// </summary>
	public UnityEngine.AudioSource sound_my_fire;
	public UnityEngine.AudioSource sound_enemy_fire;
	public UnityEngine.AudioSource sound_enemy_chakudan;
	public UnityEngine.AudioSource sound_houdan_loading;
	public UnityEngine.AudioSource sound_starboard;
	public UnityEngine.AudioSource sound_port;
	public UnityEngine.AudioSource sound_steady;
	public UnityEngine.AudioSource sound_full_speed;
	public UnityEngine.AudioSource sound_half_speed;
	public UnityEngine.AudioSource sound_stop;
	public UnityEngine.AudioSource sound_gong_fight;
	public UnityEngine.AudioSource sound_gong_you_win;
	public UnityEngine.AudioSource sound_gong_you_lose;
	public UnityEngine.AudioSource sound_gong_timeout;
	public UnityEngine.AudioSource sound_big_explosion;
	public UnityEngine.AudioSource sound_topedo_fire;
	public UnityEngine.AudioSource sound_sobmarine_dive;
	public UnityEngine.AudioSource sound_submarine_operate_and_sonner;
	public UnityEngine.AudioSource sound_4gong;

	private int destroyed_screw_ena;
	public float carrier_hp_sum_final;
	private int bonus_result_display_status;
	private int bonus_calc_enable;

	public float zero_carriers_hp_timer;

	private int sub_dive_start;

	public float submarine_depth;
	public int total_torpedo_number;
	public int torpedo_chamber_number;
	public int torpedo_fire_done;
	public int submarine_depth_mode;
	public int torpedo_fire_request;
	public int torpedo_fire_back_request;


	/// <summary>
	/// Eight torpedo ready images, numbered 0 through 7. The private torpedo status and timer
	/// fields below use the same 0 through 7 numbering.
	/// </summary>
	public UnityEngine.UI.Image ui_image_torpedo_ready0;
	public UnityEngine.UI.Image ui_image_torpedo_ready1;
	public UnityEngine.UI.Image ui_image_torpedo_ready2;
	public UnityEngine.UI.Image ui_image_torpedo_ready3;
	public UnityEngine.UI.Image ui_image_torpedo_ready4;
	public UnityEngine.UI.Image ui_image_torpedo_ready5;
	public UnityEngine.UI.Image ui_image_torpedo_ready6;
	public UnityEngine.UI.Image ui_image_torpedo_ready7;
	public UnityEngine.UI.Text ui_text_total_number_torpedo;
	public UnityEngine.UI.Text ui_text_shortrange_alarm;
	/// <summary>
	/// Private like the per-torpedo status and timer fields, so the selection id and every status
	/// and timer start at 0 on each new instance.
	/// </summary>
	private int torpedo_select_id;
	private int torpedo0_status;
	private int torpedo1_status;
	private int torpedo2_status;
	private int torpedo3_status;
	private int torpedo4_status;
	private int torpedo5_status;
	private int torpedo6_status;
	private int torpedo7_status;
	private float torpedo0_timer;
	private float torpedo1_timer;
	private float torpedo2_timer;
	private float torpedo3_timer;
	private float torpedo4_timer;
	private float torpedo5_timer;
	private float torpedo6_timer;
	private float torpedo7_timer;
	public int remained_game_time;
	public int pre_time_detect_control;
	public int initial_remained_time;
	public int time_detect_control;
	private float detect_control_float_timer;
	private float move_hide_timer;
	public float detect_text_display_request_timer;
	private int detect_text_display_request;
	public float all_time;
	public float too_short_range_info_timer;
	private int camera_map_mode_once;
	private int sunk_sound_oneshot_ena;

	/// <summary>
	/// Declared apart from ui_map_panel_left above; the two are separate serialized slots.
	/// </summary>
	public UnityEngine.UI.Image ui_map_panel_left_large;

	/// <summary>
	/// Unity calls Awake once per instance when it loads, before Start. With an empty body, this
	/// call has no effect on any field.
	/// </summary>
	private void Awake()
	{
	}
}
