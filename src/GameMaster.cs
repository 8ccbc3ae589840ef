/*
 * Records one battleship's position, heading and HP once per second, and at game end draws that
 * track as a LineRenderer map with hit and sink panels and a looping replay marker. Two instances
 * run side by side. The one on the object named "GameMaster" tracks the player ship and fills the
 * shell log through Houdan_data_push. It also checks the end conditions, moves the border walls
 * and scores the battle into the static game_manager tallies. The other instance tracks only the
 * enemy ship. At game end the primary calls OnHistorianMapDraw on its partner and then on itself,
 * so both maps share one merged bounding box and offset.
 */
using UnityEngine;
using UnityEngine.UI; // for Score:Text

public class GameMaster : MonoBehaviour {
	public const int GAME_TOTAL_TIME = 1000;					// for play all
	public const int GAME_TOTAL_TIME_NORMAL = 500;				// for normal play
	public const int GAME_TOTAL_TIME_MAX =1000;
	/// <summary>
	/// Capacity of the shell log; Houdan_data_push drops records once this many are stored, and the
	/// statistics loop scans every slot up to this count.
	/// </summary>
	public const int HOUDAN_DATA_NUMBER = 200;
	public const int HOUDAN_DATA_NUMBER_NORMA = 100;
	public const int HOUDAN_DATA_NUMBER_MAX = 200;

	/// <summary>
	/// Divisor from world units to map units: a world x of 2000 becomes 100 on the map before the
	/// offset is subtracted and the 2000 panel shift is added.
	/// </summary>
	public const float MAP_GAIN_DISTANCE=20.0f;

	/// <summary>
	/// Set to 1 while OnHistorianMapDraw has the map shown, and back to 0 when it hides it.
	/// </summary>
	public int map_sprite_enable;
	/// <summary>
	/// Recomputed every second by the primary instance: 1 when the player ship is beyond 2800 on
	/// either axis, otherwise 0.
	/// </summary>
	public int out_of_area;
	public int game_time_step;			// 1 = 1sec
	public int game_time_up;

	public int myship_identify;

	/// <summary>
	/// Bounding box of the sampled positions, with y holding world z. Start seeds max at -300 and
	/// min at 300, so a first sample anywhere inside that range sets both ends.
	/// </summary>
	public float event_max_position_x, event_min_position_x,event_max_position_y, event_min_position_y;

	/// <summary>
	/// Per-second flags filled by Update; only entries set to 1 get a line vertex on the map.
	/// </summary>
	int[] historian_data_status;
	Vector2[] myship_position;
	float[] myship_direction_y;
	float[] myship_HP;
	/// <summary>
	/// Count of samples taken, kept equal to game_time_step. It is used as the LineRenderer vertex
	/// count and the replay length.
	/// </summary>
	int drawed_point;
	/// <summary>
	/// Latches the two-ship game-end block so it runs once, even though its condition keeps holding
	/// on every later second.
	/// </summary>
	int map_display_oneshot;
	
	public GameObject g_my_battleship;
	public GameObject g_enemy_battleship;
	public GameObject g_my_statistic_panel;
	public GameObject g_enemy_statistic_panel;
	public GameObject g_gamemaster_enemy;
	public GameObject g_boder_object_x,g_boder_object_z;
	
	LineRenderer linerenderer;
	public GameObject prefab_meichu_panel;
	public GameObject prefab_meichu_small_panel;
	public GameObject prefab_meichu_micro_panel;
	public GameObject prefab_chinbotu_panel;
	public GameObject prefab_myship_panel;
	public GameObject prefab_hazure_panel;
	public GameObject g_ship_panelx;

	public GameObject g_carrier_0,g_carrier_1,g_carrier_2,g_carrier_3,g_carrier_4,g_carrier_5;
		
	public Text ui_text_gametime;
	public Text ui_text_mystatistics;
	public Text ui_text_enemystatistics;
	public Text ui_text_mywinpoint;
	public Text ui_text_gameresult;
	public int replay_step;
	public int replay_step_max;
	public int game_total_time_copy;
	public float replay_time;
	public float replay_time_max;
	float timer_1second;
	/// <summary>
	/// Map-space centre of the merged bounding box, computed by OnHistorianMapDraw and subtracted
	/// from every plotted point, including the replay marker.
	/// </summary>
	float offset_x,offset_y;

	/// <summary>
	/// Shell log as parallel arrays indexed in push order, where a status of -1 marks an empty
	/// slot. Only the primary instance allocates these.
	/// </summary>
	int[] h_status_array;
	int[] h_time_array;
	int[] h_hit_array;
	float[] h_HP_array;
	float[] h_error_distance_array;
	float[] h_fire_distance_array;
	float[] h_x_err_array;
	float[] h_y_err_array;
	public int houdan_data_pointer;
	public float final_myship_HP,final_enemyship_HP;

	int my_win_bonus_point;
	int my_win_total_point,my_win_point,my_hp_point,enemy_hp_point;
	int my_ship_gameend_request,enemy_ship_gameend_request;
	/// <summary>
	/// Set to 1 when the game-end map is shown; Update then loads the end scene once the timer
	/// condition is met.
	/// </summary>
	int battle_end_ena;

	int temp_battle_num,temp_win,temp_win_point,temp_ko_win,temp_draw,temp_lose,temp_ko_lose;
	
	/// <summary>
	/// Step at which Update drives the six bonus carriers' HP to -10; Start sets it only for bonus
	/// stages.
	/// </summary>
	int bonus_debug_carrier_suicide_time;
	
	/// <summary>
	/// Picks the instance's role from its object name, chooses the game length, and sizes the
	/// history arrays to that length. Later branches override earlier ones, so order matters. A
	/// bonus stage above 9 starts at 1000 even with the short debug time; above 19 it falls back to
	/// 500 unless the privilege value is 72. For example, bonus stage 25 without the privilege
	/// gives 500.
	/// </summary>
	void Start () {
		myship_identify = 0;
		if(transform.name=="GameMaster"){//this is my ship GameMaster
			myship_identify = 1;
			g_gamemaster_enemy = GameObject.Find("GameMaster2");
		}
		else{		
			g_gamemaster_enemy = GameObject.Find("GameMaster");
		}

		game_total_time_copy = GAME_TOTAL_TIME_NORMAL;
		if(game_manager.gamegod_debug_shorttime==1){
			game_total_time_copy = 60;	
		}
		if(game_manager.gamegod_ads_privilege1==72){
			game_total_time_copy = GAME_TOTAL_TIME;		
		}
		if(game_manager.gamegod_bonus_stage>9){		//Add_20160314	for Bonus_stage
			game_total_time_copy = GAME_TOTAL_TIME;
			if(game_manager.gamegod_bonus_stage>19){
				if(game_manager.gamegod_ads_privilege1==72){
					game_total_time_copy = GAME_TOTAL_TIME;	
				}
				else{
					game_total_time_copy = GAME_TOTAL_TIME_NORMAL;	
				}
			}

			bonus_debug_carrier_suicide_time = 100000;
			g_carrier_0 = GameObject.Find("enemy_carrier_1");
			g_carrier_1 = GameObject.Find("enemy_carrier_2");
			g_carrier_2 = GameObject.Find("enemy_carrier_3");
			g_carrier_3 = GameObject.Find("enemy_carrier_4");
			g_carrier_4 = GameObject.Find("enemy_carrier_5");
			g_carrier_5 = GameObject.Find("enemy_carrier_6");
		}
		
		final_myship_HP = 100.0f;
		final_enemyship_HP = 100.0f;
		houdan_data_pointer = 0;

		map_sprite_enable = 0;
		out_of_area = 0;
		event_max_position_x = -300.0f;
		event_min_position_x = 300.0f;
		event_max_position_y = -300.0f;
		event_min_position_y = 300.0f;
		if(myship_identify==1){
			g_my_battleship = GameObject.Find("myyamato");
			g_enemy_battleship = GameObject.Find("enemyyamato");
			g_boder_object_x = GameObject.Find("boder_object_x");
			g_boder_object_z = GameObject.Find("boder_object_z");
			// The border walls are parked 1000 units below the surface until Update finds the ship
			// near an edge.
			g_boder_object_x.transform.position = new Vector3(0.0f,-1000.0f,0.0f);
			g_boder_object_z.transform.position = new Vector3(0.0f,-1000.0f,0.0f);

			h_status_array = new int[HOUDAN_DATA_NUMBER];
			h_time_array = new int[HOUDAN_DATA_NUMBER];
			h_hit_array = new int[HOUDAN_DATA_NUMBER];
			h_HP_array = new float[HOUDAN_DATA_NUMBER];
			h_error_distance_array = new float[HOUDAN_DATA_NUMBER];
			h_fire_distance_array = new float[HOUDAN_DATA_NUMBER];
			h_x_err_array = new float[HOUDAN_DATA_NUMBER];
			h_y_err_array = new float[HOUDAN_DATA_NUMBER];
			// Marks every slot free: Houdan_data_push writes only into -1 slots, and the
			// statistics loop skips them.
			for(int i1=0;i1<HOUDAN_DATA_NUMBER;i1++){
				h_status_array[i1] = -1;
			}
			
			ui_text_mystatistics.enabled = false;
			ui_text_enemystatistics.enabled = false;
			ui_text_mywinpoint.enabled = false;
			ui_text_gameresult.enabled = false;
			g_my_statistic_panel = GameObject.Find("houdan_analysis_panel2");
			g_enemy_statistic_panel = GameObject.Find("houdan_analysis_panel");


		}
		else{
			// The partner gets neither the enemy reference, the UI texts nor the shell arrays, so
			// every use of those is gated by myship_identify==1.
			g_my_battleship = GameObject.Find("enemyyamato");
		}
		// The LineRenderer's enabled flag doubles as the "map shown" state that the countdown
		// display, the replay and the toggle in OnHistorianMapDraw all check.
		linerenderer = GetComponent<LineRenderer>();	
		linerenderer.enabled = false;
		
		// Sized to the game length. Update stops sampling once game_time_step reaches it, so every
		// index written stays in range.
		historian_data_status = new int[game_total_time_copy];
		myship_position = new Vector2[game_total_time_copy];
		myship_direction_y = new float[game_total_time_copy];
		myship_HP = new float[game_total_time_copy];
		
		game_time_up = 0;
		game_time_step = 0;
		timer_1second = 0.0f;
		my_ship_gameend_request = 0;
		enemy_ship_gameend_request = 0;
		
		drawed_point = 0;
		map_display_oneshot = 0;
		battle_end_ena = 0;
		for(int i=0;i<game_total_time_copy;i++){
			historian_data_status[i] = 0;
		}
		replay_step = 0;
		replay_step_max = 0;
		replay_time = 0.0f;
		replay_time_max = 0.0f;
	}

	public const float BORDER_X_MAX_COPY = 3000.0f;//BORDER_X_MAX
	public const float BORDER_X_MIN_COPY = -3000.0f;//BORDER_X_MIN
	public const float BORDER_Y_MAX_COPY = 3000.0f;//BORDER_Y_MAX
	public const float BORDER_Y_MIN_COPY = -3000.0f;//BORDER_Y_MIN

	/// <summary>
	/// Samples the ship once per second, runs the primary's end checks and border walls, and
	/// animates the replay marker while the map is shown.
	/// </summary>
	void Update () {
		timer_1second += Time.deltaTime;
		// Resetting the timer to zero drops the overshoot, so samples are at least a second apart.
		// Once sampling stops at game_total_time_copy, the timer keeps growing, and the scene-load
		// check below relies on that.
		if(timer_1second>=1.0f&&game_time_step<game_total_time_copy){//every 1sec.
			timer_1second = 0.0f;
			historian_data_status[game_time_step] = 1;
			myship_position[game_time_step].x = g_my_battleship.transform.position.x;
			// The map plane is world x/z, so world z is stored as the y of the Vector2.
			myship_position[game_time_step].y = g_my_battleship.transform.position.z;
			myship_direction_y[game_time_step] = g_my_battleship.transform.eulerAngles.y;
			myship_HP[game_time_step] = g_my_battleship.GetComponent<ship_navigate>().ship_HP;
			if(myship_identify==0){
				Debug.Log("enemyship saved HP data = "+myship_HP[game_time_step].ToString());
			}
			if(event_max_position_x<g_my_battleship.transform.position.x){
				event_max_position_x = g_my_battleship.transform.position.x;
			}
			if(event_min_position_x>g_my_battleship.transform.position.x){
				event_min_position_x = g_my_battleship.transform.position.x;
			}
			if(event_max_position_y<g_my_battleship.transform.position.z){
				event_max_position_y = g_my_battleship.transform.position.z;
			}
			if(event_min_position_y>g_my_battleship.transform.position.z){
				event_min_position_y = g_my_battleship.transform.position.z;
			}
			
			game_time_step++;
			drawed_point++;
			// With a length of 500, the 120th sample leaves 380; the same value is pushed to the
			// ship's remained_game_time.
			int remained_time = game_total_time_copy - game_time_step;
			// The countdown freezes while the map is shown, since the LineRenderer is then
			// enabled.
			if(linerenderer.enabled==false&&myship_identify==1){
				ui_text_gametime.text = remained_time.ToString();
				g_my_battleship.GetComponent<ship_navigate>().remained_game_time = remained_time;
			}
			if(myship_identify==1){
				if(game_time_step==bonus_debug_carrier_suicide_time){
					g_carrier_0.GetComponent<carrier_control>().carrier_HP = -10.0f;
					g_carrier_1.GetComponent<carrier_control>().carrier_HP = -10.0f;
					g_carrier_2.GetComponent<carrier_control>().carrier_HP = -10.0f;
					g_carrier_3.GetComponent<carrier_control>().carrier_HP = -10.0f;		//Add_20160319	for Bonus_stage
					g_carrier_4.GetComponent<carrier_control>().carrier_HP = -10.0f;
					g_carrier_5.GetComponent<carrier_control>().carrier_HP = -10.0f;
				}
				my_ship_gameend_request = g_my_battleship.GetComponent<ship_navigate>().gameend_request;
				enemy_ship_gameend_request = g_enemy_battleship.GetComponent<ship_navigate>().gameend_request;
				// Stages up to 9, the ones that Start treats as normal, use the two-ship ending.
				// Bonus stages above 9 end only on the time limit or on the player's own ship.
				if(game_manager.gamegod_bonus_stage<=9){
					if(game_time_step==game_total_time_copy||my_ship_gameend_request==1||enemy_ship_gameend_request==1){	// game end
						if(map_display_oneshot==0){
							map_display_oneshot = 1;
							Debug.Log("Game END Panel Display");
							game_time_up = 1;
					// camera control
							Camera.main.GetComponent<RenriNia.CameraControl>().OnMapviewmode();
							// The partner draws first and merges this instance's bounds, which
							// already cover the player's track; this instance then merges the
							// partner's now combined bounds, giving both maps the same offset.
							g_gamemaster_enemy.GetComponent<GameMaster>().OnHistorianMapDraw();
							OnHistorianMapDraw();
						
						// navigate off
							g_my_battleship.GetComponent<ship_navigate>().OnGameTimeOver();
							g_enemy_battleship.GetComponent<ship_navigate>().OnGameTimeOver();
							game_manager.gamegod_ads_privilege3 = 0;	//disable pause
							battle_end_ena = 1;
						}	
					}
				}
				else if(game_time_step==game_total_time_copy||my_ship_gameend_request==1){		//bonus stage:only my ship 	20160314
					game_time_up = 1;
						// navigate off
					g_my_battleship.GetComponent<ship_navigate>().OnGameTimeOver();
					game_manager.gamegod_ads_privilege3 = 0;	//disable pause
					
				}
				// Near an edge a wall is placed at ±3000, with its other coordinate truncated
				// toward zero to a multiple of 100. For example, z=1234.5 gives 1200 and z=-1234.5
				// gives -1200.
				float my_x = g_my_battleship.transform.position.x;
				float my_z = g_my_battleship.transform.position.z;
				out_of_area = 0;
				if(my_x>2800){
					g_boder_object_x.transform.position = new Vector3(BORDER_X_MAX_COPY,-60.0f,100.0f*(int)(my_z/100));
					out_of_area = 1;
				}
				else if(my_x<(-2800)){
					g_boder_object_x.transform.position = new Vector3(BORDER_X_MIN_COPY,-60.0f,100.0f*(int)(my_z/100));
					out_of_area = 1;
				}
				else{
					g_boder_object_x.transform.position = new Vector3(300.0f,-1000.0f,100.0f);
				}
				if(my_z>2800){
					g_boder_object_z.transform.position = new Vector3(100.0f*(int)(my_x/100),-60.0f,BORDER_Y_MAX_COPY);
					out_of_area = 1;
				}
				else if(my_z<(-2800)){
					g_boder_object_z.transform.position = new Vector3(100.0f*(int)(my_x/100),-60.0f,BORDER_Y_MIN_COPY);
					out_of_area = 1;
				}
				else{
					g_boder_object_z.transform.position = new Vector3(100.0f,-1000.0f,300.0f);
				}
			}
		}

		// This fires 180 seconds after the last sample, because timer_1second only stops being
		// reset once every sample is taken.
		if(timer_1second>180.0f&&myship_identify==1&&battle_end_ena==1){	// game end
			battle_end_ena = 0;
			Application.LoadLevel("end v0 r0");
		}

		// While the map is shown, a marker panel walks the recorded track at ten samples per
		// second and then starts over.
		if(linerenderer.enabled==true){
			// The spawn state is step 0 with time 0. Setting time to 0.001 afterwards keeps this
			// branch from spawning again until the loop end resets both values.
			if(replay_time==0.0f&&replay_step==0){
				// Map panels sit at world/20 + 2000 - offset. For example, world x 1000 with
				// offset_x 5 gives 50 + 2000 - 5 = 2045.
				g_ship_panelx = Instantiate(prefab_myship_panel,new Vector3(myship_position[0].x/MAP_GAIN_DISTANCE+2000.0f-offset_x,-198,
				                                                            myship_position[0].y/MAP_GAIN_DISTANCE+2000.0f-offset_y),
				                            Quaternion.Euler(0, -180.0f+myship_direction_y[0], 0)) as GameObject;

				replay_time=0.001f;
			}
			else{
				replay_time += Time.deltaTime;
				if(replay_time>=0.1f){
					// Subtracting 0.1 rather than zeroing keeps the remainder, so the marker holds
					// its average rate on uneven frames.
					replay_time -= 0.1f;
					replay_step++;
                    if (replay_step > replay_step_max)
                    {
                        replay_step = replay_step_max;
                    }

					g_ship_panelx.transform.position = new Vector3(myship_position[replay_step].x/MAP_GAIN_DISTANCE+2000.0f-offset_x,-200.0f,
					                                               myship_position[replay_step].y/MAP_GAIN_DISTANCE+2000.0f-offset_y);
					g_ship_panelx.transform.rotation = Quaternion.Euler(0, -180.0f+myship_direction_y[replay_step], 0);
					// At the last sample the marker is destroyed and the state is reset, so the
					// next frame spawns a fresh one at the start.
					if(replay_step==replay_step_max){
						Destroy(g_ship_panelx);
						replay_time = 0.0f;
						replay_step = 0;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Toggles the history map. On the first call it merges bounds with the partner, plots the
	/// track and hit panels and sets up the replay. On the primary instance it also scores the
	/// battle. On the next call it hides everything.
	/// </summary>
	public void OnHistorianMapDraw(){
		if(linerenderer.enabled==false){
			map_sprite_enable = 1;
			linerenderer.enabled = true;
			linerenderer.useWorldSpace = false; 
			// One vertex per sample, with positions set in local space below.
			linerenderer.SetVertexCount(drawed_point);
			float enemy_event_position = g_gamemaster_enemy.GetComponent<GameMaster>().event_max_position_x;
			if(event_max_position_x<enemy_event_position){
				event_max_position_x = enemy_event_position;
			}
			enemy_event_position = g_gamemaster_enemy.GetComponent<GameMaster>().event_min_position_x;
			if(event_min_position_x>enemy_event_position){
				event_min_position_x = enemy_event_position;
			}
			enemy_event_position = g_gamemaster_enemy.GetComponent<GameMaster>().event_max_position_y;
			if(event_max_position_y<enemy_event_position){
				event_max_position_y = enemy_event_position;
			}
			enemy_event_position = g_gamemaster_enemy.GetComponent<GameMaster>().event_min_position_y;
			if(event_min_position_y>enemy_event_position){
				event_min_position_y = enemy_event_position;
			}
			// Centre of the box in map units. For example, max x 1000 and min x -200 give a centre
			// of 400, and 400/20 = 20.
			offset_x = ((event_max_position_x+event_min_position_x)/2.0f)/MAP_GAIN_DISTANCE;
			// The y offset is lowered by a further 20 map units beyond the centre.
			offset_y = ((event_max_position_y+event_min_position_y)/2.0f)/MAP_GAIN_DISTANCE- MAP_GAIN_DISTANCE;
			
			float prev_HP,plot_center_z,plot_center_x;
			int isfinish_my_ship;
			prev_HP = myship_HP[0];
			isfinish_my_ship = 0;
			for(int i=0;i<drawed_point;i++){
				if(historian_data_status[i]==1){
					linerenderer.SetPosition(i,new Vector3(myship_position[i].x/MAP_GAIN_DISTANCE-offset_x,
					                                               myship_position[i].y/MAP_GAIN_DISTANCE-offset_y,
					                                               0.0f));
				}
				// Only a drop below the last recorded HP places a panel, and prev_HP follows only
				// those drops.
				if(myship_HP[i]<prev_HP){
					if(myship_identify==0){
						Debug.Log("enemyship detect my ship HP change = "+myship_HP[i].ToString());
					}
					// The first sample at or below zero HP places the sink panel. Setting prev_HP
					// to -1000 stops any later sample from counting as a further drop.
					if(myship_HP[i]<=0.0f&&isfinish_my_ship==0){
						Instantiate(prefab_chinbotu_panel,new Vector3(myship_position[i].x/MAP_GAIN_DISTANCE+2000.0f-offset_x,-195.0f,myship_position[i].y/MAP_GAIN_DISTANCE+2000.0f-offset_y),
						                                                Quaternion.Euler(0,-180,0));					
						isfinish_my_ship = 1;
						prev_HP = -1000.0f;		//for no Chinbotsu
					}
					else{
						// The panel size follows the drop. For example, going from 100 to 70 is a
						// drop of 30, which picks the small panel; a drop over 50 picks the large
						// one.
						if(prev_HP-myship_HP[i]>50.0f){
							Instantiate(prefab_meichu_panel,new Vector3(myship_position[i].x/MAP_GAIN_DISTANCE+2000.0f-offset_x,-199.0f,myship_position[i].y/MAP_GAIN_DISTANCE+2000.0f-offset_y),
							            Quaternion.Euler(0,-180,0));
						}
						else if(prev_HP-myship_HP[i]>20.0f){
							Instantiate(prefab_meichu_small_panel,new Vector3(myship_position[i].x/MAP_GAIN_DISTANCE+2000.0f-offset_x,-199.0f,myship_position[i].y/MAP_GAIN_DISTANCE+2000.0f-offset_y),
							            Quaternion.Euler(0,-180,0));
						}
						else{
							Instantiate(prefab_meichu_micro_panel,new Vector3(myship_position[i].x/MAP_GAIN_DISTANCE+2000.0f-offset_x,-199.0f,myship_position[i].y/MAP_GAIN_DISTANCE+2000.0f-offset_y),
							            Quaternion.Euler(0,-180,0));
						}
						prev_HP = myship_HP[i];
					}
				}
				// The first sample gets a ship panel at height -198, and the last gets one at -200
				// only if the ship still had HP there.
				if(i==0){
					Instantiate(prefab_myship_panel,new Vector3(myship_position[0].x/MAP_GAIN_DISTANCE+2000.0f-offset_x,-198,
					                                                myship_position[0].y/MAP_GAIN_DISTANCE+2000.0f-offset_y),
					                                Quaternion.Euler(0, -180+myship_direction_y[0], 0));
				}
				if(i==(drawed_point-1)&&myship_HP[i]>0.0f){
					Instantiate(prefab_myship_panel,new Vector3(myship_position[i].x/MAP_GAIN_DISTANCE+2000.0f-offset_x,-200,
					                                               myship_position[i].y/MAP_GAIN_DISTANCE+2000.0f-offset_y),
					                                Quaternion.Euler(0, -180+myship_direction_y[i], 0));
				
				}
			}

			Debug.Log("ship_identify and startHP = "+myship_identify.ToString()+"  "+prev_HP.ToString());

			replay_step = 0;
			// Replay runs over sample indices 0..drawed_point-1; Update clamps the step to this
			// maximum.
			replay_step_max = drawed_point-1;
			replay_time = 0.0f;
			replay_time_max = 0.1f*drawed_point;
			// analysis my_statistics
			if(myship_identify==1){
				int myshipfire_num,enemyshipfire_num,myshiphit_num,enemyshiphit_num,myshipcritical_num,enemyshipcritical_num;
				float myshipfire_error_distance,enemyshipfire_error_distance;
				myshipfire_num = 0;
				enemyshipfire_num = 0;
				myshiphit_num = 0;
				enemyshiphit_num = 0;
				myshipcritical_num = 0;
				enemyshipcritical_num = 0;
				myshipfire_error_distance = 0.0f;
				enemyshipfire_error_distance = 0.0f;
				
				// The micro panel placed here marks the origin of the shell scatter plots.
				// Opponent shells plot around x 1982.7 and the player's around x 2021, so the two
				// plots sit side by side.
				plot_center_z = 1954.0f;
				plot_center_x = 2021.0f;
				plot_center_x = 1982.7f;
				Instantiate(prefab_meichu_micro_panel,new Vector3(plot_center_x,-174.0f,plot_center_z),Quaternion.Euler(0,-180,0));
				for(int i=0;i<HOUDAN_DATA_NUMBER;i++){
					if(h_status_array[i]!=-1){
						// Status 0 counts as an opponent shell and subtracts from the player's HP
						// tally. Any other non-free status counts as a player shell and subtracts
						// from the enemy's tally; each tally is floored at 0.
						if(h_status_array[i]==0){
							enemyshipfire_num++;
							plot_center_x = 1982.7f;
							enemyshipfire_error_distance += h_error_distance_array[i];
							if(h_hit_array[i]==1){
								enemyshiphit_num++;
								// A hit that takes more than 40 HP also counts as critical.
								if(h_HP_array[i]>40.0f){
									enemyshipcritical_num++;
								}
								final_myship_HP -= h_HP_array[i];
								if(final_myship_HP<0.0f){
									final_myship_HP = 0.0f;
								}
							}
						}
						else{
							myshipfire_num++;
							plot_center_x = 2021.0f;
							myshipfire_error_distance += h_error_distance_array[i];
							if(h_hit_array[i]==1){
								myshiphit_num++;
								if(h_HP_array[i]>40.0f){
									myshipcritical_num++;
								}
								final_enemyship_HP -= h_HP_array[i];
								if(final_enemyship_HP<0.0f){
									final_enemyship_HP = 0.0f;
								}
							}
						}
						plot_center_z = 1954.0f;
						if(h_hit_array[i]==0){
							// Misses and hits are plotted at their stored x/y errors divided by 30
							// around the side's centre.
							Instantiate(prefab_hazure_panel,new Vector3(h_x_err_array[i]/30.0f+plot_center_x,-174f,h_y_err_array[i]/30.0f+plot_center_z),Quaternion.Euler(0,-180,0));
						}
						else{
							Instantiate(prefab_meichu_micro_panel,new Vector3(h_x_err_array[i]/30.0f+plot_center_x,-174f,h_y_err_array[i]/30.0f+plot_center_z),Quaternion.Euler(0,-180,0));
						}
					}
				}
				ui_text_mystatistics.enabled = true;
				ui_text_enemystatistics.enabled = true;
				// A zero shell count is raised to 1 so the divisions below are defined. This same
				// variable is shown and later added to gamegod_fire_num.
				if(myshipfire_num==0){
					myshipfire_num = 1;
				}
				// Stored errors are already doubled by Houdan_data_push and are doubled again
				// here. For example, raw errors 10 and 20 are stored as 20 and 40, giving 60*2/2 =
				// 60.
				myshipfire_error_distance = myshipfire_error_distance*2.0f/myshipfire_num;
				// For example, 3 hits from 12 shells give 25.0 %.
				float hit_rate = 100.0f*myshiphit_num/myshipfire_num;
				float critical_rate = 100.0f*myshipcritical_num/myshipfire_num;
				ui_text_mystatistics.text = "Your Result \n Fire Number= "+myshipfire_num.ToString()+" \n MeanErr= "+myshipfire_error_distance.ToString("F1")+" m \n HitRate= "+hit_rate.ToString("F1")+" % \n CriticalRate= "+critical_rate.ToString("F1")+" %";
				if(enemyshipfire_num==0){
					enemyshipfire_num = 1;
				}
				enemyshipfire_error_distance = enemyshipfire_error_distance*2.0f/enemyshipfire_num;
				hit_rate = 100.0f*enemyshiphit_num/enemyshipfire_num;
				critical_rate = 100.0f*enemyshipcritical_num/enemyshipfire_num;
				ui_text_enemystatistics.text = "Opponent Result \n Fire Number= "+enemyshipfire_num.ToString()+" \n MeanErr= "+enemyshipfire_error_distance.ToString("F1")+" m \n HitRate= "+hit_rate.ToString("F1")+" % \n CriticalRate= "+critical_rate.ToString("F1")+" %";				
				
				// Each ship's final HP is the lower of the value tallied from recorded shells and
				// the ship's live HP (which rams also take), floored at 0.
				if(final_enemyship_HP>g_enemy_battleship.GetComponent<ship_navigate>().ship_HP){
					final_enemyship_HP = g_enemy_battleship.GetComponent<ship_navigate>().ship_HP;
					if(final_enemyship_HP<0.0f){
						final_enemyship_HP = 0.0f;
					}
				}
				if(final_myship_HP>g_my_battleship.GetComponent<ship_navigate>().ship_HP){
					final_myship_HP = g_my_battleship.GetComponent<ship_navigate>().ship_HP;
					if(final_myship_HP<0.0f){
						final_myship_HP = 0.0f;
					}
				}
				temp_battle_num = 0;
				temp_win = 0;
				temp_win_point = 0;
				temp_ko_win = 0;
				temp_draw = 0;
				temp_lose = 0;
				temp_ko_lose = 0;

				// Each 20 HP is worth one point, with truncation: 100 gives 5, 59 gives 2, and 0
				// gives 0.
				my_hp_point = (int)(final_myship_HP/20.0f);
				enemy_hp_point = (int)(final_enemyship_HP/20.0f);
				Debug.Log("my_hp_point, enemy_hp_point = "+my_hp_point.ToString()+"  "+enemy_hp_point.ToString());
				// The result code starts at 0, 100 for a sinking win or 10 for a close decision.
				// The outcome branch below then adds 1 for a win or subtracts 1 for a loss.
				game_manager.gamegod_lastgame_result = 0;
				if(final_enemyship_HP<=0.0f&&final_myship_HP>0.0f){	//enemy_ship_sink,my_ship_Survival
					my_win_bonus_point = 3;
					game_manager.gamegod_kowin_num += 1;
					temp_ko_win = 1;
					// A sinking win stores 100 here and the win branch below adds 1, giving 101.
					// That passes the check against 100 when the
					// battle point is worked out.
					game_manager.gamegod_lastgame_result = 100;
				}
				else if(final_myship_HP<=0.0f&&final_enemyship_HP>0.0f){	//my_ship_sink, enemy_ship_Survival
					my_win_bonus_point = -3;
					game_manager.gamegod_kolose_num += 1;
					temp_ko_lose = 1;
				}
				else if(final_myship_HP<=0.0f&&final_enemyship_HP<=0.0f){	//both_ship_sink
					my_win_bonus_point = 0;
				}
				else{
					// Both ships under 50 with the player ahead gives 10, and the win branch makes
					// it 11, which passes the check against 10 when the battle point is worked
					// out.
					if(final_myship_HP<50.0f&&final_enemyship_HP<50.0f&&my_hp_point>enemy_hp_point){
						game_manager.gamegod_lastgame_result = 10;
					}
				}
				ui_text_gameresult.enabled = true;
				// This branch counts a win whenever the player has more HP points or sank the
				// enemy. The shown text varies by stage level and HP, and can read as a decision
				// loss, while the win counters still rise.
				if(my_hp_point>enemy_hp_point||(final_myship_HP>0.0f&&final_enemyship_HP<=0.0f)){
					my_win_point = 2;
					if(final_myship_HP>0.0f&&final_enemyship_HP<=0.0f){
						ui_text_gameresult.text = "You Win";
						if(game_manager.gamegod_systemlanguage==1){
							ui_text_gameresult.text = "あなたの撃沈勝ち";
						}
						if(game_manager.gamegod_current_stage_level>0){
							game_manager.gamegod_ticket_to_bonus_stage = 72;
						}
					}
					else if(my_hp_point>enemy_hp_point&&game_manager.gamegod_current_stage_level==0){
						ui_text_gameresult.text = "You Win in Decision (only Level1)";
						if(game_manager.gamegod_systemlanguage==1){
							ui_text_gameresult.text = "あなたの判定勝ち ( L1特権 )";
						}
					}
					else if(final_myship_HP<50.0f&&final_enemyship_HP<50.0f){
						ui_text_gameresult.text = "Draw: need to sink in Level 2,3";
						if(game_manager.gamegod_systemlanguage==1){
							ui_text_gameresult.text = "引分け ( L2/3：要撃沈 )";
						}
					}
					else{
						ui_text_gameresult.text = "You Lose in Decision";
						if(game_manager.gamegod_systemlanguage==1){
							ui_text_gameresult.text = "あなたの判定負け";
						}
					}
					temp_win = 1;
					game_manager.gamegod_win_num += 1;
					game_manager.gamegod_lastgame_result += 1;
					game_manager.gamegod_accumlated_my_level += (game_manager.gamegod_my_level+1);
				}
				else if((my_hp_point==enemy_hp_point&&final_myship_HP>0.0f)||(final_myship_HP<=0.0f&&final_enemyship_HP<=0.0f)){
					my_win_point = 0;
					if(game_manager.gamegod_current_stage_level==0||(final_myship_HP<=0.0f&&final_enemyship_HP<=0.0f)){
						ui_text_gameresult.text = "Draw";
						if(game_manager.gamegod_systemlanguage==1){
							ui_text_gameresult.text = "引分け";
						}
					}
					else{
						ui_text_gameresult.text = "You Lose in Decision";
						if(game_manager.gamegod_systemlanguage==1){
							ui_text_gameresult.text = "判定負け ( 消極的 )";
						}
					}
					temp_draw = 1;
					game_manager.gamegod_lastgame_result = game_manager.gamegod_lastgame_result;
					game_manager.gamegod_draw_num += 1;
					game_manager.gamegod_accumlated_my_level += (game_manager.gamegod_my_level);
				}
				else if(my_hp_point<enemy_hp_point||(final_myship_HP<=0.0f&&final_enemyship_HP>0.0f)){
					my_win_point = -2;
					ui_text_gameresult.text = "You Lose";
					if(game_manager.gamegod_systemlanguage==1){
						ui_text_gameresult.text = "あなたの負け";
					}
					temp_lose = 1;
					game_manager.gamegod_lose_num += 1;
					game_manager.gamegod_lastgame_result -= 1;
					if(game_manager.gamegod_current_stage_level>0.0f){
						game_manager.gamegod_accumlated_my_level += (game_manager.gamegod_my_level-1);
					}
				}
				// The +5 and -5 cancel, so the total is outcome points + bonus + my_hp_point -
				// enemy_hp_point. For example, a sinking win at 80 HP against 0 gives 2+3+4-0 = 9,
				// matching the displayed parts 5 + 5 + (-1).
				my_win_total_point = my_win_point+my_win_bonus_point+5-enemy_hp_point-5+my_hp_point;
				temp_win_point = my_win_total_point;
				// Per-level tallies exist here only for stage levels 0, 1 and 2.
				if(game_manager.gamegod_current_stage_level==0){
					game_manager.gamegod_s0_game_num += 1;
					game_manager.gamegod_s0_win_num += temp_win;
					game_manager.gamegod_s0_win_point += temp_win_point;
					game_manager.gamegod_s0_kowin_num += temp_ko_win;
					game_manager.gamegod_s0_draw_num += temp_draw;
					game_manager.gamegod_s0_lose_num += temp_lose;
					game_manager.gamegod_s0_kolose_num += temp_ko_lose;
				}
				else if(game_manager.gamegod_current_stage_level==1){
					game_manager.gamegod_s1_game_num += 1;
					game_manager.gamegod_s1_win_num += temp_win;
					game_manager.gamegod_s1_win_point += temp_win_point;
					game_manager.gamegod_s1_kowin_num += temp_ko_win;
					game_manager.gamegod_s1_draw_num += temp_draw;
					game_manager.gamegod_s1_lose_num += temp_lose;
					game_manager.gamegod_s1_kolose_num += temp_ko_lose;
				}
				else if(game_manager.gamegod_current_stage_level==2){
					game_manager.gamegod_s2_game_num += 1;
					game_manager.gamegod_s2_win_num += temp_win;
					game_manager.gamegod_s2_win_point += temp_win_point;
					game_manager.gamegod_s2_kowin_num += temp_ko_win;
					game_manager.gamegod_s2_draw_num += temp_draw;
					game_manager.gamegod_s2_lose_num += temp_lose;
					game_manager.gamegod_s2_kolose_num += temp_ko_lose;
				}
				
				// Bonus shells are three per positive win point, so 9 points give 27; zero or
				// negative totals give none.
				if(my_win_total_point>0){
					game_manager.gamegod_this_battle_bonus_houdan = my_win_total_point*3;		//default
				}
				else{
					game_manager.gamegod_this_battle_bonus_houdan = 0;
				}
				game_manager.gamegod_this_battle_houdan = g_my_battleship.GetComponent<ship_navigate>().myship_remain_houdan_num;
				game_manager.gamegod_lastgame_win_point = my_win_total_point;
				// Defaults to win points/10, but from player level 1 the result code decides. At
				// level 3, a code of 101 gives 4, 11 gives 3, and a plain win (1) gives 2.
				float get_battle_point = game_manager.gamegod_lastgame_win_point/10.0f;
				if(game_manager.gamegod_my_level>=1){
					if(game_manager.gamegod_lastgame_result>=100){
						get_battle_point = game_manager.gamegod_my_level+1.0f;
					}
					else if(game_manager.gamegod_lastgame_result>=10){
						get_battle_point = game_manager.gamegod_my_level;
					}
					else{
						get_battle_point = game_manager.gamegod_my_level-1.0f;
					}
				}
				ui_text_mywinpoint.enabled = true;
				ui_text_mywinpoint.text = "Your Win Point = "+my_win_total_point.ToString()
					+"\n bonus_point = "+(my_win_point+my_win_bonus_point).ToString()+"\n Opponent Damage = "+(5-enemy_hp_point).ToString()+"\n Your damage = "+(-5+my_hp_point).ToString()
						+"\n \n Bonus Shells = "+game_manager.gamegod_this_battle_bonus_houdan.ToString()+"\n Remained Shells = "+game_manager.gamegod_this_battle_houdan.ToString()
							+"\n \n Obtained Battle Point = "+get_battle_point.ToString("F2");
				game_manager.gamegod_game_num += 1;
				game_manager.gamegod_win_point += my_win_total_point;
				game_manager.gamegod_fire_num += myshipfire_num;
				game_manager.gamegod_hit_num += myshiphit_num;
				game_manager.gamegod_critical_num += myshipcritical_num;
				Debug.Log("Gamemaster: last_battle_result = ");
				Debug.Log(game_manager.gamegod_lastgame_result);
			}
		}
		else{
			// Hiding the map resets both final HPs to 100, so the next showing tallies shell
			// damage from full again.
			linerenderer.enabled = false;
			map_sprite_enable = 0;
			if(myship_identify==1){
				ui_text_mystatistics.enabled = false;
				ui_text_enemystatistics.enabled = false;
				ui_text_mywinpoint.enabled = false;
				ui_text_gameresult.enabled = false;
				final_myship_HP = 100.0f;
				final_enemyship_HP = 100.0f;
			}
		}
		
	}
	
	/// <summary>
	/// Appends one shell record at houdan_data_pointer; once 200 records are stored, further calls
	/// change nothing. The time stamp comes from the current game_time_step, and the error and
	/// distance values are stored doubled.
	/// </summary>
	public void Houdan_data_push(int h_status,int h_time,int h_hit,float h_HP,float h_error_distance,float h_fire_distance,float x_error,float y_error){
		if(houdan_data_pointer<HOUDAN_DATA_NUMBER){
			if(h_status_array[houdan_data_pointer]==-1){
				h_status_array[houdan_data_pointer] = h_status;
				h_time_array[houdan_data_pointer] = game_time_step;
				h_hit_array[houdan_data_pointer] = h_hit;
				h_HP_array[houdan_data_pointer] = h_HP;
				h_error_distance_array[houdan_data_pointer] = h_error_distance*2.0f;
				h_fire_distance_array[houdan_data_pointer] = h_fire_distance*2.0f;
				h_x_err_array[houdan_data_pointer] = x_error*2.0f;
				h_y_err_array[houdan_data_pointer] = y_error*2.0f;
				houdan_data_pointer += 1;
			}
		}
	}
}
