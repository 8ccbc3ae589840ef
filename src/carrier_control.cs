/*
 * Runs one of eight scripted ships in a naval scene. Start finds its slot by matching this
 * object's name against eight named scene ships, then spawns a mesh (and, for slots 0-2, two plane
 * groups) chosen by the player's side, and lays out the fleet for the opening. Each frame Update
 * steers along waypoints or toward a detection marker, ramps the speed, fires shells, drops
 * hedgehog salvos and pings sonar near the player's ship, launches planes, and handles damage,
 * smoke and sinking. Two helpers called from Update each visit one neighbour slot per frame in a
 * nine-step cycle: one brakes when a hull is close, the other rams. A rammed ship learns of the
 * hit only through OnCollisionReceive, which sets a flag that its own next Update acts on.
 */
using UnityEngine;

public class carrier_control : MonoBehaviour
{
	/// <summary>
	/// Mesh instance made in Start as a child of this ship; which prefab depends on the player's
	/// side and this ship's slot.
	/// </summary>
	public GameObject g_my_ship_mesh;
	public GameObject g_player_battleship;
	
	public GameObject prefab_houdan;

	public GameObject prefab_akagi_mesh;
	public GameObject prefab_usscv_mesh;

	public GameObject prefab_critical_smoke;
	public GameObject prefab_final_explosion;

	public GameObject prefab_us_texas;
	public GameObject prefab_us_fletcher;
	public GameObject prefab_jp_yamato;
	public GameObject prefab_jp_yukikaze;

	/// <summary>
	/// The eight fleet ships, found by name in Start. Slot lookup, layout placement and both
	/// collision helpers index them 0-7, so every named object must exist in the scene or Start
	/// fails when it reads their names.
	/// </summary>
	public GameObject g_carrier_0;
	public GameObject g_carrier_1;
	public GameObject g_carrier_2;
	public GameObject g_carrier_3;
	public GameObject g_carrier_4;
	public GameObject g_carrier_5;
	public GameObject g_carrier_6;
	public GameObject g_carrier_7;

	public GameObject g_critical_smoke;
	public GameObject g_final_explosion;

	public GameObject g_plane_one;
	public GameObject g_plane_team1;
	public GameObject g_plane_team2;

	public GameObject prefab_zero_team;
	public GameObject prefab_daun_team;

	public GameObject prefab_zero_one;
	public GameObject prefab_daun_one;

	public GameObject prefab_headge_hock;
	public GameObject prefab_headge_hock_fire;

	public GameObject g_my_yamato_detect_object;
	public GameObject g_sea_plane;

	/// <summary>
	/// Starts at 100. Below 80 it triggers smoke and slowdown, between 40 and 90 it slowly
	/// regenerates, and at 0 or less the ship sinks. Planes launch only above 80, and hedgehogs
	/// only above 30.
	/// </summary>
	public float carrier_HP;
	/// <summary>
	/// Seconds since the first Update. start_time and cruse_start_time are compared against it.
	/// </summary>
	public float all_time;
	public float start_time;
	public float sink_time;
	/// <summary>
	/// Recomputed every frame as move_speed * damage_speed_ratio * speed_control_factor, then
	/// applied along transform.forward.
	/// </summary>
	public float actual_move_speed;
	public float damage_speed_ratio;
	/// <summary>
	/// Braking factor in 0..1. Each close-hull test multiplies it by 0.9, and Update raises it back
	/// toward 1.
	/// </summary>
	public float speed_control_factor;

	/// <summary>
	/// Picks the opening layout in Start: 0, 1 or 2.
	/// </summary>
	public int stage_start_setup;
	private float cruse_start_time;

	public int carrier_select_id;
	public int carrier_type;

	private float move_speed;
	private float move_speed_max;

	/// <summary>
	/// Indexed by carrier_select_id and added to every waypoint. Start sets all eight to zero.
	/// </summary>
	Vector3[]   minor_off_set_target = new Vector3[8];
    /// <summary>
    /// Row is the path chosen by carrier_path_select[my_carrier_id], column is the waypoint step.
    /// Update reads columns 1 and 2.
    /// </summary>
    Vector3[,]   major_target = new Vector3[3,8];   // target_S_S1
	int[] carrier_path_select = new int[8];			// path select carrier 0-1:-s_s1, 2-7: s_s2

	/// <summary>
	/// Point the ship turns toward. The waypoint logic, torpedo evasion and the destroyer chase all
	/// rewrite it.
	/// </summary>
	public Vector3 target_position;
	private Vector3 akagi_y_offset = new Vector3(0f,0f,0f);
	private Vector3 usscv_y_offset = new Vector3(0f,0f,0f);
	private Vector3 carrier_y_offset = new Vector3(0f,0f,0f);
	private Vector3 original_position;
	/// <summary>
	/// Set in Start to original_position moved 10000 units along -z. It is the first target before
	/// any waypoint.
	/// </summary>
	private Vector3 target_goal_position;

	/// <summary>
	/// X offset between 3000 and 5000. Torpedo evasion adds it to or subtracts it from the far
	/// goal, giving alternate legs.
	/// </summary>
	private Vector3 target_offset_position_for_torped;

	private int select_operation = 0;

	private int target_number;
	private int myship_select;

	private float carrier_forward_distance;
	private float carrier_right_distance;

	private int ship_carrier_collision_detect;
	/// <summary>
	/// Slot the scan helper visits this frame. It runs 0-7 for the fleet ships and 8 for the
	/// player, then wraps.
	/// </summary>
	private int carrier_scan;
	
	/// <summary>
	/// Set by another ship through OnCollisionReceive. collision_receive_ena lets Update act on it
	/// only once.
	/// </summary>
	private int collision_receive;
	public int collision_receive_ena;
	/// <summary>
	/// One-shot gate: after this ship rams another ship or the player, or touches terrain, it no
	/// longer rams.
	/// </summary>
	private int collision_send_ena;

	/// <summary>
	/// Independent 0-8 counter for the ramming helper, with the same slot meaning as carrier_scan.
	/// </summary>
	private int carrier_collision_check_scan;

	public int my_carrier_id;
	
	/// <summary>
	/// 0 for slots 0-2, which also get plane groups; 1 for slots 3-4; 2 for slots 5-7. Only type 2
	/// gets hedgehogs, sonar, chasing and tighter clearance.
	/// </summary>
	public int ship_type_id;
	
	private float gravity_acceleration;
	private float fire_distance;
	/// <summary>
	/// With gravity_acceleration 5 and a speed of 100, the level-ground range formula v*v*sin(2a)/g
	/// tops out at 2000 units.
	/// </summary>
	private float houdan_initial_speed;
	private float upper_height;
	private float upper_angle;
	private float inner_asin;
	
	/// <summary>
	/// Counts up between launches. A plane leaves once it passes 10 s.
	/// </summary>
	private float plane_takeoff_timer;
	private float plane_not_takeoff_timer;

	/// <summary>
	/// Planes left in the current wave. It refills to 24 after a 120 s pause.
	/// </summary>
	private int attack_plane_num; 
	
	/// <summary>
	/// 1 when a hedgehog salvo is ready. Firing clears it, and it returns after headge_hock_timer
	/// counts down from headge_hock_timer_max.
	/// </summary>
	public int headge_hock_enable;
	
	public float headge_hock_timer;
	public float headge_hock_timer_max;
	public float emergence_speed_factor;

	public int my_carrier_enable;	// carrier acive state =1
	/// <summary>
	/// Parking spot for disabled ships. Each slot is offset 200 units along x so parked ships do
	/// not overlap.
	/// </summary>
	private Vector3 disabled_ship_position;
	
	public AudioSource sound_big_explosion;
	public AudioSource sound_sonner_ping;
	/// <summary>
	/// Countdown between sonar detection rolls, reset to 30 s.
	/// </summary>
	public float sonner_timer;
	/// <summary>
	/// Countdown to the next shell, redrawn in the 10-30 s range after each shot.
	/// </summary>
	public float canon_fire_timer;

	private int bonus_stage_game_collision;
	/// <summary>
	/// Scales every detection and firing radius. It is 1 normally and 0.7 under the privilege value
	/// checked in Start.
	/// </summary>
	private float priviledge3_silence_factor;
		
	/// <summary>
	/// Once 1, a destroyer steers toward the detection marker instead of its current target.
	/// </summary>
	private int destroyer_submarine_found_frag;	
	private float myyamato_velocity;
	public ship_navigate myyamato_ship_navigate;

	/// <summary>
	/// Set once the player has fired a torpedo. From then on, non-destroyers run the evasion legs.
	/// </summary>
	public int fleet_found_torpedo;
	private int torped_escape_direction;

	/// <summary>
	/// Damage stage: 0 intact, 1 smoke spawned, 2 final explosion spawned. Each stage's effect
	/// spawns once.
	/// </summary>
	public int critical_smoke_ena;
	
	/// <summary>
	/// One-shot gate so the first torpedo launch is noticed only once.
	/// </summary>
	public int torpedo_find_enable;
	public float torped_escape_timer;
	
	/// <summary>
	/// Order matters here. The ships must be found before the name lookup, the slot must be known
	/// before the mesh choice, and the mesh is parented before original_position is captured.
	/// </summary>
	void Start () 
	{
		Debug.Log ("gamegod_bonus_stage = " + game_manager.gamegod_bonus_stage.ToString ());
		
		myship_select = game_manager.gamegod_myship_select; // 0=yamato,1=us, 5-8:jpn&us mix
		// Full health. Every threshold in Update is measured against this 100.
		carrier_HP = 100f * 1f;
		
		attack_plane_num = 24;

		stage_start_setup = 0;
			// 0:normal s_s2, 1:takayanagi s_s1, 2:toyoda s_s1, scenario_path = 2
		
		g_carrier_0 = GameObject.Find ("enemy_carrier_1");
		g_carrier_1 = GameObject.Find ("enemy_carrier_2");
		g_carrier_2 = GameObject.Find ("enemy_carrier_3");
		g_carrier_3 = GameObject.Find ("enemy_carrier_4");
		g_carrier_4 = GameObject.Find ("enemy_carrier_5");
		g_carrier_5 = GameObject.Find ("enemy_carrier_6");
		g_carrier_6 = GameObject.Find ("enemy_carrier_7");
		g_carrier_7 = GameObject.Find ("enemy_carrier_8");
		// name_find
		if (name == g_carrier_0.name) // name == obj.name ... 0
		{
			// Each test compares this object's name with one found ship. If none match,
			// my_carrier_id keeps whatever value it already had.
			my_carrier_id = 0;
		}
		if (name == g_carrier_1.name){
			my_carrier_id = 1;
		}
		if (name == g_carrier_2.name){
			my_carrier_id = 2;
		}
		if (name == g_carrier_3.name){
			my_carrier_id = 3;
		}
		if (name == g_carrier_4.name){
			my_carrier_id = 4;
		}
		if (name == g_carrier_5.name){
			my_carrier_id = 5;
		}
		if (name == g_carrier_6.name){
			my_carrier_id = 6;
		}
		if (name == g_carrier_7.name){
			my_carrier_id = 7;
		}
		// Per-slot enable copied from the game manager. A value of 0 parks this ship off-map at
		// the end of Start and again every frame.
		my_carrier_enable = game_manager.gamegod_carrier_enable[my_carrier_id]; 
		Debug.Log ("my_carrier_No = " + my_carrier_id.ToString () + "  my_carrier_enable = " + my_carrier_enable.ToString ());

		disabled_ship_position = new Vector3(20000f,0f,20000f);

		g_player_battleship = GameObject.Find("myyamato");
		g_my_yamato_detect_object = GameObject.Find("my_yamato_detect_object");
		g_sea_plane = GameObject.Find ("WaterProDaytime");
		
		myyamato_ship_navigate = g_player_battleship.GetComponent<ship_navigate>();  // ship_navigate

		// A selection of 0 picks the first set of meshes; any other value picks the second. Within
		// each set, slots below 3, slots 3-4 and slots 5-7 each get a different prefab.
		if (myship_select == 0) { // if yamato
			if (my_carrier_id < 3) {
				ship_type_id = 0;
				// Spawned at the origin, then parented. The localPosition and localRotation set
				// after parenting are what place the mesh on the hull.
				g_my_ship_mesh = (GameObject)Instantiate (prefab_usscv_mesh, new Vector3 (0f, 0f, 0f), Quaternion.Euler (new Vector3 (0f, 0f, 0f)));
				g_my_ship_mesh.transform.parent = transform;
				g_my_ship_mesh.transform.localPosition = new Vector3 (0f, 16.9f, 0f);  // 17 
				g_my_ship_mesh.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				// Two plane groups sit on the hull at fixed local spots, scaled to 0.07 so they
				// fit the mesh.
				g_plane_team1 = (GameObject)Instantiate (prefab_daun_team, new Vector3 (0f, 0f, 0f), Quaternion.Euler (new Vector3 (0f, 0f, 0f)));
				g_plane_team1.transform.parent = transform;
				g_plane_team1.transform.localPosition = new Vector3 (-3.4f, 14.9f, 29.2f); // 17
				g_plane_team1.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				g_plane_team1.transform.localScale = new Vector3 (0.07f, 0.07f, 0.07f); 
				g_plane_team2 = (GameObject)Instantiate (prefab_daun_team, new Vector3 (0f, 0f, 0f), Quaternion.Euler (new Vector3 (0f, 0f, 0f)));
				g_plane_team2.transform.parent = transform;
				g_plane_team2.transform.localPosition = new Vector3 (-3.8f, 14.9f, 3.499f);
				g_plane_team2.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				g_plane_team2.transform.localScale = new Vector3 (0.07f, 0.07f, 0.07f);
				move_speed_max = 5f;
				emergence_speed_factor = 5f;
			} else if (my_carrier_id < 5) {
				ship_type_id = 1;
				g_my_ship_mesh = (GameObject)Instantiate (prefab_us_texas, new Vector3 (0f, 0f, 0f), Quaternion.Euler (new Vector3 (0f, 0f, 0f)));
				g_my_ship_mesh.transform.parent = transform;
				g_my_ship_mesh.transform.localPosition = new Vector3 (0f, -2.6f, 0f);  // 17 
				g_my_ship_mesh.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				move_speed_max = 5f;
				emergence_speed_factor = 5f;
			} else {
				ship_type_id = 2;
				g_my_ship_mesh = (GameObject)Instantiate (prefab_us_fletcher, new Vector3 (0f, 0f, 0f), Quaternion.Euler (new Vector3 (0f, 0f, 0f)));
				g_my_ship_mesh.transform.parent = transform;
				g_my_ship_mesh.transform.localPosition = new Vector3 (0f, 0f, 0f);  // 17 
				g_my_ship_mesh.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				// Destroyer slots start with a hedgehog loaded: the timer is 0 and the gate is 1,
				// so the first salvo needs no reload.
				headge_hock_timer_max = 12f;
				headge_hock_timer = 0f;
				headge_hock_enable = 1;  // headge_hock_reloaded
				move_speed_max = 5f;
				emergence_speed_factor = 10f;
			}
		} else { // if us_navy
			if (my_carrier_id < 3) {
				ship_type_id = 0; //
				// The spawn position is overwritten by the localPosition set after parenting.
				g_my_ship_mesh = (GameObject)Instantiate (prefab_akagi_mesh, new Vector3 (0f, 1.56f, 0f), Quaternion.Euler (new Vector3 (0f, 0f, 0f)));
				g_my_ship_mesh.transform.parent = transform;
				g_my_ship_mesh.transform.localPosition = new Vector3 (0f, 0f, 0f);  // 17 
				g_my_ship_mesh.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				g_plane_team1 = (GameObject)Instantiate (prefab_zero_team, new Vector3 (0f, 0f, 0f), Quaternion.Euler (new Vector3 (0f, 0f, 0f)));
				g_plane_team1.transform.parent = transform;
				g_plane_team1.transform.localPosition = new Vector3 (1.8f, 16.75f, 0f); // 17
				g_plane_team1.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				g_plane_team2 = (GameObject)Instantiate (prefab_zero_team, new Vector3 (0f, 0f, 0f), Quaternion.Euler (new Vector3 (0f, 0f, 0f)));
				g_plane_team2.transform.parent = transform;
				g_plane_team2.transform.localPosition = new Vector3 (1.8f, 16.75f, -23.5f); // 17
				g_plane_team2.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				move_speed_max = 5f;
				emergence_speed_factor = 5f;
			} else if (my_carrier_id < 5) {
				ship_type_id = 1; // 
				g_my_ship_mesh = (GameObject)Instantiate (prefab_jp_yamato, new Vector3 (0f, 0f, 0f), Quaternion.Euler (new Vector3 (0f, 0f, 0f)));
				g_my_ship_mesh.transform.parent = transform;
				g_my_ship_mesh.transform.localPosition = new Vector3 (0f, 0f, 0f);  // 17 
				g_my_ship_mesh.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				move_speed_max = 5f;
				emergence_speed_factor = 5f;
			} else {
				ship_type_id = 2; //
				g_my_ship_mesh = (GameObject)Instantiate (prefab_jp_yukikaze, new Vector3 (0f, 0f, 0f), Quaternion.Euler (new Vector3 (0f, 0f, 0f)));
				g_my_ship_mesh.transform.parent = transform;
				g_my_ship_mesh.transform.localPosition = new Vector3 (0f, 1.5f, 0f);  // 17 
				g_my_ship_mesh.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				headge_hock_timer_max = 12f;
				headge_hock_timer = 0f;
				headge_hock_enable = 1;  // headge_hock_reloaded
				move_speed_max = 5f;
				emergence_speed_factor = 10f;
			}
		}
		
		// Recorded after the mesh is attached. The far goal and both evasion legs are measured
		// from this point.
		original_position = transform.position;
		
		target_goal_position = original_position + new Vector3(0f,0f,-10000f);
			
		target_position = target_goal_position;

		// Random.value is in 0..1, so this offset lies in 3000..5000 along x.
		target_offset_position_for_torped = new Vector3(2000f*Random.value + 3000f, 0f, 0f);
		// First evasion switch comes after 20-60 s.
		torped_escape_timer = 20f + 40f*Random.value;
			
		all_time = 0f;
		sink_time = 0f;
		start_time = 100f*Random.value + 50f;  // initial_start
		start_time = 1f;  // initial_start
		
		// normal, s_s2
		if (stage_start_setup == 1) {
			// Layouts 1 and 2 scale start_time down by 0.8 and 0.5.
			start_time *= 0.8f;
		} else if (stage_start_setup == 2) {
			start_time *= 0.5f;
		}
		
		// End of the speed ramp in Update. Speed grows linearly from start_time to this time.
		cruse_start_time = start_time + 80f + 30f*Random.value;  // cruse_speed_up_bonus_stage_check
		cruse_start_time = 4f; // update
		
		plane_takeoff_timer = 0f;
		plane_not_takeoff_timer = 0f;
		
		move_speed = 0f;
		actual_move_speed = 0f; // move_speed * damage_speed_ratio
		target_number = 0;
		ship_carrier_collision_detect = 0;
		carrier_scan = 0;
		collision_receive = 0;
		collision_receive_ena = 1;
		collision_send_ena = 1;
		// 1 means no damage slowdown. Smoke sets 0.2, and ramming or a terrain hit sets 0.1.
		damage_speed_ratio = 1f; // can not cruse_speed
		carrier_collision_check_scan = 0;
		destroyer_submarine_found_frag = 0;
		fleet_found_torpedo = 0;
		torped_escape_direction = 0;
		torpedo_find_enable = 1;
		priviledge3_silence_factor = 1f;
		// With this value every radius shrinks by 30%: 200 becomes 140, 300 becomes 210, 500
		// becomes 350, and 1000 becomes 700.
		if (game_manager.gamegod_ads_privilege3 == 72) {
			priviledge3_silence_factor = 0.7f;
		}

		critical_smoke_ena = 0;

		select_operation = 0;
		gravity_acceleration = 5f;
		houdan_initial_speed = 100f;
		
		akagi_y_offset = new Vector3(0f,0f,0f);
		usscv_y_offset = new Vector3(0f,0f,0f);
		
		speed_control_factor = 1f; // max
		
		sonner_timer = 0f;
		
		// First shell is delayed 10-30 s once the player is in range.
		canon_fire_timer = 10f + 20f*Random.value;
		
		// carrier_type 1 selects the second offset. Both offsets are zero vectors as set above.
		carrier_y_offset = akagi_y_offset;
		if (carrier_type == 1) {
			carrier_y_offset = usscv_y_offset;
		}
		
		
		
		// ( x, y, z)
		// akagi
		minor_off_set_target[0] = new Vector3 ( 0f, 0f, 0f );
		
		// All offsets are zero, so each waypoint equals its raw major_target point.
		minor_off_set_target[1] = new Vector3 ( 0f, 0f, 0f );
		
		minor_off_set_target[2] = new Vector3 ( 0f, 0f, 0f );
		
		minor_off_set_target[3] = new Vector3 ( 0f, 0f, 0f );
		
		minor_off_set_target[4] = new Vector3 ( 0f, 0f, 0f );
		
		minor_off_set_target[5] = new Vector3 ( 0f, 0f, 0f );
		
		minor_off_set_target[6] = new Vector3 ( 0f, 0f, 0f );
		
		minor_off_set_target[7] = new Vector3 ( 0f, 0f, 0f );

	// target position 301, 302, 303 on first team
		
		if (stage_start_setup == 0) {
			// carrier_path if
			carrier_path_select [0] = 0; //
			// In layout 0 every slot follows path row 0.
			carrier_path_select [1] = 0;
			carrier_path_select [2] = 0;
			carrier_path_select [3] = 0;
			carrier_path_select [4] = 0;
			carrier_path_select [5] = 0;
			carrier_path_select [6] = 0;
			carrier_path_select [7] = 0;
			// Three path rows with three points each, in world x/z at sea level.
			major_target [0, 0] = new Vector3 (-983f, 0f, -120f); //
			major_target [0, 1] = new Vector3 (-1004f, 0f, -492f);
			major_target [0, 2] = new Vector3 (-1405f, 0f, -1154f);
			major_target [1, 0] = new Vector3 (-1570f, 0f, -28f); //
			major_target [1, 1] = new Vector3 (-1474f, 0f, -468f);
			major_target [1, 2] = new Vector3 (-1474f, 0f, -1163f);
			major_target [2, 0] = new Vector3 (-1282f, 0f, -16f); //
			major_target [2, 1] = new Vector3 (-994f, 0f, -256f);
			major_target [2, 2] = new Vector3 (-593f, 0f, -1289f);
			//
		} else if (stage_start_setup == 1) {
			//
			g_carrier_0.transform.position = new Vector3 (-1511f, 0f, 407f);
			// Each ship's Start writes the positions and headings of all eight ships. Every ship
			// writes the same values, so the order in which the Starts run does not change the
			// result.
			g_carrier_0.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			carrier_path_select [0] = 0;
			g_carrier_1.transform.position = new Vector3 (-1723f, 0f, 283f);
			g_carrier_1.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			carrier_path_select [1] = 0;
			g_carrier_2.transform.position = new Vector3 (-1043f, 0f, 283f);
			g_carrier_2.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			carrier_path_select [2] = 1;
			g_carrier_3.transform.position = new Vector3 (-407f, 0f, 399f);
			g_carrier_3.transform.eulerAngles = new Vector3 (0f, 220f, 0f);
			carrier_path_select [3] = 1;
			g_carrier_4.transform.position = new Vector3 (-519f, 0f, -113f);
			g_carrier_4.transform.eulerAngles = new Vector3 (0f, 270f, 0f);
			carrier_path_select [4] = 1;
			g_carrier_5.transform.position = new Vector3 (-227f, 0f, -581f);
			g_carrier_5.transform.eulerAngles = new Vector3 (0f, 220f, 0f);
			// Slots 5-7 follow path row 2 in this layout.
			carrier_path_select [5] = 2;
			g_carrier_6.transform.position = new Vector3 (-327f, 0f, -581f);
			g_carrier_6.transform.eulerAngles = new Vector3 (0f, 220f, 0f);
			carrier_path_select [6] = 2;
			g_carrier_7.transform.position = new Vector3 (-427f, 0f, -581f);
			g_carrier_7.transform.eulerAngles = new Vector3 (0f, 220f, 0f);
			carrier_path_select [7] = 2;
			major_target [0, 0] = new Vector3 (-1452f, 0f, -616f); //
			major_target [0, 1] = new Vector3 (-1452f, 0f, -1353f);
			major_target [0, 2] = new Vector3 (-1405f, 0f, -2654f);
			major_target [1, 0] = new Vector3 (-988f, 0f, -344f); //
			major_target [1, 1] = new Vector3 (-780f, 0f, -787f);
			major_target [1, 2] = new Vector3 (-294f, 0f, -2416f);
			major_target [2, 0] = new Vector3 (-510f, 0f, -1078f); //
			major_target [2, 1] = new Vector3 (-590f, 0f, -2200f);
			major_target [2, 2] = new Vector3 (-793f, 0f, -3289f);
			//
		} else if (stage_start_setup == 2) {
			//
			g_carrier_0.transform.position = new Vector3 (-1461f, 0f, 377f);
			g_carrier_0.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			carrier_path_select [0] = 0;
			g_carrier_1.transform.position = new Vector3 (-1368f, 0f, -344f);
			g_carrier_1.transform.eulerAngles = new Vector3 (0f, 170f, 0f);
			carrier_path_select [1] = 0;
			g_carrier_2.transform.position = new Vector3 (-1547f, 0f, -376f);
			g_carrier_2.transform.eulerAngles = new Vector3 (0f, 160f, 0f);
			carrier_path_select [2] = 0;
			g_carrier_3.transform.position = new Vector3 (-135f, 0f, -660f);
			g_carrier_3.transform.eulerAngles = new Vector3 (0f, 220f, 0f);
			carrier_path_select [3] = 1;
			g_carrier_4.transform.position = new Vector3 (-294f, 0f, -522f);
			g_carrier_4.transform.eulerAngles = new Vector3 (0f, 220f, 0f);
			carrier_path_select [4] = 1;
			g_carrier_5.transform.position = new Vector3 (-950f, 0f, -509f);
			g_carrier_5.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			carrier_path_select [5] = 1;
			g_carrier_6.transform.position = new Vector3 (-894f, 0f, -522f);
			g_carrier_6.transform.eulerAngles = new Vector3 (0f, 220f, 0f);
			carrier_path_select [6] = 1;
			g_carrier_7.transform.position = new Vector3 (-850f, 0f, -509f);
			g_carrier_7.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			carrier_path_select [7] = 1;
			major_target [0, 0] = new Vector3 (-1452f, 0f, -616f); //
			major_target [0, 1] = new Vector3 (-1452f, 0f, -1353f);
			major_target [0, 2] = new Vector3 (-1305f, 0f, -2654f);
			major_target [1, 0] = new Vector3 (-563f, 0f, -1092f); //
			major_target [1, 1] = new Vector3 (-493f, 0f, -2096f);
			major_target [1, 2] = new Vector3 (-294f, 0f, -3416f);
			major_target [2, 0] = new Vector3 (-510f, 0f, -1078f); //
			major_target [2, 1] = new Vector3 (-590f, 0f, -2200f);
			major_target [2, 2] = new Vector3 (-793f, 0f, -3289f);
		}
		//
		if (my_carrier_enable == 0) {
			// Example: slot 3 parks at (20000,0,20000) + 3*(200,0,0) = (20600,0,20000).
			transform.position = disabled_ship_position + my_carrier_id * new Vector3 (200f, 0f, 0f);
		}
		//
		AudioSource[] sound_array = GetComponents<AudioSource> ();
		// Relies on component order. The first AudioSource is the explosion; destroyers also need
		// a second one for sonar, or index 1 is out of range.
		sound_big_explosion = sound_array [0];
		if (ship_type_id == 2) {
			sound_sonner_ping = sound_array [1];
		}


	}
	
	/// <summary>
	/// Per frame: pick a target, ramp speed, steer, run weapons and timers, run both collision
	/// helpers, move, re-park if disabled, recover speed, apply damage stages and any received hit,
	/// then sink. Movement uses speed_control_factor after the helpers have braked it this frame.
	/// </summary>
	void Update () 
	{
		
		all_time += Time.deltaTime;
		
		if (ship_type_id == 2) {
			// my_yamato_detected
			if(g_my_yamato_detect_object.transform.position.y > -9000f && destroyer_submarine_found_frag == 1) {
				// A marker height above -9000 means it has been placed on the player. The chase
				// point keeps this ship's own height so steering stays level.
				target_position = new Vector3(g_my_yamato_detect_object.transform.position.x, transform.position.y, g_my_yamato_detect_object.transform.position.z);
			}
		}
		
		// escape_from_torpedo
		if (ship_type_id < 2 && fleet_found_torpedo == 1) {
			// Non-destroyers only. Every 20-60 s they swap between two far points on either side
			// of the original goal.
			torped_escape_timer -= Time.deltaTime;
			if (torped_escape_timer <= 0f) {
				torped_escape_timer = 20f + 40f*Random.value;
				if (torped_escape_direction == 0) {
					torped_escape_direction = 1;
					// First leg goes to +offset; the next swap returns to -offset, and so on.
					target_position = original_position + new Vector3(0f,0f,-10000f) + target_offset_position_for_torped;
				} else {
					torped_escape_direction = 0;
					target_position = original_position + new Vector3(0f,0f,-10000f) - target_offset_position_for_torped;
				}
			}
		}
		
		
		// slow_start_up possibility
		if (all_time < start_time) {
			// Example with start_time 1, cruse_start_time 4 and max 5: at 2.5 s, move_speed =
			// 5*(2.5-1)/(4-1) = 2.5. From 4 s on it stays at 5.
			move_speed = 0f;
		} else if (all_time < cruse_start_time) {
			move_speed = move_speed_max*(all_time - start_time)/(cruse_start_time - start_time);
		} else {
			move_speed = move_speed_max;
		}

		// Runs every frame after 45 s. The ramp above has already read move_speed_max for this
		// frame, so it uses the 12 or 15 left from the last frame.
		if (all_time > 45f && ship_type_id == 2) {   // for_game_destroyer
			destroyer_submarine_found_frag = 1;    // Destoyers and submarine found Yamato after 45s passed
			move_speed_max = 12f;   // fast_cruse
		}
		
		// Distance to the current target. It drives waypoint switching here and also the hedgehog
		// and sonar ranges below.
		float current_distance = Vector3.Distance (target_position, transform.position);
		
		if (ship_type_id != 2) // not_destroyer
		{
			// Turns only when farther than 100 and after start_time. The Slerp rate is
			// deltaTime*0.01*move_speed; at speed 5 and 60 fps it moves about 0.0008 of the way
			// per frame.
			if(current_distance > 100 && all_time > start_time)  // not_so_far
			{
				// moved_slightly_look_target
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target_position - transform.position), Time.deltaTime * 0.01f * move_speed); // fixed_
			} else if (current_distance < 100 && target_number == 0){
				// Within 100 of a point, the target advances one step: column 1, then column 2,
				// then a fixed final point. At exactly 100 no branch runs.
				target_position = major_target[carrier_path_select[my_carrier_id],1] + minor_off_set_target[carrier_select_id] + carrier_y_offset;  // update
				target_number = 1;
			} else if (current_distance < 100 && target_number == 1){
				target_position = major_target[carrier_path_select[my_carrier_id],2] + minor_off_set_target[carrier_select_id] + carrier_y_offset;
				target_number = 2;
			} else if (current_distance < 100 && target_number == 2){
				// This point is rewritten on every close frame. The ship keeps its heading while
				// within 100 because the turn branch needs more than 100.
				target_position = new Vector3(-1410f,0f,-4523f);
			}
		} else {	// ship_type_id == 2 if_destoyer
			// Destroyers turn every frame toward the target, whatever the distance.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target_position - transform.position), Time.deltaTime * 0.01f * move_speed); // fixed_
		}
				
		
		// A destroyer with a loaded launcher and more than 30 HP fires when within 200 (scaled) of
		// its target. The gate clears even when the player is already dead.
		if(current_distance < 200f*priviledge3_silence_factor && headge_hock_enable == 1 && ship_type_id == 2 && carrier_HP > 30f) { // destoyer_emissions
			headge_hock_enable = 0;
			
			// detected_close_enough_and_reloaded, 12 more_sec
			
			if(g_player_battleship.GetComponent<ship_navigate>().ship_HP > 0f){		
				// The player's speed leads the salvo ahead of the player's bow.
				myyamato_velocity = myyamato_ship_navigate.move_speed;
				for(int yy = -1; yy < 2 ; yy++) {
					for (int xx = -1 ; xx < 2 ; xx++)
					{
						// hock_apears
						if(Random.value > 0.5f){
							// A 3x3 grid, with each cell randomly wide (40-unit spacing, ±15
							// jitter) or narrow (8-unit spacing, ±3 jitter). Height is
							// 0.6*distance + 12*(xx+yy) ± 10; at distance 150 the corner xx=yy=1
							// starts near 114.
							GameObject headge_hock = (GameObject)Instantiate (prefab_headge_hock,new Vector3(target_position.x + 40f*xx + 30f*(Random.value-0.5f),(0.6f*current_distance + 12f*(xx + yy) + 20f*(Random.value-0.5f)),target_position.z + 40f*yy + 30f*(Random.value-0.5f)) + g_player_battleship.transform.forward * myyamato_velocity*(3f - g_player_battleship.transform.position.y/5f),Quaternion.LookRotation(new Vector3(0f,-10000f,0f) + transform.position));
							// Parented to this ship, so the salvo is carried along with it.
							headge_hock.transform.parent = transform;
						} else {
							GameObject headge_hock = (GameObject)Instantiate (prefab_headge_hock,new Vector3(target_position.x + 8f*xx + 6f*(Random.value-0.5f),(0.6f*current_distance + 12f*(xx + yy) + 20f*(Random.value-0.5f)),target_position.z + 8f*yy + 6f*(Random.value-0.5f)) + g_player_battleship.transform.forward * myyamato_velocity*(3f - g_player_battleship.transform.position.y/5f),Quaternion.LookRotation(new Vector3(0f,-10000f,0f) + transform.position));
							headge_hock.transform.parent = transform;
						}
					}
				}
				// emission
				GameObject hockhock_fire = (GameObject)Instantiate (prefab_headge_hock_fire,transform.position + transform.up*12f,Quaternion.LookRotation(new Vector3(target_position.x,200f,target_position.z) - transform.position));
			}
			// Reload starts at 12 s for destroyer slots, counted down below.
			headge_hock_timer = headge_hock_timer_max; // reload_start
		}
		
		
		// sonner
		if(ship_type_id == 2) {
			// Sonar runs only on destroyers, which are the only ships given sound_sonner_ping.
			myyamato_velocity = myyamato_ship_navigate.move_speed;
			// A ping starts within 500 (scaled) whenever none is playing.
			if(current_distance < 500f*priviledge3_silence_factor && sound_sonner_ping.isPlaying == false){
				sound_sonner_ping.PlayOneShot(sound_sonner_ping.clip);
			}
			// The detection timer runs only within 300 while a ping plays. Any other frame resets
			// it to 30 s, so 30 s of continuous contact are needed.
			if(current_distance < 300f*priviledge3_silence_factor && sound_sonner_ping.isPlaying == true) {
				sonner_timer -= Time.deltaTime;
				if(sonner_timer <= 0f) {
					// The chance grows with the player's height: at y 0 it is 1, and at y -45 it
					// is (90-45)/90 = 0.5.
					if(Random.value < (90f + g_player_battleship.transform.position.y)/90f) { // high_probability if_close
						// Marker placed ahead of the player by 5*speed - y/5 along its forward
						// axis, which sets the point destroyers chase.
						g_my_yamato_detect_object.transform.position = (myyamato_velocity*5f - g_player_battleship.transform.position.y/5f)*g_player_battleship.transform.forward + g_player_battleship.transform.position;
						destroyer_submarine_found_frag = 1;
						g_player_battleship.GetComponent<ship_navigate>().detect_text_display_request_timer = 3f; // after_found_3sec will display dtct_sign.
					}
					sonner_timer = 30f; // detect_timer_reload
				}
			} else {
				sonner_timer = 30f;
			}
		}
		
		// torpedo_fire_detect
		if(g_player_battleship.GetComponent<ship_navigate>().torpedo_fire_done > 0 && torpedo_find_enable == 1) {
			torpedo_find_enable = 0;
			destroyer_submarine_found_frag = 1;
			fleet_found_torpedo = 1;
			g_my_yamato_detect_object.transform.position = g_player_battleship.transform.position;
		}
		
		// canon_houdan
		float fire_distance = Vector3.Distance (g_player_battleship.transform.position, transform.position);
		
		// Shells are fired only within 1000 (scaled) and only at a surfaced player (y above -3)
		// after the first 20 s.
		if(fire_distance < 1000f*priviledge3_silence_factor) { // fire if_near
			
			if(g_player_battleship.transform.position.y > -3f && all_time > 20f) { // found_j_hack
				if(ship_type_id == 2) {
					// Destroyers raise their top speed to 15 while the player stays in this range.
					move_speed_max = 15f; // cruse, purside 13 knot
				}
				
				canon_fire_timer -= Time.deltaTime;
				if(canon_fire_timer <= 0f) {
					// Next shot comes 10-30 s later.
					canon_fire_timer = 10f + 20f*Random.value; // 10-30 sec
					
					// dist = initial_speed*initial_speed*sin(2shita)/gravity_acceleration
					// dist = initial_speed*initial_speed*2*sin(shita)cos(shita)/gravity_acceleration
					// dist*gravity_acceleration = initial_speed*initial_speed*2*sin(shita)cos(shita)
					// dist*gravity_acceleration = initial_speed*initial_speed*sin(2shita)
					inner_asin = gravity_acceleration*fire_distance/(houdan_initial_speed*houdan_initial_speed);
					// Clamped so Asin stays defined. Example: distance 1000 gives 5*1000/10000 =
					// 0.5.
					if(inner_asin > 1f) {
						inner_asin = 1f;
					}
					
					if(g_player_battleship.GetComponent<ship_navigate>().ship_HP > 0f) {
						// Half of asin gives the lower of the two angles: asin(0.5) is 30°, so
						// 15°.
						upper_angle = 0.5f*Mathf.Asin(inner_asin);   // cheat : upper
						// Aim height over the target. At distance 1000, tan(15°)*1000 ≈ 268, plus
						// noise between -1.8 and +1.2.
						upper_height = fire_distance*Mathf.Tan(upper_angle) + 3f*(Random.value - 0.6f);
						// Spawned 8 up from the hull, aimed at the player's x/z jittered by ±20 at
						// that height.
						GameObject houdan = (GameObject)Instantiate (prefab_houdan,transform.position + transform.up*8f,Quaternion.LookRotation(new Vector3(g_player_battleship.transform.position.x + 40f*(Random.value -0.5f),upper_height,g_player_battleship.transform.position.z + 40f*(Random.value -0.5f)) - transform.position));
					}
				}
			}
		}
		
		// hock_reloading
		if(headge_hock_timer > 0f) {
			// Hedgehog reload. Once the countdown reaches 0 the launcher is ready again.
			headge_hock_timer -= Time.deltaTime;
			if(headge_hock_timer <= 0f) {
				headge_hock_enable = 1;
				headge_hock_timer = 0f; // reload_complete
			}
		}

		
		// carrier_aircraft
		
		plane_takeoff_timer += Time.deltaTime;
		// One plane every 10 s after start_time, while planes remain and HP is above 80.
		if(all_time > start_time && plane_takeoff_timer > 10f && attack_plane_num > 0 && carrier_HP > 80f) {  // my_carrier_0_bonus_game
			attack_plane_num -= 1;
			plane_takeoff_timer = 0f;
			GameObject plane_fighter = (GameObject)Instantiate (prefab_zero_one,transform.position, transform.rotation);
			// The count is taken after the decrement, so the first plane (23 left) is tagged bomb
			// and the next (22 left) topedo, alternating.
			if(attack_plane_num % 2 == 0) {
				plane_fighter.tag = "topedo";
			} else {
				plane_fighter.tag = "bomb";
			}
		}
		
		// after_all_planes_takeoff
		if(attack_plane_num <= 0) {
			plane_not_takeoff_timer += Time.deltaTime;
			// After 120 s with the wave empty, the count returns to 24.
			if(plane_not_takeoff_timer > 120f) { // after_2_min
				attack_plane_num = 24; // reload
			}
		}
		
		
		// Both helpers run before movement, so this frame's braking applies to this frame's step.
		carrier_collision_detect_scan();
		
		carrier_collision_check();
		
		//next_part this_move
		actual_move_speed = move_speed * damage_speed_ratio * speed_control_factor;
		transform.position += transform.forward*actual_move_speed*Time.deltaTime;
		
		// collisin_damage
		if(my_carrier_enable == 0) {  // initial if_0
			// Re-applied after movement so a disabled ship never leaves its parking spot.
			transform.position = disabled_ship_position + my_carrier_id*new Vector3(200f,0f,0f);
		}
		
		
		
		// emergence_speed_factor
		if(speed_control_factor < 1f) {
			
			// Destroyers recover 0.3 per second and other ships 0.1. From 0.81 that is about 0.6 s
			// or 1.9 s back to 1.
			if (ship_type_id == 2) {			// destroyer
				speed_control_factor += 0.3f*Time.deltaTime;
			} else {
				speed_control_factor += 0.1f*Time.deltaTime;
			}
			
			
			if(speed_control_factor > 1f) {
				speed_control_factor = 1f;
			}
		}
		
		// carrier_critical
		
		if(carrier_HP < 80f && critical_smoke_ena == 0) { // play_only_one_time
			
			// Below 80 the ship drops to 20% speed and spawns smoke once, shown by
			// critical_smoke_ena 1.
			damage_speed_ratio = 0.2f;
			critical_smoke_ena = 1;
			
			g_critical_smoke = (GameObject)Instantiate (prefab_critical_smoke, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
			g_critical_smoke.transform.parent = transform;
			g_critical_smoke.transform.localPosition = new Vector3(0f,11f,-10f);
			g_critical_smoke.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
		}
		
		// emergence_speed_up_recovery
		if(carrier_HP < 90f && carrier_HP > 40f) {
			// Regenerates 0.2 HP per second between 40 and 90, so 50 reaches 80 in 150 s. The
			// smoke stage and the 0.2 ratio stay in place.
			carrier_HP += Time.deltaTime*0.2f;
		}
		
		
		// carrier final_explosion_while_sink // find_latest_racky !
		if(carrier_HP <= 0f) {
			// Stages 0 and 1 both lead here, so the final explosion spawns once however HP reached
			// zero.
			if(critical_smoke_ena == 1 || critical_smoke_ena == 0) { // already_critical  // racky !!!
				critical_smoke_ena = 2;
				carrier_HP = 0f;
				
				g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
				g_final_explosion.transform.parent = transform;
				g_final_explosion.transform.localPosition = new Vector3(0f,5f,-10f);
				g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
				
				if(g_critical_smoke != null) {
					// The smoke effect is removed once the ship is going down.
					Destroy(g_critical_smoke); // crear_little fire_smoke
				}
}
		}

		// A ram reported by another ship: it stops the ramp speed for this frame, costs 0-150 HP,
		// and is handled only once.
		if(collision_receive == 1 && collision_receive_ena == 1) {
			sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
			collision_receive_ena = 0;
			
			// slow_down very
			move_speed = 0f;
			
			carrier_HP -= 150f*Random.value; // crash_damage
			
			if(carrier_HP > 0f) {
				g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
				g_final_explosion.transform.parent = transform;
				g_final_explosion.transform.localPosition = new Vector3(0f,5f,-10f);
				g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
			} else {
				// Just below zero, so the sinking block below starts this same frame.
				carrier_HP = -0.1f;
				// collision_sinking
				g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
				g_final_explosion.transform.parent = transform;
				g_final_explosion.transform.localPosition = new Vector3(0f,5f,-10f);
				g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
			}
		}
		
		
		if(carrier_HP <= 0f) {
			// Clamped to 0 so the HP thresholds above read a plain zero.
			carrier_HP = 0f;
			sink_time += Time.deltaTime;
			// Sinks 0.27 per second, reaching y -10 after about 37 s.
			transform.position += new Vector3(0f,-0.27f*Time.deltaTime,0f);
			// tilt_mesh
			transform.eulerAngles += new Vector3(Time.deltaTime*2f,0f,+Time.deltaTime*0.7f);
		}
		
		// out_of_range
		if(transform.position.y < -10f) {
			// Below -10 the wreck is moved far off and deep, where no range test reaches it.
			transform.position = new Vector3(12000f,-10000f,12000f);
		}
	}
	
	
	/// <summary>
	/// Measures one neighbour per frame from two probe points: 150 ahead, and 50 to the right plus
	/// 30 ahead. The distances persist, so a skipped slot (its own, or a submerged player) re-tests
	/// the previous slot's values.
	/// </summary>
	void carrier_collision_detect_scan()
	{
		// carrier_collision_detect
		if(carrier_scan == 0 && my_carrier_id != 0) {
			// Forward probe 150 units ahead of the bow direction; side probe offset to the right
			// and slightly forward.
			carrier_forward_distance = Vector3.Distance (transform.forward*150f + transform.position, g_carrier_0.transform.position);
			carrier_right_distance = Vector3.Distance (transform.right*50f + transform.forward*30f + transform.position, g_carrier_0.transform.position);
		}
		if(carrier_scan == 1 && my_carrier_id != 1) {
			carrier_forward_distance = Vector3.Distance (transform.forward*150f + transform.position, g_carrier_1.transform.position);
			carrier_right_distance = Vector3.Distance (transform.right*50f + transform.forward*30f + transform.position, g_carrier_1.transform.position);
		}
		if(carrier_scan == 2 && my_carrier_id != 2) {
			carrier_forward_distance = Vector3.Distance (transform.forward*150f + transform.position, g_carrier_2.transform.position);
			carrier_right_distance = Vector3.Distance (transform.right*50f + transform.forward*30f + transform.position, g_carrier_2.transform.position);
		}
		if(carrier_scan == 3 && my_carrier_id != 3) {
			carrier_forward_distance = Vector3.Distance (transform.forward*150f + transform.position, g_carrier_3.transform.position);
			carrier_right_distance = Vector3.Distance (transform.right*50f + transform.forward*30f + transform.position, g_carrier_3.transform.position);
		}
		if(carrier_scan == 4 && my_carrier_id != 4) {
			carrier_forward_distance = Vector3.Distance (transform.forward*150f + transform.position, g_carrier_4.transform.position);
			carrier_right_distance = Vector3.Distance (transform.right*50f + transform.forward*30f + transform.position, g_carrier_4.transform.position);
		}
		if(carrier_scan == 5 && my_carrier_id != 5) {
			carrier_forward_distance = Vector3.Distance (transform.forward*150f + transform.position, g_carrier_5.transform.position);
			carrier_right_distance = Vector3.Distance (transform.right*50f + transform.forward*30f + transform.position, g_carrier_5.transform.position);
		}
		if(carrier_scan == 6 && my_carrier_id != 6) {
			carrier_forward_distance = Vector3.Distance (transform.forward*150f + transform.position, g_carrier_6.transform.position);
			carrier_right_distance = Vector3.Distance (transform.right*50f + transform.forward*30f + transform.position, g_carrier_6.transform.position);
		}
		if(carrier_scan == 7 && my_carrier_id != 7) {
			carrier_forward_distance = Vector3.Distance (transform.forward*150f + transform.position, g_carrier_7.transform.position);
			carrier_right_distance = Vector3.Distance (transform.right*50f + transform.forward*30f + transform.position, g_carrier_7.transform.position);
		}
		// carrier_yamato
		if(carrier_scan == 8) {
			// The player counts only when above -4. Only the forward distance is refreshed for
			// this slot.
			if(g_player_battleship.transform.position.y > -4f) {
				carrier_forward_distance = Vector3.Distance (transform.forward*150f + transform.position, g_player_battleship.transform.position);
			}
		}
		
		// Destroyers brake within 110 ahead or 50 to the side, other ships within 140 and 60. Both
		// hits in one frame give 0.9*0.9 = 0.81.
		if(ship_type_id == 2) {
			
			if(carrier_forward_distance < 110f) {
				speed_control_factor *= 0.9f;
			}
			if(carrier_right_distance < 50f) {
				speed_control_factor *= 0.9f;
			}
		} else {
			
			if(carrier_forward_distance < 140f) { // carrier
				speed_control_factor *= 0.9f;
			}
			if(carrier_right_distance < 60f) { // carrier
				speed_control_factor *= 0.9f;
			}
		}
		
		
		// Nine steps per cycle, so each neighbour is checked once every nine frames.
		carrier_scan ++;
		if(carrier_scan > 8) {  // update_carrier_scan
			carrier_scan = 0;
		}
		// carrier_collision_detect
		
}
	
	/// <summary>
	/// Only raises the flag. Damage, sound and explosion are applied in this ship's next Update,
	/// and only the first call takes effect.
	/// </summary>
	public void OnCollisionReceive()
	{
		collision_receive = 1;
	}
	
	/// <summary>
	/// Checks whether this ship rams others. It uses carrier_collision_check_scan.
	/// </summary>
	void carrier_collision_check()
	{
		
		// kind_of_0
		if(carrier_collision_check_scan == 0 && my_carrier_id != 0) {
			// Ram test for slot 0. The ships' centres must be within 110.
			if(Vector3.Distance (g_carrier_0.transform.position, transform.position) < 110f) {
				// A point 70 ahead of this bow, in the other ship's local space. Its x between -8
				// and 8 means the bow lies within 8 units of that ship's fore-aft centreline.
				Vector3 bow_point_local = g_carrier_0.transform.InverseTransformPoint (transform.position + transform.forward*70f);
				if(bow_point_local.x < 8f && bow_point_local.x > -8f && collision_send_ena == 1) {
					// dec_HP
					
					sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
					
					// The rammer slows to 10% and can never ram again, because collision_send_ena
					// is cleared.
					damage_speed_ratio = 0.1f; // very_slow
					collision_send_ena = 0;
					// The rammed ship takes its 0-150 damage in its own Update.
					g_carrier_0.GetComponent<carrier_control>().OnCollisionReceive();
					
					// The rammer loses 0-100 HP. If it survives, the explosion is placed at the
					// bow, 60 ahead locally.
					carrier_HP -= 100f*Random.value; // crash_damage
					
					if(carrier_HP > 0f) {
						g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
						g_final_explosion.transform.parent = transform;
						g_final_explosion.transform.localPosition = new Vector3(0f,5f,60f);
						g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
					}
				}
			}
		}
		// kind_of_0
		
		// kind_of_1
		if(carrier_collision_check_scan == 1 && my_carrier_id != 1) {
			// Same bow test against slot 1.
			if(Vector3.Distance (g_carrier_1.transform.position, transform.position) < 110f) {
				Vector3 bow_point_local = g_carrier_1.transform.InverseTransformPoint (transform.position + transform.forward*70f);
				if(bow_point_local.x < 8f && bow_point_local.x > -8f && collision_send_ena == 1) {
					// dec_HP
					
					sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
					
					damage_speed_ratio = 0.1f; // very_slow
					collision_send_ena = 0;
					g_carrier_1.GetComponent<carrier_control>().OnCollisionReceive();
					
					carrier_HP -= 100f*Random.value; // crash_damage
					
					if(carrier_HP > 0f) {
						g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
						g_final_explosion.transform.parent = transform;
						g_final_explosion.transform.localPosition = new Vector3(0f,5f,60f);
						g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
					}
				}
			}
		}
		// kind_of_1
		
		// kind_of_2
		if(carrier_collision_check_scan == 2 && my_carrier_id != 2) {
			// Same bow test against slot 2.
			if(Vector3.Distance (g_carrier_2.transform.position, transform.position) < 110f) {
				Vector3 bow_point_local = g_carrier_2.transform.InverseTransformPoint (transform.position + transform.forward*70f);
				if(bow_point_local.x < 8f && bow_point_local.x > -8f && collision_send_ena == 1) {
					// dec_HP
					
					sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
					
					damage_speed_ratio = 0.1f; // very_slow
					collision_send_ena = 0;
					g_carrier_2.GetComponent<carrier_control>().OnCollisionReceive();
					
					carrier_HP -= 100f*Random.value; // crash_damage
					
					if(carrier_HP > 0f) {
						g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
						g_final_explosion.transform.parent = transform;
						g_final_explosion.transform.localPosition = new Vector3(0f,5f,60f);
						g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
					}
				}
			}
		}
		// kind_of_2
		
		// kind_of_3
		if(carrier_collision_check_scan == 3 && my_carrier_id != 3) {
			// Same bow test against slot 3.
			if(Vector3.Distance (g_carrier_3.transform.position, transform.position) < 110f) {
				Vector3 bow_point_local = g_carrier_3.transform.InverseTransformPoint (transform.position + transform.forward*70f);
				if(bow_point_local.x < 8f && bow_point_local.x > -8f && collision_send_ena == 1) {
					// dec_HP
					
					sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
					
					damage_speed_ratio = 0.1f; // very_slow
					collision_send_ena = 0;
					g_carrier_3.GetComponent<carrier_control>().OnCollisionReceive();
					
					carrier_HP -= 100f*Random.value; // crash_damage
					
					if(carrier_HP > 0f) {
						g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
						g_final_explosion.transform.parent = transform;
						g_final_explosion.transform.localPosition = new Vector3(0f,5f,60f);
						g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
					}
				}
			}
		}
		// kind_of_3
		
		// kind_of_4
		if(carrier_collision_check_scan == 4 && my_carrier_id != 4) {
			// Same bow test against slot 4.
			if(Vector3.Distance (g_carrier_4.transform.position, transform.position) < 110f) {
				Vector3 bow_point_local = g_carrier_4.transform.InverseTransformPoint (transform.position + transform.forward*70f);
				if(bow_point_local.x < 8f && bow_point_local.x > -8f && collision_send_ena == 1) {
					// dec_HP
					
					sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
					
					damage_speed_ratio = 0.1f; // very_slow
					collision_send_ena = 0;
					g_carrier_4.GetComponent<carrier_control>().OnCollisionReceive();
					
					carrier_HP -= 100f*Random.value; // crash_damage
					
					if(carrier_HP > 0f) {
						g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
						g_final_explosion.transform.parent = transform;
						g_final_explosion.transform.localPosition = new Vector3(0f,5f,60f);
						g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
					}
				}
			}
		}
		// kind_of_4
		
		// kind_of_5
		if(carrier_collision_check_scan == 5 && my_carrier_id != 5) {
			// Same bow test against slot 5.
			if(Vector3.Distance (g_carrier_5.transform.position, transform.position) < 110f) {
				Vector3 bow_point_local = g_carrier_5.transform.InverseTransformPoint (transform.position + transform.forward*70f);
				if(bow_point_local.x < 8f && bow_point_local.x > -8f && collision_send_ena == 1) {
					// dec_HP
					
					sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
					
					damage_speed_ratio = 0.1f; // very_slow
					collision_send_ena = 0;
					g_carrier_5.GetComponent<carrier_control>().OnCollisionReceive();
					
					carrier_HP -= 100f*Random.value; // crash_damage
					
					if(carrier_HP > 0f) {
						g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
						g_final_explosion.transform.parent = transform;
						g_final_explosion.transform.localPosition = new Vector3(0f,5f,60f);
						g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
					}
				}
			}
		}
		// kind_of_5
		
		// kind_of_6
		if(carrier_collision_check_scan == 6 && my_carrier_id != 6) {
			// Same bow test against slot 6.
			if(Vector3.Distance (g_carrier_6.transform.position, transform.position) < 110f) {
				Vector3 bow_point_local = g_carrier_6.transform.InverseTransformPoint (transform.position + transform.forward*70f);
				if(bow_point_local.x < 8f && bow_point_local.x > -8f && collision_send_ena == 1) {
					// dec_HP
					
					sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
					
					damage_speed_ratio = 0.1f; // very_slow
					collision_send_ena = 0;
					g_carrier_6.GetComponent<carrier_control>().OnCollisionReceive();
					
					carrier_HP -= 100f*Random.value; // crash_damage
					
					if(carrier_HP > 0f) {
						g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
						g_final_explosion.transform.parent = transform;
						g_final_explosion.transform.localPosition = new Vector3(0f,5f,60f);
						g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
					}
				}
			}
		}
		// kind_of_6
		
		// kind_of_7
		if(carrier_collision_check_scan == 7 && my_carrier_id != 7) {
			// Same bow test against slot 7.
			if(Vector3.Distance (g_carrier_7.transform.position, transform.position) < 110f) {
				Vector3 bow_point_local = g_carrier_7.transform.InverseTransformPoint (transform.position + transform.forward*70f);
				if(bow_point_local.x < 8f && bow_point_local.x > -8f && collision_send_ena == 1) {
					// dec_HP
					
					sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
					
					damage_speed_ratio = 0.1f; // very_slow
					collision_send_ena = 0;
					g_carrier_7.GetComponent<carrier_control>().OnCollisionReceive();
					
					carrier_HP -= 100f*Random.value; // crash_damage
					
					if(carrier_HP > 0f) {
						g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
						g_final_explosion.transform.parent = transform;
						g_final_explosion.transform.localPosition = new Vector3(0f,5f,60f);
						g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
					}
				}
			}
		}
		// kind_of_7
		
		// kind_of_8 // update
		

		if(carrier_collision_check_scan == 8 && my_carrier_id != 10) {
			// A player below -4 cannot be rammed.
			if(g_player_battleship.transform.position.y > -4f) {
				if(Vector3.Distance (g_player_battleship.transform.position, transform.position) < 110f) {
					Vector3 bow_point_local = g_player_battleship.transform.InverseTransformPoint (transform.position + transform.forward*70f );
					if(bow_point_local.x < 8f && bow_point_local.x > -8f && collision_send_ena == 1) {
						// dec_HP
						
						// play_sound only_once
						sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
						
						damage_speed_ratio = 0.1f; // very_slow
						collision_send_ena = 0;
						// The player's component handles its own damage from this call.
						g_player_battleship.GetComponent<ship_navigate>().OnCollisionReceive();
						
						carrier_HP -= 100f*Random.value; // crash_damage
						
						if(carrier_HP > 0f) {
							g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
							g_final_explosion.transform.parent = transform;
							g_final_explosion.transform.localPosition = new Vector3(0f,5f,60f);
							g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
						}
					}
				}
			}
		}
		// kind_of_8
		
		// crash_with_terrain !!!!  
		if(carrier_collision_check_scan == 8 && my_carrier_id != 10) {
			bonus_stage_game_collision = 0;
			// Terrain probe 60 ahead of the bow, in world x/z.
			float probe_x = (transform.position + transform.forward*60f).x;
			float probe_z = (transform.position + transform.forward*60f).z;							
			// Shifts world x/z by 2117 and 1455 and divides by the terrain size to get the 0..1
			// coordinates GetInterpolatedHeight takes. The result is then lowered by 50 to compare
			// against 1.
			float height_above_sea = Terrain.activeTerrain.terrainData.GetInterpolatedHeight((probe_x + Mathf.Abs(-2117f))/Terrain.activeTerrain.terrainData.size.x,(probe_z + Mathf.Abs(-1455f))/Terrain.activeTerrain.terrainData.size.z ) - 50f; // _/__
			
			// Not gated by collision_send_ena, so while the bow stays over ground it hits again
			// every nine frames, each time costing 0-100 HP.
			if(height_above_sea > 1f) {
				bonus_stage_game_collision = 1;
				
				// play_sound only_once
				sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
				
				damage_speed_ratio = 0.1f; // very_slow
				// Touching terrain also disables ramming other ships.
				collision_send_ena = 0;
				
				carrier_HP -= 100f*Random.value; // crash_damage
				
				if(carrier_HP > 0f) {
					g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
					g_final_explosion.transform.parent = transform;
					g_final_explosion.transform.localPosition = new Vector3(0f,5f,60f);
					g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
				} else {
					g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3(0f, 0f, 0f), Quaternion.Euler (new Vector3(0f, 0f, 0f)));
					g_final_explosion.transform.parent = transform;
					g_final_explosion.transform.localPosition = new Vector3(0f,5f,60f);
					g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
				}
			}
		}
		// crash_with_terrain !!!!
		
		carrier_collision_check_scan ++;
		if(carrier_collision_check_scan > 8) {
			carrier_collision_check_scan = 0;
		}
	
	}
	
}
