/*
 * Positions one Unity camera every frame as a state machine keyed on the integer camera_mode. Mode
 * 2 follows the player's ship and faces g_my_fire_target, mode 3 flies a ballistic arc after a
 * shot, modes 7 and 8 orbit a ship, mode 10 is a timed cut-away facing g_enemy_houdan_trace, mode
 * 18 is a ship-side or trace-following view, and mode 6 is a fixed map view. Start finds scene
 * objects by name, sets sky and fog from game_manager stage numbers, and leaves the camera
 * parented to the player's ship in mode 2. Update turns the stick axes into stick_control_mode,
 * runs the active mode's placement, and then applies keyboard nudges, field-of-view blending and
 * the map camera height. The public On/Off methods only set mode and parameter fields, and Update
 * does the moving on later frames.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
namespace RenriNia
{
		// Camera Controller (Third Person like Battlefield series)

		public class CameraControl : MonoBehaviour
		{
				/// <summary>
				/// Selects which block of Update places the camera. Of the values set in this
				/// class, only 2, 3, 6, 7, 8, 10 and 18 have placement code, and 39 only advances
				/// watch_time.
				/// </summary>
				public int camera_mode;
				/// <summary>
				/// Starts at -7 and grows by deltaTime each frame. It is the phase of the slow sway
				/// in mode 2 and in cut-away view 2. For example, sin(camera_fractuation / 10)
				/// repeats about every 63 seconds.
				/// </summary>
				public float camera_fractuation;
				public GameObject g_my_battleship;
				public GameObject g_enemy_battleship;
				/// <summary>
				/// Mode 2 aims at this object, and its distance from g_my_battleship gives
				/// ship_distance. Mode 3 and the exits from flight move it onto the enemy ship.
				/// </summary>
				public GameObject g_my_fire_target;
				public GameObject g_ocean;
				/// <summary>
				/// Modes 10 and 18 look at or follow this object. Its height is tested against
				/// fixed thresholds (-9000, -1000, 100) before each use.
				/// </summary>
				public GameObject g_enemy_houdan_trace;
		
				/// <summary>
				/// Found only when the bonus stage is above 9. Mode 7 chooses among these by
				/// carrier_watch_select.
				/// </summary>
				public GameObject g_carrier_0;
				public GameObject g_carrier_1;
				public GameObject g_carrier_2;
				public GameObject g_carrier_3;
				public GameObject g_carrier_4;
				public GameObject g_carrier_5;
		
				public GameObject g_camera_map;
		
				/// <summary>
				/// Start sets this to 60, zoom_field_of_view to 15 and map_field_of_view to 90.
				/// current_field_of_view is blended between the first two while ui_zoom_on is 0 or
				/// 1.
				/// </summary>
				public float default_field_of_view;
				public float zoom_field_of_view;
				public float current_field_of_view;
				public float ship_distance;
				public float map_field_of_view;
				/// <summary>
				/// OnZoomButton sets this to 1 and OffZoomButton sets it to 0. Update turns the
				/// value into a gradual field-of-view change instead of an instant jump.
				/// </summary>
				public int ui_zoom_on;
				/// <summary>
				/// Offset from the ship that mode 2 recomputes each frame. Cut-away views 2 and
				/// plane view 3 overwrite it when they are chosen, and mode 2 replaces it again on
				/// its next frame.
				/// </summary>
				public Vector3 local_camera_offset_position;
				/// <summary>
				/// Target position captured at the moment of firing. Mode 3 keeps facing this point
				/// even if g_my_fire_target moves during the flight.
				/// </summary>
				public Vector3 initial_fire_target_position;
				public double camera_special_time;
				public double camera_special_time_duration;

				/// <summary>
				/// The highest camera y seen so far in the current flight. It starts at 0, so a
				/// flight that never climbs above y = 0 never moves camera_fly_stop_time.
				/// </summary>
				float camera_fly_height;
				/// <summary>
				/// Flight time after which mode 3 starts slowing down. A shot resets it to 1000,
				/// and each new height record pulls it in.
				/// </summary>
				float camera_fly_stop_time;
				Vector3 original_position;
				Vector3 original_forward;
				float camera_fly_time;
				/// <summary>
				/// Rate of scaled flight time after the slowdown begins. It falls from 1 to 0 at
				/// 0.3 per second, so it reaches 0 about 3.3 seconds after camera_fly_stop_time.
				/// </summary>
				public double camera_fly_reduce_speed;
				/// <summary>
				/// Scaled time gained since the slowdown began, the integral of
				/// camera_fly_reduce_speed. Its maximum is 1 / 0.3 / 2, about 1.67 seconds.
				/// </summary>
				public double camera_fly_reduce_length;
				/// <summary>
				/// Time scale of mode 3 in tenths. A value of 10 plays the flight at real speed,
				/// and smaller values slow it.
				/// </summary>
				public double camera_fly_reduce_factor;
				float temp_camera_distance;
		
				float houdan_initial_speed;
				float gravity_acceleration;
				float chakudan_view_position_forward;
				float chakudan_view_position_height;
				/// <summary>
				/// Vertical drop of the flight camera under gravity_acceleration. It is recomputed
				/// each frame in mode 3 and subtracted from the straight-line position.
				/// </summary>
				double houdan_grabity_down_length;
				/// <summary>
				/// Latch that stops mode 2 from starting a new flight more than once while
				/// all_fire_control stays in its trigger window.
				/// </summary>
				int camera_fly_one_shot;
		
				float time_slow;
				int time_count;
				public int current_sky_select;

				float high_flight_time;
				float high_flight_height;
				float high_flight_radius;
				float high_flight_angle;
				float high_flight_angle_speed;
				public int myship_houtou_status;
		
				float stick_zoom;
				float stick_lookforward;
				float stick_lookhorizontal;
				float stick_lookforward_raw;
				float stick_lookhorizontal_raw;
				/// <summary>
				/// Accumulated yaw in degrees from the horizontal stick. It is reset to 0 whenever
				/// the stick returns near centre with little sideways push.
				/// </summary>
				float stick_local_rotation;
				/// <summary>
				/// Recorded during normal mode 2 placement and read by the stick-mode-3 orbit, so
				/// the orbit starts at the same distance and bearing.
				/// </summary>
				float camera_ship_distance;
				float camera_ship_rotation_y;
				/// <summary>
				/// Counts down every frame while the cut-away section runs. A new cut-away is
				/// possible only at zero or below, and reaching zero ends the current one.
				/// </summary>
				float chakudan_camera_timer;
				/// <summary>
				/// 0 is neutral, 1 is stick pushed forward, 2 is sideways with no forward push, and
				/// 3 is stick pulled back from neutral. The state sticks until the transition rules
				/// in Update move it.
				/// </summary>
				int stick_control_mode;
		
				int myship_chakudan_view_enable_copy;
				/// <summary>
				/// Saves the mode active when a cut-away starts. The timeout does not read it; it
				/// switches to mode 2 instead.
				/// </summary>
				int current_camera_mode_copy;
				Vector3 oldPos;
				Vector3 chakudan_view_point;
				int chakudan_view_mode;
				/// <summary>
				/// Set to 1 when a request arrives during a shell flight. A later request can then
				/// interrupt mode 3 instead of waiting again.
				/// </summary>
				int chakudan_view_priority;
				/// <summary>
				/// Drift per second of remaining timer for the cut-away views. The camera sits at
				/// base + timer * move, so it glides onto the base point as the timer reaches zero.
				/// For example, a drift of 50 with 5 s left gives an offset of 250.
				/// </summary>
				float chakudan_view_camera_move_x;
				float chakudan_view_camera_move_y;
				float chakudan_view_camera_move_z;

				/// <summary>
				/// Orbit radius, height, angular speed in radians per second, and phase for modes
				/// 7, 8 and 18. The On methods randomise them.
				/// </summary>
				float watch_length;
				float watch_height;
				float watch_speed;
				float watch_time;

				/// <summary>
				/// Six skybox choices map onto three materials in a repeating pattern: SkiesLL_9,
				/// SkiesLL_42, sky5X1, then the same three again.
				/// </summary>
				public Material sky5X1;
				public Material sky5X2;
				public Material sky5X3;
				public Material SkiesLL_42;
				public Material sky2;
				public Material SkiesLL_9;
				public int sky_and_fog_select;
				/// <summary>
				/// Set by OnWatchPlaneAttack. From stage 9 up it is the cut-away request itself,
				/// and in any stage it lengthens the cut-away timer when present. Each use clears
				/// it.
				/// </summary>
				public int plane_attack_view_request;
				/// <summary>
				/// Starts at 5 so that the first OnWatchEnemy in stages 10 to 18 wraps to carrier
				/// 0.
				/// </summary>
				int carrier_watch_select;

				/// <summary>
				/// Picks one of the fixed ship-side camera spots in mode 18. OnWatchPlane cycles it
				/// through 0 to 2, and the torpedo buttons cycle it through 0 to 3.
				/// </summary>
				int plane_watch_position_sel;

				int plane_view_mode;
				/// <summary>
				/// A value of 1 brings the map camera down to its rest position. A value of 0
				/// raises it 5000 units above that position. The change takes about half a second
				/// either way.
				/// </summary>
				int map_far_view_enable;

				/// <summary>
				/// 0 means front and 1 means rear, both placing the camera at a ship-side spot. 10
				/// makes mode 18 chase g_enemy_houdan_trace instead.
				/// </summary>
				int watch_torpedo_direction;
				/// <summary>
				/// Set by the torpedo Off methods. Update acts on it only after torpedo_watch_timer
				/// has run out.
				/// </summary>
				int torpedo_watch_end_request;
				float fog_initial_end_distance;
				float fog_clear_time;
				/// <summary>
				/// Grows from fog_initial_end_distance toward fog_final_end_distance at
				/// fog_distance_change_speed per second. For example, 600 to 3000 at 10 per second
				/// takes 240 seconds.
				/// </summary>
				float fog_end_distance;
				float fog_final_end_distance;
				float fog_distance_change_speed;
				//------------------------------------
				float plane_back_length;
				float plane_up_length;
				float plane_right_length;

				/// <summary>
				/// Each is +1 or -1. They mirror the mode 18 ship-side spot toward the bow or stern
				/// and toward one side.
				/// </summary>
				float front_rear_sign;
				float side_sign;

				public Button ui_button_watch_enemyship;
				public Button ui_button_watch_myship;

				/// <summary>
				/// Runs from 0 to 1. It scales the map camera's 5000-unit lift above
				/// camera_map_localposition.
				/// </summary>
				public float map_gain_factor;
				Vector3 camera_map_localposition;
				/// <summary>
				/// In the deep-stage branch of mode 2, this is the camera base height. It is ship y
				/// + 6 once the ship is below -6, and 0 otherwise.
				/// </summary>
				public float camera_depth_value;
				/// <summary>
				/// Extra distance and lowering in the deep-stage branch of mode 2 as the ship goes
				/// below y = 0, capped at 40.
				/// </summary>
				public float depth_zoom_factor;
				/// <summary>
				/// Minimum time a ship-side torpedo view stays up. It is set to 4 by the torpedo On
				/// methods and counts down in mode 18.
				/// </summary>
				public float torpedo_watch_timer;
				//====================================
				void setupFocusObject (string name)
				{
						// Ignores its argument and only sets camera_mode to 0, a value with no
						// placement block in Update.
						camera_mode = 0;
				}
				//=====================================
				void Start ()
				{

						// Update reads the objects found here with no null checks, so every named
						// object must exist in the scene. The order matters: Find first, then
						// distances, then the parent link.
						Debug.Log (" ***** CameraControl_Start Process **** game_manager.gamegod_bonus_stage =" + game_manager.gamegod_bonus_stage.ToString ());

						// Only stages above 9 get fog here, and their sky choice is made in this
						// block. Stages below 9 choose the sky from the game number further down.
						// At exactly stage 9 neither runs, so current_sky_select keeps its
						// serialized value.
						if (game_manager.gamegod_bonus_stage > 9) {
								// Only logged. sky_and_fog_select is set to 0 just below, so the
								// first branch replaces this value with 1.
								current_sky_select = (game_manager.gamegod_bonus_level1_number + game_manager.gamegod_bonus_level2_number + game_manager.gamegod_bonus_level3_number) % 3;
								sky_and_fog_select = 0;
								Debug.Log (" *** current_sky_select in start scene = " + current_sky_select.ToString ());
								fog_distance_change_speed = 10.0f;
								if (sky_and_fog_select == 0) {
										current_sky_select = 1;

										RenderSettings.fog = true;
										RenderSettings.fogMode = FogMode.Linear;
										RenderSettings.fogColor = new Color (0.1f, 0.1f, 0.1f);
										fog_initial_end_distance = 600.0f;
										fog_final_end_distance = 3000.0f;
										fog_clear_time = 1000.0f;
										fog_end_distance = fog_initial_end_distance;
								} else if (sky_and_fog_select == 1) {
										current_sky_select = 4;

										RenderSettings.fog = true;
										RenderSettings.fogMode = FogMode.Linear;
										RenderSettings.fogColor = new Color (0.2f, 0.2f, 0.2f);

										fog_initial_end_distance = 600.0f;
										fog_clear_time = 1000.0f;
										fog_final_end_distance = 3000.0f;
										fog_end_distance = fog_initial_end_distance;
		
								} else {
										current_sky_select = 5;
										RenderSettings.fog = true;
										RenderSettings.fogMode = FogMode.Linear;
										RenderSettings.fogColor = new Color (0.56f, 0.639f, 0.796f);
										fog_initial_end_distance = 1200.0f;
										fog_final_end_distance = 3400.0f;
										fog_clear_time = 1000.0f;
										fog_end_distance = fog_initial_end_distance;
								}
								// This is only the starting fog end distance. Update widens it
								// over time in stages 10 to 18.
								RenderSettings.fogEndDistance = fog_end_distance;
						}
						//
						g_my_battleship = GameObject.Find ("myyamato");
						// GameObject.Find returns null when no active object has the name, and
						// this class dereferences these references every frame.
						g_enemy_battleship = GameObject.Find ("enemyyamato");
						g_my_fire_target = GameObject.Find ("myyamato_fire_target_null");
						g_ocean = GameObject.Find ("WaterProDaytime");
						g_enemy_houdan_trace = GameObject.Find ("enemy_houdan_trace");
						g_camera_map = GameObject.Find ("Camera_map");
		
						camera_mode = 0;
						// 7 is watch enemy ship
						// 8 is watch mytship

						if (game_manager.gamegod_bonus_stage > 9) {
								g_carrier_0 = GameObject.Find ("enemy_carrier_1");
								g_carrier_1 = GameObject.Find ("enemy_carrier_2");
								g_carrier_2 = GameObject.Find ("enemy_carrier_3");
								g_carrier_3 = GameObject.Find ("enemy_carrier_4");
								g_carrier_4 = GameObject.Find ("enemy_carrier_5");
								g_carrier_5 = GameObject.Find ("enemy_carrier_6");
						
						}
						// The map camera's rest position is kept here, in every stage, because
						// Update offsets from it every frame.
						camera_map_localposition = g_camera_map.transform.localPosition;
						// Both button objects must exist, because GetComponent is called directly
						// on the Find result. Map mode hides them.
						ui_button_watch_enemyship = GameObject.Find ("Watch_enemyship").GetComponent<Button> ();

						ui_button_watch_myship = GameObject.Find ("Watch_myship").GetComponent<Button> ();
						myship_houtou_status = 0;

						default_field_of_view = 60.0f;
						map_field_of_view = 90.0f;
						zoom_field_of_view = 15.0f;
						// The ship and fire target must already be found above; this distance is
						// the divisor of the camera offsets in mode 2.
						ship_distance = Vector3.Distance (g_my_battleship.transform.position, g_my_fire_target.transform.position);
						current_field_of_view = default_field_of_view;
		
						// These match the values reset at every shot in mode 2. The launch angle
						// and the flight drop both use them.
						houdan_initial_speed = 100.0f;
						gravity_acceleration = 5.0f;
						houdan_grabity_down_length = 0;
						temp_camera_distance = 50.0f;
						high_flight_time = 0.0f;
		
						high_flight_height = 100.0f;
						high_flight_radius = 500.0f;
						high_flight_angle = 40.0f;
						high_flight_angle_speed = 10.0f;
						camera_special_time = 0;
						camera_special_time_duration = 5;
						camera_fly_height = 0.0f;
						camera_fly_stop_time = 1000.0f;
						camera_fly_reduce_speed = 1.0f;
						camera_fly_reduce_factor = 100.0f;
						camera_fly_one_shot = 0;
		
						// The ocean follows the camera in x and z at a fixed height of 4. Update
						// repeats this every frame.
						g_ocean.transform.position = new Vector3 (transform.position.x, 4.0f, transform.position.z);
		
						time_count = 0;
						time_slow = 1.0f;
						camera_fractuation = -7.0f;
		
						transform.position = g_my_battleship.transform.position + new Vector3 (0, 30, 0);
						// Parenting makes the camera ride along with the ship between frames. Mode
						// 2 still sets the world position explicitly every frame.
						transform.parent = g_my_battleship.transform;
						camera_mode = 2;
		
						stick_zoom = 0;
						stick_lookforward = 0;
						stick_lookhorizontal = 0;
						stick_lookforward_raw = 0;
						stick_lookhorizontal_raw = 0;
						stick_local_rotation = 0.0f;
						camera_ship_distance = 10.0f;
						camera_ship_rotation_y = 0.0f;
						stick_control_mode = 0;
		
						if (game_manager.gamegod_bonus_stage < 9) {
								// For example, game number 13 gives 13 % 6 = 1, which selects
								// SkiesLL_42 below.
								current_sky_select = game_manager.gamegod_game_num % 6;
						}
						Debug.Log ("Current SKY SELECT =" + current_sky_select.ToString ());
						// Values 0 to 5 select from three materials in a repeating pattern. A
						// value outside 0 to 5 leaves the current skybox in place.
						if (current_sky_select == 0) {
								RenderSettings.skybox = SkiesLL_9;
						} else if (current_sky_select == 1) {
								RenderSettings.skybox = SkiesLL_42;
						} else if (current_sky_select == 2) {
								RenderSettings.skybox = sky5X1;
						} else if (current_sky_select == 3) {
								RenderSettings.skybox = SkiesLL_9;
						} else if (current_sky_select == 4) {
								RenderSettings.skybox = SkiesLL_42;
						} else if (current_sky_select == 5) {
								RenderSettings.skybox = sky5X1;
						}
				
						chakudan_camera_timer = 0.0f;
						chakudan_view_position_forward = 10.0f;
						chakudan_view_position_height = 20.0f;
						chakudan_view_priority = 0;
				
						carrier_watch_select = 5;
				
				
						plane_watch_position_sel = 0;
						plane_attack_view_request = 0;
				
				
						map_gain_factor = 0.0f;
						map_far_view_enable = 0;
						watch_torpedo_direction = 0;
				
						torpedo_watch_timer = 0.0f;
						torpedo_watch_end_request = 0;
				}
				//=====================================
				void Update ()
				{
		
						// Order each frame: fog, ocean, distance, stick state, the mode placement
						// blocks, cut-away control, the flight trigger, keyboard, field of view,
						// then the map camera. Later steps can override earlier ones in the same
						// frame.
						mouseEvent ();

						// Fog widens gradually only in stages 10 to 18. From stage 19 up it is set
						// straight to the final distance. Below stage 10 this code never changes
						// it.
						if (game_manager.gamegod_bonus_stage < 19) {
								if (game_manager.gamegod_bonus_stage > 9) {
										fog_end_distance += fog_distance_change_speed * Time.deltaTime;
										if (fog_end_distance > fog_final_end_distance) {
												fog_end_distance = fog_final_end_distance;
										}
										RenderSettings.fogEndDistance = fog_end_distance;
								}
		
						} else {
								RenderSettings.fogEndDistance = fog_final_end_distance;
						}
						// Repositions the ocean under the camera after any mode change from the
						// previous frame.
						g_ocean.transform.position = new Vector3 (transform.position.x, 4.0f, transform.position.z);
						// Recomputed each frame; it is the divisor of the camera offsets and the range in the launch angle.
						ship_distance = Vector3.Distance (g_my_battleship.transform.position, g_my_fire_target.transform.position);
						camera_fractuation += Time.deltaTime;
						// Raw axis values, with no smoothing from the input manager.
						stick_lookforward_raw = CrossPlatformInputManager.GetAxisRaw ("Lookforward");
						stick_lookhorizontal_raw = CrossPlatformInputManager.GetAxisRaw ("Lookhorizontal");
						stick_lookforward = stick_lookforward_raw;
						stick_lookhorizontal = stick_lookhorizontal_raw;

						// With little sideways push (under 0.4), pushing forward beyond 0.03
						// selects 1, near centre resets to 0 and clears the rotation, and pulling
						// back from 0 selects 3. With a stronger sideways push, mode 0 becomes 2
						// only while forward is near zero. Otherwise the previous state holds. For
						// example, from 0, (h 0.1, f -0.5) gives 3, and (h 0.8, f -0.5) keeps 3.
						if (stick_lookhorizontal < 0.4f && stick_lookhorizontal > -0.4f) {
								if (stick_lookforward > 0.03f) {
										stick_control_mode = 1;
								} else if (stick_lookforward < 0.1f && stick_lookforward > -0.1f) {
										stick_control_mode = 0;
										stick_local_rotation = 0.0f;
								} else if (stick_control_mode == 0 && stick_lookforward < -0.1f) {
										stick_control_mode = 3;
								} else if (stick_control_mode == 0 && stick_lookforward > 0.1f) {
										stick_control_mode = 1;
								}
						} else {
								if (stick_lookforward < 0.1f && stick_lookforward > -0.1f && stick_control_mode == 0) {
										stick_control_mode = 2;
								}
						}
						// In stick mode 1, yaw changes only at near-full sideways deflection, at a
						// fixed 43 degrees per second.
						if (stick_control_mode == 1) {
								if (stick_lookhorizontal > 0.95f) {
										stick_local_rotation += 43.0f * Time.deltaTime;
								}
								if (stick_lookhorizontal < -0.95f) {
										stick_local_rotation -= 43.0f * Time.deltaTime;
								}
						}
						// Proportional yaw: full deflection turns 100 degrees per second, and h =
						// 0.5 turns 50.
						if (stick_control_mode == 2) {
								stick_local_rotation += 100.0f * stick_lookhorizontal * Time.deltaTime;
						}
						if (stick_control_mode == 3) {
								stick_local_rotation += 100.0f * stick_lookhorizontal * Time.deltaTime;
						}
		
						// Orbit placement: target + (L sin t, H, L cos t). For example, L = 50, H
						// = 20 and t = 0 put the camera 50 units along +z and 20 up, looking 10
						// above the target's origin.
						if (camera_mode == 7) {
								//====== watch enemy ship =====
				
								if (game_manager.gamegod_bonus_stage < 9) {
										watch_time += watch_speed * Time.deltaTime;
										transform.position = g_enemy_battleship.transform.position + new Vector3 (watch_length * Mathf.Sin (watch_time), watch_height, watch_length * Mathf.Cos (watch_time));
										transform.LookAt (g_enemy_battleship.transform.position + new Vector3 (0, 10, 0));
					 
								} else {
										watch_time += watch_speed * Time.deltaTime;
										if (carrier_watch_select == 0) {
												transform.position = g_carrier_0.transform.position + new Vector3 (watch_length * Mathf.Sin (watch_time), watch_height, watch_length * Mathf.Cos (watch_time));
												transform.LookAt (g_carrier_0.transform.position + new Vector3 (0, 10, 0));
					       
										}
										if (carrier_watch_select == 1) {
												transform.position = g_carrier_1.transform.position + new Vector3 (watch_length * Mathf.Sin (watch_time), watch_height, watch_length * Mathf.Cos (watch_time));
												transform.LookAt (g_carrier_1.transform.position + new Vector3 (0, 10, 0));
					       
										}
										if (carrier_watch_select == 2) {
												transform.position = g_carrier_2.transform.position + new Vector3 (watch_length * Mathf.Sin (watch_time), watch_height, watch_length * Mathf.Cos (watch_time));
												transform.LookAt (g_carrier_2.transform.position + new Vector3 (0, 10, 0));
					       
										}
										if (carrier_watch_select == 3) {
												transform.position = g_carrier_3.transform.position + new Vector3 (watch_length * Mathf.Sin (watch_time), watch_height, watch_length * Mathf.Cos (watch_time));
												transform.LookAt (g_carrier_3.transform.position + new Vector3 (0, 10, 0));
					       
										}
										if (carrier_watch_select == 4) {
												transform.position = g_carrier_4.transform.position + new Vector3 (watch_length * Mathf.Sin (watch_time), watch_height, watch_length * Mathf.Cos (watch_time));
												transform.LookAt (g_carrier_4.transform.position + new Vector3 (0, 10, 0));
					       
										}
										if (carrier_watch_select == 5) {
												transform.position = g_carrier_5.transform.position + new Vector3 (watch_length * Mathf.Sin (watch_time), watch_height, watch_length * Mathf.Cos (watch_time));
												transform.LookAt (g_carrier_5.transform.position + new Vector3 (0, 10, 0));
					       
										}
				      
								}
						}
						//----------------------------
						if (camera_mode == 8) {
								// ======= watch my ship ===========
								watch_time += watch_speed * Time.deltaTime;
								// Same orbit formula as mode 7, centred on the player's ship.
								transform.position = g_my_battleship.transform.position + new Vector3 (watch_length * Mathf.Sin (watch_time), watch_height, watch_length * Mathf.Cos (watch_time));
								transform.LookAt (g_my_battleship.transform.position + new Vector3 (0, 10, 0));
				
						}
						//------------------------------
						if (camera_mode == 18) {
								//====== watch plane position ======
								watch_time += watch_speed * Time.deltaTime;
				
								// Directions 0 and 1 put the camera at a fixed side and fore or
								// aft offset on the ship. side_sign picks the side;
								// front_rear_sign picks the bow or the stern.
								if (watch_torpedo_direction < 2) {
										//=== forrow viewpoint ====
										if (plane_watch_position_sel == 0) {
												// Each spot trades side distance for depth. For
												// example, spot 1 is 30 to the side, 30 fore or aft,
												// and 6 below the ship's origin. Spot 3 sits almost
												// on the centreline, 40 fore or aft.
												transform.position = g_my_battleship.transform.position + g_my_battleship.transform.right * 50.0f * side_sign + g_my_battleship.transform.forward * 40.0f * front_rear_sign + new Vector3 (0, -2, 0);
					       
										} else if (plane_watch_position_sel == 1) {   
												transform.position = g_my_battleship.transform.position + g_my_battleship.transform.right * 30.0f * side_sign + g_my_battleship.transform.forward * 30.0f * front_rear_sign + new Vector3 (0, -6, 0);
										} else if (plane_watch_position_sel == 2) {
						
												transform.position = g_my_battleship.transform.position + g_my_battleship.transform.right * 10.0f * side_sign + g_my_battleship.transform.forward * 20.0f * front_rear_sign + new Vector3 (0, -10, 0);
										} else if (plane_watch_position_sel == 3) {
												transform.position = g_my_battleship.transform.position + g_my_battleship.transform.right * 1.0f * side_sign + g_my_battleship.transform.forward * 40.0f * front_rear_sign + new Vector3 (0, -0.5f, 0);
										}
					 
										// Every ship-side spot faces the trace object, whatever
										// its height.
										transform.LookAt (g_enemy_houdan_trace.transform.position);
										// A quick press and release still shows the view for the
										// full 4 seconds, because the end request waits for this
										// timer to drop below 0.
										torpedo_watch_timer -= Time.deltaTime;
										if (torpedo_watch_end_request == 1 && torpedo_watch_timer < 0.0f) {
												camera_mode = 2;
												torpedo_watch_end_request = 0;
										}
								} else if (g_enemy_houdan_trace.transform.position.y > -1000.0f) {
										
										// Follow view: the camera sits 100 units behind and 100
										// above the trace in the trace's own axes, and looks at a
										// point 100 ahead and 40 below it. At or below y = -1000
										// the camera keeps its last pose.
										transform.position = g_enemy_houdan_trace.transform.position + -100.0f * g_enemy_houdan_trace.transform.forward + 100.0f * g_enemy_houdan_trace.transform.up;
										transform.LookAt (g_enemy_houdan_trace.transform.forward * 100.0f - g_enemy_houdan_trace.transform.up * 40.0f + g_enemy_houdan_trace.transform.position);
					
								
								}
				
				
						}
		
						// Mode 39 only advances the orbit phase, and no placement follows.
						if (camera_mode == 39) {
								//====== watch plane position ======
								watch_time += watch_speed * Time.deltaTime;
						}
				
						// Cut-away control runs in every mode except the map view. Below stage 9
						// the request comes from the enemy battleship's ship_navigate component;
						// from stage 9 up it comes from plane_attack_view_request.
						if (camera_mode != 6 && game_manager.gamegod_chakudan_view_disable == 0) {
								//------------ chakudan view -----------
								if (game_manager.gamegod_bonus_stage < 9) {
										myship_chakudan_view_enable_copy = g_enemy_battleship.GetComponent<ship_navigate> ().myship_chakudan_view_enable;
								} else {
										myship_chakudan_view_enable_copy = plane_attack_view_request;
								}
								// Keeps counting down while idle and goes negative until the
								// timeout block clamps it to 0 in the same frame.
								chakudan_camera_timer -= Time.deltaTime;

								if (myship_chakudan_view_enable_copy == 1 && chakudan_camera_timer <= 0) {
										// During a shell flight (mode 3) the first request only
										// sets priority and waits 5 s (the else branch below). A
										// request that comes again after that wait may then cut
										// into the flight.
										if (camera_mode != 3 || chakudan_view_priority == 1) {
												chakudan_view_priority = 0;
												// A cut-away lasts 5 seconds, or 12 when a
												// plane-attack request is consumed here.
												chakudan_camera_timer = 5.0f;

												if (plane_attack_view_request == 1) {
														plane_attack_view_request = 0;
														chakudan_camera_timer = 12.0f;
												}

												// The previous mode is saved here. The return on timeout
												// goes to mode 2 regardless.
												current_camera_mode_copy = camera_mode;	
												camera_mode = 10;
						
												if (game_manager.gamegod_bonus_stage < 9) {
														// Three views: 30% view 0 (a scattered point ahead
														// of or behind the ship), 40% view 1 (near the
														// ship), and 30% view 2 (high above, on the target
														// line).
														float choice_probability = Random.value;
														if (choice_probability > 0.7f) {
									
																chakudan_view_mode = 0;
																if (Random.value > 0.5f) {
																		// The base point is 100 to 250 ahead of or behind
																		// the ship, scattered up to ±150 in x and z, at 12
																		// above the ship's origin. The drift adds up to ±100
																		// per second of timer in x and z.
																		chakudan_view_point = g_my_battleship.transform.position + g_my_battleship.transform.forward * (100.0f + Random.value * 150.0f) + new Vector3 (300f * (0.5f - Random.value), 12.0f, 300.0f * (0.5f - Random.value));
																} else {
																		chakudan_view_point = g_my_battleship.transform.position - g_my_battleship.transform.forward * (100.0f + Random.value * 150.0f) + new Vector3 (300f * (0.5f - Random.value), 12.0f, 300.0f * (0.5f - Random.value));
																}
																chakudan_view_camera_move_x = 200.0f * (0.5f - Random.value);
																chakudan_view_camera_move_y = 50.0f * Random.value;
																chakudan_view_camera_move_z = 200.0f * (0.5f - Random.value);
												
														} else if (choice_probability > 0.3f) {
																chakudan_view_mode = 1;
																// Split of view 1: the 10/20 spot about 33%, the
																// -60/10 spot about 33.5%, and the +60/15 spot about
																// 33.5%.
																chakudan_view_position_forward = 10.0f;
																chakudan_view_position_height = 20.0f;
																if (Random.value > 0.33f) {
																		chakudan_view_position_forward = -60.0f;
																		chakudan_view_position_height = 10.0f;
																		if (Random.value > 0.5f) {
																				chakudan_view_position_forward = +60.0f;
																				chakudan_view_position_height = 15.0f;
																		}
																}
																chakudan_view_camera_move_x = 5.0f * (0.5f - Random.value);
																chakudan_view_camera_move_y = 5.0f * Random.value;
																chakudan_view_camera_move_z = 5.0f * (0.5f - Random.value);
										
														} else {
																chakudan_view_mode = 2;
																temp_camera_distance = 200.0f;
																// Uses the direction from the target to the camera,
																// scaled by 200 / ship_distance, at a height of 100
																// to 600. For example, a camera 1000 units from the
																// target in x with ship_distance 1000 gives an x
																// offset of 200. Unlike mode 2, this divisor is not
																// clamped.
																local_camera_offset_position = new Vector3 ((transform.position.x - g_my_fire_target.transform.position.x) * temp_camera_distance / ship_distance + Mathf.Cos (camera_fractuation * 0.7f), 100.0f + 500.0f * Random.value, (transform.position.z - g_my_fire_target.transform.position.z) * temp_camera_distance / ship_distance + Mathf.Sin (camera_fractuation * 0.89f));
												
																chakudan_view_point = g_my_battleship.transform.position + local_camera_offset_position;
																chakudan_view_camera_move_x = 200.0f * (0.5f - Random.value);
																chakudan_view_camera_move_y = 50.0f * Random.value;
																chakudan_view_camera_move_z = 200.0f * (0.5f - Random.value);
										
												
														}
												} else {
														//========================	
														//=====  Battle carrier ========
														//========================
														float choice_probability = Random.value;
														// Carrier stages: 50% plane view 0 (chase the
														// trace), 15% view 1 (scattered point), 15% view 2
														// (near the ship), and 20% view 3 (high overhead).
														if (choice_probability > 0.5f) {
																
																plane_view_mode = 0;
																
																// Behind 10 to 60, above 3 to 23, and sideways ±10,
																// all in the trace's own axes.
																plane_back_length = 10.0f + 50.0f * Random.value;
																plane_up_length = 3 + 20.0f * Random.value;
																plane_right_length = 20.0f * (Random.value - 0.5f);
																chakudan_view_camera_move_x = 20.0f * (0.5f - Random.value);
																chakudan_view_camera_move_y = 5.0f * Random.value;
																chakudan_view_camera_move_z = 20.0f * (0.5f - Random.value);
																
														} else if (choice_probability > 0.35f) {
																plane_view_mode = 1;
																if (Random.value > 0.35f) {
																		chakudan_view_point = g_my_battleship.transform.position + g_my_battleship.transform.forward * (100.0f + Random.value * 15.0f) + new Vector3 (30f * (0.5f - Random.value), 12.0f, 30.0f * (0.5f - Random.value));
																} else {
																		// In the astern variant, the z scatter is multiplied
																		// by 0, so only x is scattered.
																		chakudan_view_point = g_my_battleship.transform.position - g_my_battleship.transform.forward * (100.0f + Random.value * 150.0f) + new Vector3 (30f * (0.5f - Random.value), 12.0f, 0.0f * (0.5f - Random.value));
																}
																chakudan_view_camera_move_x = 20.0f * (0.5f - Random.value);
																chakudan_view_camera_move_y = 5.0f * Random.value;
																chakudan_view_camera_move_z = 20.0f * (0.5f - Random.value);
																
														} else if (choice_probability > 0.2f) {
																plane_view_mode = 2;
																chakudan_view_position_forward = 10.0f;
																chakudan_view_position_height = 30.0f;
																// Split of view 2: 10/30 about 20%, -60/20 about
																// 40%, and +60/25 about 40%.
																if (Random.value > 0.2f) {
																		chakudan_view_position_forward = -60.0f;
																		chakudan_view_position_height = 20.0f;
																		if (Random.value > 0.5f) {
																				chakudan_view_position_forward = +60.0f;
																				chakudan_view_position_height = 25.0f;
																		}
																}
																chakudan_view_camera_move_x = 5.0f * (0.5f - Random.value);
																chakudan_view_camera_move_y = 5.0f * Random.value;
																chakudan_view_camera_move_z = 5.0f * (0.5f - Random.value);
																
																
														} else {
																plane_view_mode = 3;
																temp_camera_distance = 200.0f;
																float tempangle = Random.value * 20.0f;
																// Each horizontal component stays within ±1, so the
																// camera sits almost straight above the ship, 100 to
																// 400 up.
																local_camera_offset_position = new Vector3 (Mathf.Cos (tempangle * 0.7f), 100.0f + 300.0f * Random.value, Mathf.Sin (tempangle * 0.89f));
												
																chakudan_view_point = g_my_battleship.transform.position + local_camera_offset_position;
																chakudan_view_camera_move_x = 20.0f * (0.5f - Random.value);
																chakudan_view_camera_move_y = 5.0f * Random.value;
																chakudan_view_camera_move_z = 20.0f * (0.5f - Random.value);
					 
														}
						
												}		
										} else {
												// A request during a shell flight only arms priority
												// and waits 5 seconds, or 8 for a plane-attack
												// request. The next request after that wait can
												// interrupt.
												chakudan_view_priority = 1;
												chakudan_camera_timer = 5.0f;

												if (plane_attack_view_request == 1) {
														plane_attack_view_request = 0;
														chakudan_camera_timer = 8.0f;
												}
										}
								}

								// On timeout, any mode other than 3, 7, 8 and 18 is forced to 2,
								// which is how mode 10 ends. This also resets field of view and
								// the flight latch on every idle frame.
								if (chakudan_camera_timer <= 0) {
										chakudan_camera_timer = 0.0f;
										if (camera_mode != 3 && camera_mode != 7 && camera_mode != 8 && camera_mode != 18) {
												camera_mode = 2;
										}
										camera_fly_one_shot = 0;
										Camera.main.fieldOfView = 60;
				
								} else {
										// Below stage 9, during the first two seconds of a
										// 5-second cut-away, the view widens. With 5 seconds left
										// the field of view is 10, with 4 left it is 35, and it
										// nears 60 as the timer reaches 3.
										if (chakudan_camera_timer > 3.0f && game_manager.gamegod_bonus_stage < 9) {
												Camera.main.fieldOfView = 25.0f * (6 - chakudan_camera_timer) - 15.0f;
										}
								}

				
				
						}

						// Every view except plane view 0 adds timer * drift to its base, so the
						// camera converges on the base point as the timer expires.
						if (camera_mode == 10) {
								//bakudan kansoku
								if (game_manager.gamegod_bonus_stage < 9) {
										if (chakudan_view_mode == 0) {
												transform.position = chakudan_view_point + new Vector3 (chakudan_camera_timer * chakudan_view_camera_move_x, chakudan_camera_timer * chakudan_view_camera_move_y, chakudan_camera_timer * chakudan_view_camera_move_z);
										} else if (chakudan_view_mode == 1) {
												transform.position = g_my_battleship.transform.position + chakudan_view_position_forward * g_my_battleship.transform.forward + new Vector3 (chakudan_camera_timer * chakudan_view_camera_move_x, chakudan_view_position_height, chakudan_camera_timer * chakudan_view_camera_move_z);
										} else if (chakudan_view_mode == 2) {
												transform.position = chakudan_view_point + new Vector3 (chakudan_camera_timer * chakudan_view_camera_move_x, chakudan_camera_timer * chakudan_view_camera_move_y, chakudan_camera_timer * chakudan_view_camera_move_z);
										}
						
										// The camera faces the trace only above y = -9000.
										// Otherwise it keeps its previous rotation.
										if (g_enemy_houdan_trace.transform.position.y > -9000.0f) {
												transform.LookAt (g_enemy_houdan_trace.transform.position);
										}
								} else {
										if (plane_view_mode == 0) {
												// Plane view 0 tracks the trace only while it is
												// above y = 100. Below that, the camera stays where
												// it was last placed.
												if (g_enemy_houdan_trace.transform.position.y > 100.0f) {
														transform.position = g_enemy_houdan_trace.transform.position - plane_back_length * g_enemy_houdan_trace.transform.forward + plane_up_length * g_enemy_houdan_trace.transform.up + plane_right_length * g_enemy_houdan_trace.transform.right;
												}
										} else if (plane_view_mode == 1) {
												transform.position = chakudan_view_point + new Vector3 (chakudan_camera_timer * chakudan_view_camera_move_x, chakudan_camera_timer * chakudan_view_camera_move_y, chakudan_camera_timer * chakudan_view_camera_move_z);
										} else if (plane_view_mode == 2) {
												transform.position = g_my_battleship.transform.position + chakudan_view_position_forward * g_my_battleship.transform.forward + new Vector3 (chakudan_camera_timer * chakudan_view_camera_move_x, chakudan_view_position_height, chakudan_camera_timer * chakudan_view_camera_move_z);
										} else {
												transform.position = chakudan_view_point + new Vector3 (chakudan_camera_timer * chakudan_view_camera_move_x, chakudan_camera_timer * chakudan_view_camera_move_y, chakudan_camera_timer * chakudan_view_camera_move_z);
										}
										if (g_enemy_houdan_trace.transform.position.y > -9000.0f) {
												transform.LookAt (g_enemy_houdan_trace.transform.position);
										}
					
								}
						}
						if (camera_mode == 2) {
								// The 200 floor stops the offset from growing when the target is
								// near the ship. For example, a target 50 away still divides by
								// 200, not 50.
								float clamped_ship_distance = ship_distance;
		   
								if (clamped_ship_distance < 200.0f) {
										clamped_ship_distance = 200.0f;
								}
								if (stick_lookforward < 0) {
										temp_camera_distance = 50 + stick_lookforward * stick_lookforward * 100;
								}
								if (game_manager.gamegod_bonus_stage < 19) {
										// Follow distance swings between 30 and 100 on a slow
										// sine.
										temp_camera_distance = 65 + 35.0f * Mathf.Sin (camera_fractuation / 10);
										// The offset runs along the line from the target through
										// last frame's camera position. Over frames the camera
										// settles on the far side of the ship from the target. For
										// example, a camera 1000 behind in x with distance 65 and
										// divisor 1000 gives an offset of -65. The y term adds
										// (distance - 50) × 0.4 of extra lift.
										local_camera_offset_position = new Vector3 ((transform.position.x - g_my_fire_target.transform.position.x) * temp_camera_distance / clamped_ship_distance + Mathf.Cos (camera_fractuation * 0.7f), (transform.position.y - g_my_fire_target.transform.position.y) * temp_camera_distance / clamped_ship_distance + Mathf.Sin (camera_fractuation * 1.1f) + (temp_camera_distance - 50.0f) * 0.4f, (transform.position.z - g_my_fire_target.transform.position.z) * temp_camera_distance / clamped_ship_distance + Mathf.Sin (camera_fractuation * 0.89f));
								} else {
										// Deep stages only. Above y = 0 the factor is 0. At y = -5
										// it is 20. Below -10 it is capped at 40.
										if (g_my_battleship.transform.position.y < -10.0f) {
												depth_zoom_factor = 40.0f;
										} else if (g_my_battleship.transform.position.y < 0.0f) {
												depth_zoom_factor = -4.0f * g_my_battleship.transform.position.y;
										} else {
												depth_zoom_factor = 0.0f;
										}
										// The base distance ranges from 0.7 × 70 = 49 to 0.7 × 100
										// = 70, plus the depth factor. The same factor lowers the
										// vertical offset from 17.
										temp_camera_distance = 0.7f * (85 + 15.0f * Mathf.Sin (camera_fractuation / 10)) + depth_zoom_factor;
										local_camera_offset_position = new Vector3 ((transform.position.x - g_my_fire_target.transform.position.x) * temp_camera_distance / clamped_ship_distance + Mathf.Cos (camera_fractuation * 0.7f),
                                                17.0f - depth_zoom_factor,
                                                (transform.position.z - g_my_fire_target.transform.position.z) * temp_camera_distance / clamped_ship_distance + Mathf.Sin (camera_fractuation * 0.89f));
								}
								// Stick mode 3 skips the follow placement and orbits the ship
								// using the last recorded distance and bearing.
								if (stick_control_mode != 3) {

										if (game_manager.gamegod_bonus_stage < 19) {
												transform.position = g_my_battleship.transform.position + new Vector3 (0, 30, 0) + local_camera_offset_position;
										} else {
												if (g_my_battleship.transform.position.y < -6.0f) {
														camera_depth_value = g_my_battleship.transform.position.y + 6.0f;
												} else {
														camera_depth_value = 0.0f;
												}
												// The camera sits 2 above the base height and uses
												// only 40% of the offset, so it stays much closer to
												// the ship than in earlier stages.
												transform.position = new Vector3 (g_my_battleship.transform.position.x, camera_depth_value, g_my_battleship.transform.position.z) + new Vector3 (0, 2, 0) + 0.40f * local_camera_offset_position;
										}
										// The look direction is set before the stick modes because
										// stick mode 1 compares against this rotation.
										Quaternion fire_target_rotation = Quaternion.LookRotation (g_my_fire_target.transform.position - transform.position);
										transform.rotation = fire_target_rotation;

										// Stick mode 1 lifts the camera 130 above the ship. If the
										// enemy lies within 15 degrees of yaw from the target
										// direction, the camera locks onto the enemy. Otherwise
										// the stick steers it: for example, f = 0.5 and h = 1 give
										// about 17.8 degrees of yaw plus the accumulated rotation,
										// and -1 degree of pitch.
										if (stick_control_mode == 1) {
												transform.position = g_my_battleship.transform.position + new Vector3 (0, 130.0f, 0);
												Quaternion enemy_ship_rotation = Quaternion.LookRotation (g_enemy_battleship.transform.position - transform.position);
												if (Mathf.DeltaAngle (fire_target_rotation.eulerAngles.y, enemy_ship_rotation.eulerAngles.y) < 15) {
														if (Mathf.DeltaAngle (fire_target_rotation.eulerAngles.y, enemy_ship_rotation.eulerAngles.y) > -15) {
																transform.LookAt (g_enemy_battleship.transform.position + new Vector3 (0, 10, 0));
														} else {
																transform.Rotate (new Vector3 (-2.0f * stick_lookforward, 180.0f * stick_lookhorizontal / (1.1f + 18.0f * stick_lookforward) + stick_local_rotation, 0));
														}
												} else {
														transform.Rotate (new Vector3 (-2.0f * stick_lookforward, 180.0f * stick_lookhorizontal / (1.1f + 18.0f * stick_lookforward) + stick_local_rotation, 0));
												}
										} else if (stick_control_mode == 2) {
												// Sideways-only stick turns the follow view by the
												// accumulated yaw.
												transform.Rotate (new Vector3 (0, stick_local_rotation, 0));
										}
										camera_ship_distance = Vector3.Distance (transform.position, g_my_battleship.transform.position);
										// Adding 180 to the camera's yaw gives the bearing from
										// the ship back toward the camera. The mode 3 orbit uses
										// it so that the orbit starts where the follow view was.
										camera_ship_rotation_y = transform.rotation.eulerAngles.y + 180.0f;
			
								} else {
										float view_scale = 1.0f;
										if (game_manager.gamegod_bonus_stage >= 20) {
												view_scale = 0.2f;
										}
										// Both height and distance grow with the square of the
										// pull. Distance is 5 times height, with floors of 10 and
										// 30. For example, d = 100 and f = -1 at scale 1 give
										// height 100 and distance 500. A neutral stick gives 10
										// and 30.
										float view_y_value = view_scale * camera_ship_distance * stick_lookforward * stick_lookforward;
				  
										float view_distance = view_scale * camera_ship_distance * stick_lookforward * stick_lookforward / 0.2f;				
										if (view_y_value < 10.0f) {
												view_y_value = 10.0f;
										}
										if (view_distance < 30.0f) {
												view_distance = 30.0f;
										}
										// 0.0175 converts degrees to radians. The accumulated
										// stick yaw is halved here, so a full turn of input
										// rotates the camera half as far around the ship.
										transform.position = g_my_battleship.transform.position + new Vector3 (view_distance * Mathf.Sin (0.0175f * (camera_ship_rotation_y + stick_local_rotation / 2)), view_y_value, view_distance * Mathf.Cos (0.0175f * (camera_ship_rotation_y + stick_local_rotation / 2)));
										if (game_manager.gamegod_bonus_stage < 19) {
												transform.LookAt (g_my_battleship.transform.position + new Vector3 (0, 20.0f, 0));
										} else {
												//when carrier battle current 19. 
												transform.LookAt (g_my_battleship.transform.position + new Vector3 (0, 0.0f, 0));
										}
				
								
								}

				
								// Reads all_fire_control from the player's ship_navigate component
								// on every mode 2 frame.
								float temp_all_fire_control = g_my_battleship.GetComponent<ship_navigate> ().all_fire_control;
								// Fires the flight camera only while all_fire_control is between
								// 5.0 and 5.3. camera_fly_one_shot blocks a retrigger inside that
								// window until it is cleared on the view's timeout, at flight end, in the map view or on leaving it.
								if (temp_all_fire_control > 5.0f && temp_all_fire_control < 5.3f && camera_fly_one_shot == 0) {
										camera_fly_one_shot = 1;
										camera_mode = 3;
										initial_fire_target_position = g_my_fire_target.transform.position;
										houdan_initial_speed = 100.0f;
										gravity_acceleration = 5.0f;
										// Projectile range formula R = v² sin 2θ / g, solved for
										// sin 2θ. For example, R = 1000, g = 5 and v = 100 give
										// 0.5, so θ = 15 degrees. Beyond R = 2000 the value is
										// clamped to 1, which gives 45 degrees.
										float sin_double_angle = gravity_acceleration * ship_distance / (houdan_initial_speed * houdan_initial_speed);
										if (sin_double_angle > 1.0f) {
												sin_double_angle = 1.0f;
										}
										float launch_angle_rad = 0.5f * Mathf.Asin (sin_double_angle);
										float launch_angle_deg = launch_angle_rad * 180 / 3.1415f;
					
					
										transform.rotation = Quaternion.LookRotation (g_my_fire_target.transform.position - g_my_battleship.transform.position);
										// The camera first faces the target from the ship, then a
										// negative x angle pitches it up by the launch angle while
										// it keeps its yaw.
										transform.localEulerAngles = new Vector3 (-1.0f * launch_angle_deg, transform.localEulerAngles.y, transform.localEulerAngles.z);
					
										// Start point and direction of the flight path; mode 3
										// measures all later positions from these.
										original_position = transform.position;
										original_forward = transform.forward;
						
										camera_fly_time = 0.0f;
										camera_fly_height = 0.0f;
										camera_fly_stop_time = 1000.0f;
										camera_fly_reduce_speed = 1.0f;
										// Factor 10 means unscaled time in the mode 3 flight; the 100
										// set in Start is replaced here before any flight.
										camera_fly_reduce_factor = 10.0f;
										houdan_grabity_down_length = 0.0f;
										camera_fly_reduce_length = 0.0f;
					
								}
						}
				
						if (camera_mode == 3) {
								//costom 3 is the wait time after Fire of Houdan!
								houdan_grabity_down_length = 0.5d * camera_fly_time * camera_fly_time * gravity_acceleration * (camera_fly_reduce_factor / 10.0d) * (camera_fly_reduce_factor / 10.0d);
								transform.position = original_position + original_forward * houdan_initial_speed * camera_fly_time * (float)camera_fly_reduce_factor / 10f;
								transform.position -= new Vector3 (0, (float)houdan_grabity_down_length, 0);
								transform.rotation = Quaternion.LookRotation (initial_fire_target_position - transform.position);
								// Each new height record moves the slowdown point: before 3
								// seconds it is one second later, and after that it is 2t - 3. For
								// example, an apex at t = 10 gives a stop time of 17.
								if (transform.position.y > camera_fly_height) {
										camera_fly_height = transform.position.y;
										if (camera_fly_time > 3.0f) {
												camera_fly_stop_time = camera_fly_time * 2.0f - 3.0f;
										} else {
												camera_fly_stop_time = camera_fly_time + 1.0f;
										}

								}
								if (camera_fly_time > camera_fly_stop_time) {
					
										camera_fly_reduce_speed -= Time.deltaTime * 0.3f;
										if (camera_fly_reduce_speed < 0) {
												camera_fly_reduce_speed = 0;
										}
										camera_fly_reduce_length += camera_fly_reduce_speed * Time.deltaTime;
										// Chooses the factor so that scaled time equals stop time
										// plus reduce_length. The path continues from where it
										// was, at the decaying rate, without jumping.
										camera_fly_reduce_factor = 10.0 * (camera_fly_reduce_length + camera_fly_stop_time) / camera_fly_time;
					
								}
								camera_fly_time += Time.deltaTime;
								// The flight ends at 1.333 × stop + 3. For example, a stop time of
								// 17 ends it near 25.7 seconds. The camera then returns above the
								// ship, re-parents to it, and moves the target onto the enemy.
								if (camera_fly_time > camera_fly_stop_time * 1.333f + 3f) {
										camera_mode = 2;
										transform.position = g_my_battleship.transform.position + new Vector3 (0, 30, 0);
										transform.parent = g_my_battleship.transform;
										g_my_fire_target.transform.position = g_enemy_battleship.transform.position;
										camera_fly_one_shot = 0;
								}
						}

						if (camera_mode == 6) {
								// map view mode
								transform.position = new Vector3 (2000.0f, -100f, 2000.0f);
								transform.LookAt (new Vector3 (2000.0f, -1000.0f, 2000.0f));
								Camera.main.fieldOfView = map_field_of_view;
								camera_fly_one_shot = 0;
				ui_button_watch_enemyship.gameObject.SetActive (false);
				ui_button_watch_myship.gameObject.SetActive (false);	
						}
		
						// Keyboard input is applied after the mode's own placement in the same
						// frame. W and X slide along the view direction while holding the current
						// height.
						float temp_camera_y_position = transform.position.y;
						if (UnityEngine.Input.GetKey ("w")) {
								transform.position += transform.forward * 30 * Time.deltaTime;
								transform.position = new Vector3 (transform.position.x, temp_camera_y_position, transform.position.z);
						}
						if (UnityEngine.Input.GetKey ("x")) {
								transform.position -= transform.forward * 30 * Time.deltaTime;
								transform.position = new Vector3 (transform.position.x, temp_camera_y_position, transform.position.z);
						}
				
						// Blends at 90 degrees per second, so a full swing between 60 and 15 takes
						// half a second. Map view and cut-aways are excluded because they set
						// their own field of view.
						if (ui_zoom_on == 1 && camera_mode != 6 && camera_mode != 10) {
								current_field_of_view -= (default_field_of_view - zoom_field_of_view) * 2.0f * Time.deltaTime;
								if (current_field_of_view < zoom_field_of_view) {
										current_field_of_view = zoom_field_of_view;
								}
								Camera.main.fieldOfView = current_field_of_view;
						}
						if (ui_zoom_on == 0 && camera_mode != 6 && camera_mode != 10) {
								current_field_of_view += (default_field_of_view - zoom_field_of_view) * 2.0f * Time.deltaTime;
								if (current_field_of_view > default_field_of_view) {
										current_field_of_view = default_field_of_view;
								}
								Camera.main.fieldOfView = current_field_of_view;
						}
				
						// Runs last with no mode check, so pushing the stick forward overrides the
						// zoom blend in every mode. In stick mode 1, full push gives 30 degrees,
						// and otherwise 40.
						if (stick_lookforward > 0 && stick_control_mode == 1) {
								Camera.main.fieldOfView = 60 - 30 * stick_lookforward;
						} else 	if (stick_lookforward > 0) {
								Camera.main.fieldOfView = 60 - 20 * stick_lookforward;
						}
				
				
						// D and A turn around world up, Q and Z raise or lower the camera, and E
						// and C pitch it, all at fixed per-second rates.
						if (UnityEngine.Input.GetKey ("d"))
								transform.Rotate (0, 50 * Time.deltaTime, 0, Space.World);
						if (UnityEngine.Input.GetKey ("a"))
								transform.Rotate (0, -50 * Time.deltaTime, 0, Space.World);
						if (UnityEngine.Input.GetKey ("q"))
								transform.position = new Vector3 (transform.position.x, transform.position.y + 10 * Time.deltaTime, transform.position.z);
						if (UnityEngine.Input.GetKey ("z"))
								transform.position = new Vector3 (transform.position.x, transform.position.y - 10 * Time.deltaTime, transform.position.z);
						if (UnityEngine.Input.GetKey ("e"))
								transform.Rotate (-50 * Time.deltaTime, 0, 0, Space.Self);
						if (UnityEngine.Input.GetKey ("c"))
								transform.Rotate (50 * Time.deltaTime, 0, 0, Space.Self);
				
						// The arrow keys move along and turn about the camera's own axes, with no
						// height hold.
						if (UnityEngine.Input.GetKey ("up")) {
								transform.position += transform.forward * 30 * Time.deltaTime;
						}
						if (UnityEngine.Input.GetKey ("down")) {
								transform.position -= transform.forward * 30 * Time.deltaTime;
						}
						if (UnityEngine.Input.GetKey ("right")) {
								transform.Rotate (0, 50 * Time.deltaTime, 0);
						}
						if (UnityEngine.Input.GetKey ("left")) {
								transform.Rotate (0, -50 * Time.deltaTime, 0);
						}

						// For example, a gain of 0.5 puts the map camera 2500 units above its rest
						// position.
						if (map_far_view_enable == 1) {
								map_gain_factor -= 2.0f * Time.deltaTime;
								if (map_gain_factor < 0.0f) {
										map_gain_factor = 0.0f;
								}
								g_camera_map.transform.localPosition = camera_map_localposition + new Vector3 (0, 5000, 0) * map_gain_factor;
						} else {
								map_gain_factor += 2.0f * Time.deltaTime;
								if (map_gain_factor > 1.0f) {
										map_gain_factor = 1.0f;
								}
								g_camera_map.transform.localPosition = camera_map_localposition + new Vector3 (0, 5000, 0) * map_gain_factor;	
						}			
		
		
				}

				void mouseEvent ()
				{		 
						
				}
	 
				void mouseDragEvent (Vector3 mousePos)
				{

				}

				public void mouseWheelEvent (float delta)
				{
		
				}
	 
				private void cameraTranslate (Vector3 vec)
				{
			
				}
	 
				public void cameraRotate (Vector3 eulerAngle)
				{	
						
				}
				/// <summary>
				/// Only sets the flag. Update narrows the field of view over the next frames.
				/// </summary>
				public void OnZoomButton ()
				{
						ui_zoom_on = 1;	
				}
				public void OffZoomButton ()
				{
						ui_zoom_on = 0;	
				}
				/// <summary>
				/// Randomises the orbit with a phase of 0 to 10 radians, a radius of 10 to 110, a
				/// height of 8 to 38, and a speed within ±0.25 radians per second. Above stage 9 it
				/// raises and often widens the orbit, then steps to the next carrier. Stages 10 to
				/// 18 cycle through 0 to 5, stage 22 through 0 to 7, stage 20 toggles between 0 and
				/// 5, and stage 21 steps 0, 1, 3, 5, 6 and back to 0.
				/// </summary>
				public void OnWatchEnemy ()
				{
						camera_mode = 7;
						watch_time = 10.0f * Random.value;
						watch_length = 10 + 100.0f * Random.value;
						watch_height = 8 + 30.0f * Random.value;
						watch_speed = 0.5f * (0.5f - Random.value);
						if (game_manager.gamegod_bonus_stage > 9) {
								// Height goes up by 120 with 60% chance, otherwise by 50. Half the
								// time both are replaced with a radius of 200 to 500 and a height
								// of 120 to 150.
								if (Random.value > 0.4f) {
										watch_height += 120;
								} else {
										watch_height += 50;
								}
								if (Random.value > 0.5f) {
										watch_length = 200 + 300.0f * Random.value;
										watch_height = 120 + 30.0f * Random.value;
								}
								if (game_manager.gamegod_bonus_stage < 19) {
										carrier_watch_select++;
										if (carrier_watch_select > 5) {
												carrier_watch_select = 0;
										}
								} else if (game_manager.gamegod_bonus_stage == 22) {
										carrier_watch_select++;
										if (carrier_watch_select > 7) {
												carrier_watch_select = 0;
										}
	
								} else if (game_manager.gamegod_bonus_stage == 20) {
										//in this battle, you have to destroy two carriers
										if (carrier_watch_select == 0) {
												carrier_watch_select = 5;
										} else {
												carrier_watch_select = 0;
										}
								} else if (game_manager.gamegod_bonus_stage == 21) {
										//in this battle, you have to destroy four carriers
										if (carrier_watch_select == 0) {
												carrier_watch_select = 1;
										} else if (carrier_watch_select == 1) {
												carrier_watch_select = 3;
										} else if (carrier_watch_select == 3) {
												carrier_watch_select = 5;
										} else if (carrier_watch_select == 5) {
												// From Start's initial 5, the first press in stage
												// 21 lands on 6 and the next one wraps to 0.
												carrier_watch_select = 6;
										} else if (carrier_watch_select == 6) {
												carrier_watch_select = 0;
										}
								}
						}

				}
		
				public void OffWatchEnemy ()
				{
						// Switches back to the follow view without re-parenting or moving the fire
						// target.
						camera_mode = 2;	
				}
		
				public void OnWatchMyship ()
				{
						// Despite the name, this changes only the map camera's lift, not
						// camera_mode.
						map_far_view_enable = 1;
				}
				public void OffWatchmyship ()
				{
						map_far_view_enable = 0;	
				}
		
				public void OnWatchPlane ()
				{
						// Keeps the last watch_torpedo_direction, so the placement depends on
						// which torpedo button was used before.
						camera_mode = 18;
						watch_time = 10.0f * Random.value;
						watch_length = 10 + 100.0f * Random.value;
						watch_height = 8 + 30.0f * Random.value;
						watch_speed = 0.5f * (0.5f - Random.value);
						plane_watch_position_sel++;
						if (plane_watch_position_sel > 2) {
								plane_watch_position_sel = 0;
						}
				}
		
				public void OffWatchPlane ()
				{
						camera_mode = 2;	
				}
		
				public void OnWatchFrontTorpedo ()
				{
						camera_mode = 18;
						// Direction 0 leaves front_rear_sign at +1, so the spot is toward the bow.
						// The side is chosen at random.
						watch_torpedo_direction = 0;
						watch_time = 10.0f * Random.value;
						watch_length = 10 + 100.0f * Random.value;
						watch_height = 8 + 30.0f * Random.value;
						watch_speed = 0.5f * (0.5f - Random.value);
						front_rear_sign = 1.0f;
						torpedo_watch_end_request = 0;
						if (watch_torpedo_direction == 1) {
								front_rear_sign = -1.0f;
						}
						side_sign = 1.0f;
						if (Random.value > 0.5f) {
								side_sign = -1.0f;
						}
						torpedo_watch_timer = 4.0f;
						plane_watch_position_sel++;
						if (plane_watch_position_sel > 3) {
								plane_watch_position_sel = 0;
						}
				}
		
				public void OffWatchFrontTorpedo ()
				{
						// The view stays until torpedo_watch_timer drops below 0, then Update
						// returns to mode 2.
						torpedo_watch_end_request = 1;
				}
		
				public void OnWatchRearTorpedo ()
				{
						camera_mode = 18;
						// Direction 1 turns front_rear_sign to -1, which places the camera toward
						// the stern.
						watch_torpedo_direction = 1;
						watch_time = 10.0f * Random.value;
						watch_length = 10 + 100.0f * Random.value;
						watch_height = 8 + 30.0f * Random.value;
						watch_speed = 0.5f * (0.5f - Random.value);
						front_rear_sign = 1.0f;
						torpedo_watch_end_request = 0;
						if (watch_torpedo_direction == 1) {
								front_rear_sign = -1.0f;
						}
						side_sign = 1.0f;
						if (Random.value > 0.5f) {
								side_sign = -1.0f;
						}
						torpedo_watch_timer = 4.0f;
						plane_watch_position_sel++;
						if (plane_watch_position_sel > 3) {
								plane_watch_position_sel = 0;
						}

				}
		
				public void OffWatchRearTorpedo ()
				{
						torpedo_watch_end_request = 1;
				}
		
				public void OnWatchFollowTorpedo ()
				{
						camera_mode = 18;
						// Direction 10 selects the chase branch of mode 18. The orbit values and
						// timers are left unchanged.
						watch_torpedo_direction = 10;
				}
		
				public void OffWatchFollowTorpedo ()
				{
						camera_mode = 2;	
				}
		
		
				public void OnFiremode ()
				{
						// Putting the camera back on the ship and the target on the enemy restores
						// what mode 2 needs.
						transform.position = g_my_battleship.transform.position + new Vector3 (0, 30, 0);
						transform.parent = g_my_battleship.transform;
						g_my_fire_target.transform.position = g_enemy_battleship.transform.position;
						camera_mode = 2;
						// Clearing zoom lets the field of view blend back to the default.
						ui_zoom_on = 0;
				}
		 
				public void OnEnemyshipmode ()
				{
						// Update has no mode 5 placement. Whenever the cut-away section runs with
						// its timer at zero or below, it switches this mode to 2.
						transform.parent = g_enemy_battleship.transform;
						camera_mode = 5;
						ui_zoom_on = 0;
				}

				public void OnSkyviewmode ()
				{
						// As with mode 5, mode 4 has no placement block, and the cut-away timeout
						// switches it to 2.
						transform.parent = g_my_battleship.transform;
						camera_mode = 4;
						ui_zoom_on = 0;
				}

				public void OnMapviewmode ()
				{
						// Toggles the map view. Leaving it clears the flight latch, and mode 2
						// places the camera again on the next frame.
						if (camera_mode != 6) {
								camera_mode = 6;
						} else {
								camera_mode = 2;	
								camera_fly_one_shot = 0;
						}
						Debug.Log ("Timeup_camera_map");
						ui_zoom_on = 0;
				}
		
				public void OnWatchPlaneAttack ()
				{
						// Consumed by the cut-away logic the next time its timer is at zero or
						// below. Below stage 9 it only lengthens a cut-away triggered by the
						// battleship.
						plane_attack_view_request = 1;
				}
				public void OnChangeSky ()
				{
						Debug.Log ("**** change sky ****");
						// Applies the material for the current index, then advances the index. So
						// a press shows the sky of the index before the increment. For example, at
						// index 2 the press sets sky5X1, and the index becomes 3.
						if (current_sky_select == 0) {
								RenderSettings.skybox = SkiesLL_9;
								current_sky_select = 1;
						} else if (current_sky_select == 1) {
								RenderSettings.skybox = SkiesLL_42;
								current_sky_select = 2;
						} else if (current_sky_select == 2) {
								RenderSettings.skybox = sky5X1;
								current_sky_select = 3;
						} else if (current_sky_select == 3) {
								RenderSettings.skybox = SkiesLL_9;
								current_sky_select = 4;
						} else if (current_sky_select == 4) {
								RenderSettings.skybox = SkiesLL_42;
								current_sky_select = 5;
						} else if (current_sky_select == 5) {
								RenderSettings.skybox = sky5X1;
								current_sky_select = 0;
						}
		
				}
		
		}
}
