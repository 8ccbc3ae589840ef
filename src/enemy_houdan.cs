/*
 * Flies one shell along a fixed ballistic path from its spawn point and tests each frame whether
 * it has reached its target, terrain or the sea. On the first impact it applies damage, spawns
 * effects, reports the shot to GameMaster and destroys itself. Start picks the target from the
 * stage number in game_manager and from how close the shell spawned to myyamato. Update moves the
 * shell, then runs either the carrier and terrain test or the hull test, and the impact block
 * reads the flags those tests set. Damage goes to ship_navigate.ship_HP or
 * carrier_control.carrier_HP.
 */
using UnityEngine;

public class enemy_houdan : MonoBehaviour {

	public GameObject g_my_battleship;
	public GameObject g_enemy_battleship;
	public GameObject g_fire_target;
	public GameObject g_gamemaster;
	public GameObject g_enemy_houdan_trace;

	public GameObject prefab_deytona_bakuhatu;
	public GameObject prefab_water_pile;
	public GameObject prefab_smoke;

	/// <summary>
	/// Six carriers, looked up by name only when the stage number is above 9; Update tests one of
	/// them per frame.
	/// </summary>
	public GameObject g_carrier_0;
	public GameObject g_carrier_1;
	public GameObject g_carrier_2;
	public GameObject g_carrier_3;
	public GameObject g_carrier_4;
	public GameObject g_carrier_5;

	/// <summary>
	/// Set in Start: 1 when the shell spawned within 100 units of myyamato before stage 20,
	/// otherwise 0. It selects the target and the firing ship, and whether defence items reduce the
	/// damage.
	/// </summary>
	public int myship_identify; //0=enemy,1=my

	//Local
	private float houdan_grabity_down_length;
	private float houdan_fly_time;
	private float gravity_acceleration;
	private float houdan_initial_speed;
	/// <summary>
	/// Position before and after this frame's move; their difference gives the heading the shell
	/// faces.
	/// </summary>
	private Vector3 prev = new Vector3();
	private Vector3 diff = new Vector3();
	/// <summary>
	/// Launch position and direction captured in Start; every position is computed from these and
	/// the total flight time, not stepped from the previous frame.
	/// </summary>
	private Vector3 original_forward;
	private Vector3 original_position;

	/// <summary>
	/// Cleared the first time the impact block runs, so damage and reporting happen once even
	/// though Destroy only takes effect at the end of the frame.
	/// </summary>
	private int one_shot_enable;
	private int one_shot_enable2;
	private int enemy_houdan_trace_active;

	private float initial_fire_distance;
	/// <summary>
	/// Horizontal bearing in degrees from the launch point to the target, used as the zero
	/// reference for the miss offsets sent to GameMaster.
	/// </summary>
	private float initial_y_angle;
	private float error_distance;
	/// <summary>
	/// Damage dealt by this shell; stays 0 when no damage branch runs, such as a terrain-only hit
	/// on a carrier stage.
	/// </summary>
	private float delta_HP;

	private float houdan_energy;
	/// <summary>
	/// Multiplier chosen from flight time at impact; it stays 1.0 until then.
	/// </summary>
	private float distance_damage_factor;

	private float carrier_houdan_distance;

	/// <summary>
	/// 0 on normal stages, 1 for stages 10 to 19 with carriers and terrain, 2 from stage 20; only 1
	/// uses the carrier and terrain tests.
	/// </summary>
	private int bonus_game;
	private int bonus_hit;
	private int bonus_hit_terrain;

	/// <summary>
	/// Set when the hull test succeeds on a stage without carriers.
	/// </summary>
	private int not_bonus_nomal_game_hit;
	/// <summary>
	/// Which carrier Update checks this frame, cycling from 0 to 5.
	/// </summary>
	private int carrier_scan_id;

	private ship_navigate target_ship;
	private ship_navigate firing_ship;
	/// <summary>
	/// Filled only when a carrier test succeeds; the bonus_game 1 damage branch reads it only when
	/// bonus_hit is 1.
	/// </summary>
	public carrier_control hit_carrier_control;


	private GameMaster _gamemaster_class;



	//***********************************************************************************

	// Use this for initialization
	void Start () {
		g_my_battleship = GameObject.Find("myyamato");
		g_enemy_battleship = GameObject.Find("enemyyamato");
		g_fire_target = g_my_battleship.transform.FindChild("fire_target").gameObject;

		if(g_fire_target==null)Debug.Log(g_fire_target.name);
		g_gamemaster = GameObject.Find("GameMaster");
		_gamemaster_class = g_gamemaster.GetComponent<GameMaster>();



		bonus_game=0;
		bonus_hit=0;
		bonus_hit_terrain=0;

		not_bonus_nomal_game_hit=0;
		carrier_scan_id=0;

		// Stage numbers above 9 switch to the carrier stage. From 20, bonus_game becomes 2, which
		// uses the hull test and its own damage values instead of carriers.
		if(game_manager.gamegod_bonus_stage>9){
			bonus_game = 1;
			g_carrier_0 = GameObject.Find("enemy_carrier_1");
			g_carrier_1 = GameObject.Find("enemy_carrier_2");
			g_carrier_2 = GameObject.Find("enemy_carrier_3");
			g_carrier_3 = GameObject.Find("enemy_carrier_4");
			g_carrier_4 = GameObject.Find("enemy_carrier_5");
			g_carrier_5 = GameObject.Find("enemy_carrier_6");

			if(game_manager.gamegod_bonus_stage>=20){
				bonus_game=2;
			}
		}

		myship_identify=0;
		// From stage 20 on every shell aims at the player's ship, wherever it was fired from.
		if((game_manager.gamegod_bonus_stage<20)){
			// Before stage 20 the shell's origin is judged by distance: within 100 units of
			// myyamato means it left the player's ship and aims at enemyyamato.
			if(Vector3.Distance(transform.position,g_my_battleship.transform.position)<100){
				myship_identify=1;
				g_fire_target=g_enemy_battleship;
			}else{
				g_fire_target = g_my_battleship;
				g_enemy_houdan_trace = GameObject.Find("enemy_houdan_trace");
			}
		}else{
			g_fire_target = g_my_battleship;
			g_enemy_houdan_trace = GameObject.Find("enemy_houdan_trace");
		}
		// Measured once at launch and sent unchanged with the report; a shell fired 3000 units
		// from its target reports 3000 here whatever happens later.
		initial_fire_distance = Vector3.Distance(transform.position,g_fire_target.transform.position);
		//↓のQuaternionはEulerAngleを取り出すためのテスト。
		initial_y_angle = Quaternion.LookRotation(g_fire_target.transform.position - transform.position).eulerAngles.y;

		//***********************************************************************************
		houdan_grabity_down_length = 0.0f;
		houdan_fly_time = 0;
		gravity_acceleration = 5.0f;
		houdan_initial_speed =100.0f;
		prev = transform.position;
		one_shot_enable = 1;
		one_shot_enable2 = 1;
		original_position = transform.position;
		original_forward = transform.forward;
		enemy_houdan_trace_active=0;
		distance_damage_factor=1.0f;

		// target_ship takes the damage, while firing_ship supplies houdan_energy_factor.
		target_ship = g_fire_target.GetComponent<ship_navigate>();
		firing_ship = (myship_identify==1 ? g_my_battleship : g_enemy_battleship).GetComponent<ship_navigate>();

	}




	/// <summary>
	/// Each frame the shell moves, runs the hit tests, then runs the impact block if any hit flag
	/// is set or the shell is below y 4.
	/// </summary>
	void Update () {

		//***********************************************************************************
		prev = transform.position;
		houdan_fly_time += Time.deltaTime;
		// With gravity 5 and speed 100, after 2 s the shell is 200 units along original_forward
		// and 0.5*2*2*5 = 10 units lower.
		houdan_grabity_down_length = 0.5f * houdan_fly_time * houdan_fly_time * gravity_acceleration;
		transform.position = original_position + original_forward * houdan_initial_speed * houdan_fly_time;
		transform.position -= new Vector3(0.0f,houdan_grabity_down_length,0.0f);
		diff = transform.position - prev;
		// The near-zero case is skipped so the shell keeps its last heading when it barely moved,
		// such as on a frame with zero deltaTime.
		if (diff.magnitude > 0.0001f) {
			transform.rotation = Quaternion.LookRotation(diff);
		}
		//***********************************************************************************

		error_distance = Vector3.Distance(transform.position,g_fire_target.transform.position);

		if(myship_identify==0 && error_distance<500.0f && one_shot_enable2==1){
			one_shot_enable2=0;
		}

		if(bonus_game==1){//terrainに当たったか
			// Samples terrain height at the shell's x and z, shifted by fixed offsets and divided
			// by the terrain size into normalized coordinates. The height is lowered 50 units
			// before it is compared with the shell.
			float terrain = Terrain.activeTerrain.terrainData.GetInterpolatedHeight(
				(transform.position.x+2117) / Terrain.activeTerrain.terrainData.size.x,
				(transform.position.z+1455) / Terrain.activeTerrain.terrainData.size.z);
			terrain -= 50.0f;
			if(terrain>transform.position.y){
				bonus_hit_terrain=1;
				houdan_initial_speed=0.0f;
			}
			//空母にあたったか判定
			if(carrier_scan_id == 0){
				carrier_houdan_distance = Vector3.Distance(transform.position,g_carrier_0.transform.position);
				if(carrier_houdan_distance<120){
					if(carrier_houdan_distance<20||
					   Vector3.Distance(transform.position,g_carrier_0.transform.position+g_carrier_0.transform.forward*20 )<20||
					   Vector3.Distance(transform.position,g_carrier_0.transform.position-g_carrier_0.transform.forward*20 )<20||
					   Vector3.Distance(transform.position,g_carrier_0.transform.position+g_carrier_0.transform.forward*40 )<20||
					   Vector3.Distance(transform.position,g_carrier_0.transform.position-g_carrier_0.transform.forward*40 )<20||
					   Vector3.Distance(transform.position,g_carrier_0.transform.position+g_carrier_0.transform.forward*60 )<20||
					   Vector3.Distance(transform.position,g_carrier_0.transform.position-g_carrier_0.transform.forward*60 )<20){
						bonus_hit=1;
						g_fire_target=g_carrier_0;
						hit_carrier_control = g_fire_target.GetComponent<carrier_control>();
					}}
			}
			// Same test as carrier 0, applied to each other slot on its own frame.
			if(carrier_scan_id==1){
				carrier_houdan_distance = Vector3.Distance(transform.position,g_carrier_1.transform.position);
				if(carrier_houdan_distance<120){
					if(carrier_houdan_distance<20||
					   Vector3.Distance(transform.position,g_carrier_1.transform.position+g_carrier_1.transform.forward*20 )<20||
					   Vector3.Distance(transform.position,g_carrier_1.transform.position-g_carrier_1.transform.forward*20 )<20||
					   Vector3.Distance(transform.position,g_carrier_1.transform.position+g_carrier_1.transform.forward*40 )<20||
					   Vector3.Distance(transform.position,g_carrier_1.transform.position-g_carrier_1.transform.forward*40 )<20||
					   Vector3.Distance(transform.position,g_carrier_1.transform.position+g_carrier_1.transform.forward*60 )<20||
					   Vector3.Distance(transform.position,g_carrier_1.transform.position-g_carrier_1.transform.forward*60 )<20){
						bonus_hit=1;
						g_fire_target=g_carrier_1;
						hit_carrier_control = g_fire_target.GetComponent<carrier_control>();
					}}
			}
			if(carrier_scan_id==2){
				carrier_houdan_distance = Vector3.Distance(transform.position,g_carrier_2.transform.position);
				if(carrier_houdan_distance<120){
					if(carrier_houdan_distance<20||
					   Vector3.Distance(transform.position,g_carrier_2.transform.position+g_carrier_2.transform.forward*20 )<20||
					   Vector3.Distance(transform.position,g_carrier_2.transform.position-g_carrier_2.transform.forward*20 )<20||
					   Vector3.Distance(transform.position,g_carrier_2.transform.position+g_carrier_2.transform.forward*40 )<20||
					   Vector3.Distance(transform.position,g_carrier_2.transform.position-g_carrier_2.transform.forward*40 )<20||
					   Vector3.Distance(transform.position,g_carrier_2.transform.position+g_carrier_2.transform.forward*60 )<20||
					   Vector3.Distance(transform.position,g_carrier_2.transform.position-g_carrier_2.transform.forward*60 )<20){
						bonus_hit=1;
						g_fire_target=g_carrier_2;
						hit_carrier_control = g_fire_target.GetComponent<carrier_control>();
					}}
			}
			if(carrier_scan_id==3){
				carrier_houdan_distance = Vector3.Distance(transform.position,g_carrier_3.transform.position);
				if(carrier_houdan_distance<120){
					if(carrier_houdan_distance<20||
					   Vector3.Distance(transform.position,g_carrier_3.transform.position+g_carrier_3.transform.forward*20 )<20||
					   Vector3.Distance(transform.position,g_carrier_3.transform.position-g_carrier_3.transform.forward*20 )<20||
					   Vector3.Distance(transform.position,g_carrier_3.transform.position+g_carrier_3.transform.forward*40 )<20||
					   Vector3.Distance(transform.position,g_carrier_3.transform.position-g_carrier_3.transform.forward*40 )<20||
					   Vector3.Distance(transform.position,g_carrier_3.transform.position+g_carrier_3.transform.forward*60 )<20||
					   Vector3.Distance(transform.position,g_carrier_3.transform.position-g_carrier_3.transform.forward*60 )<20){
						bonus_hit=1;
						g_fire_target=g_carrier_3;
						hit_carrier_control = g_fire_target.GetComponent<carrier_control>();
					}}
			}
			if(carrier_scan_id==4){
				carrier_houdan_distance = Vector3.Distance(transform.position,g_carrier_4.transform.position);
				if(carrier_houdan_distance<120){
					if(carrier_houdan_distance<20||
					   Vector3.Distance(transform.position,g_carrier_4.transform.position+g_carrier_4.transform.forward*20 )<20||
					   Vector3.Distance(transform.position,g_carrier_4.transform.position-g_carrier_4.transform.forward*20 )<20||
					   Vector3.Distance(transform.position,g_carrier_4.transform.position+g_carrier_4.transform.forward*40 )<20||
					   Vector3.Distance(transform.position,g_carrier_4.transform.position-g_carrier_4.transform.forward*40 )<20||
					   Vector3.Distance(transform.position,g_carrier_4.transform.position+g_carrier_4.transform.forward*60 )<20||
					   Vector3.Distance(transform.position,g_carrier_4.transform.position-g_carrier_4.transform.forward*60 )<20){
						bonus_hit=1;
						g_fire_target=g_carrier_4;
						hit_carrier_control = g_fire_target.GetComponent<carrier_control>();
					}}
			}
			if(carrier_scan_id==5){
				carrier_houdan_distance = Vector3.Distance(transform.position,g_carrier_5.transform.position);
				if(carrier_houdan_distance<120){
					if(carrier_houdan_distance<20||
					   Vector3.Distance(transform.position,g_carrier_5.transform.position+g_carrier_5.transform.forward*20 )<20||
					   Vector3.Distance(transform.position,g_carrier_5.transform.position-g_carrier_5.transform.forward*20 )<20||
					   Vector3.Distance(transform.position,g_carrier_5.transform.position+g_carrier_5.transform.forward*40 )<20||
					   Vector3.Distance(transform.position,g_carrier_5.transform.position-g_carrier_5.transform.forward*40 )<20||
					   Vector3.Distance(transform.position,g_carrier_5.transform.position+g_carrier_5.transform.forward*60 )<20||
					   Vector3.Distance(transform.position,g_carrier_5.transform.position-g_carrier_5.transform.forward*60 )<20){
						bonus_hit=1;
						g_fire_target=g_carrier_5;
						hit_carrier_control = g_fire_target.GetComponent<carrier_control>();
					}}
			}
			// Wraps after 5, so each carrier is tested every sixth frame.
			carrier_scan_id++;
			if(carrier_scan_id>5){
				carrier_scan_id=0;
			}



		}else{
			// A hit needs more than 1 s of flight and a coarse distance under 60. The shell must
			// then be within 10 of the target centre or within 7 of points 7, 14 and 21 units
			// ahead or astern, a zone from 28 ahead to 28 astern.
			if(error_distance<60.0f && houdan_fly_time>1.0f){
				if(error_distance<10.0f||
				   Vector3.Distance(transform.position,g_fire_target.transform.position+g_fire_target.transform.forward*7 )<7||
				   Vector3.Distance(transform.position,g_fire_target.transform.position-g_fire_target.transform.forward*7 )<7||
				   Vector3.Distance(transform.position,g_fire_target.transform.position+g_fire_target.transform.forward*14 )<7||
				   Vector3.Distance(transform.position,g_fire_target.transform.position-g_fire_target.transform.forward*14 )<7||
				   Vector3.Distance(transform.position,g_fire_target.transform.position+g_fire_target.transform.forward*21 )<7||
				   Vector3.Distance(transform.position,g_fire_target.transform.position-g_fire_target.transform.forward*21 )<7){
					not_bonus_nomal_game_hit=1;
				}
			}
		}



		//***********************************************************************************
		if(not_bonus_nomal_game_hit==1||bonus_hit==1||bonus_hit_terrain==1||transform.position.y<4.0f){


			// Any hit flag or a height under 4 leads here, and one_shot_enable lets the damage and
			// report run only once.
			if(one_shot_enable!=0){
				one_shot_enable=0;
				// Only an impact above y 4 while the target's gametime_over is not 1 explodes. A
				// sea drop, or any impact after time runs out, takes the splash branch with no
				// damage.
				if((transform.position.y>4.0f)&&(target_ship.gametime_over!=1)){//普段はOKだが、制限時間終了時には弾着しない。


					// Flight-time scaling: 2 s gives -0.6+2.6 = 2.0 and 6 s gives 0.8; from 7 s to
					// just under 13 s it is 0.45. At 20 s it is 0.192*20-2 = 1.84, and from 40 s
					// it is 5.0.
					if(houdan_fly_time<7.0f){
						distance_damage_factor = -0.3f*houdan_fly_time+2.6f;
					}else{
						if(houdan_fly_time<13.0f){
							distance_damage_factor = 0.45f;
						}else{
							if(houdan_fly_time<40.0f){
								distance_damage_factor = 0.192f*houdan_fly_time-2.0f;
							}else{
								distance_damage_factor = 5.0f;
							}
						}
					}

					//***********************************************************************************
					Instantiate(prefab_deytona_bakuhatu,
					            transform.position+new Vector3(0,-10.0f,0),
					            Quaternion.LookRotation(new Vector3(transform.position.x, 1000000,transform.position.z)));
					//***********************************************************************************
					GameObject smoke = (GameObject)Instantiate(prefab_smoke,
					            transform.position+new Vector3(0,-10.0f,0),
					            Quaternion.LookRotation(new Vector3(0,1000,0)));//被害が少ないほうのデフォルト

					// Parented to the target so the smoke moves with the ship or carrier it hit. Smoke
					// on terrain alone stays where it is.
					bool terrain_only_hit = bonus_hit_terrain==1&&bonus_hit==0;
					if(!terrain_only_hit){
						smoke.transform.parent = g_fire_target.transform;
					}



					// Normal-stage damage has a base of 60 inside 22 units of the target centre
					// and 10 outside. It is scaled by a random 0..1, the firing ship's
					// houdan_energy_factor and distance_damage_factor; for example 60*0.5*1*2.0 =
					// 60.
					if(bonus_game==0){
						if(Vector3.Distance(transform.position,g_fire_target.transform.position)<22.0f){//20mで届いてない。
							//   exploid_radius = 21.66
							delta_HP = 60.0f*Random.value*firing_ship.houdan_energy_factor*distance_damage_factor;
							// These reductions apply only to shells aimed at the player's ship and
							// they stack: all three leave 0.7*0.7*0.7 = 0.343 of the damage, so 60
							// becomes about 20.6.
							if(game_manager.gamegod_bougyo_up1==1 && myship_identify==0){ //もし、DEFアイテムを所持していれば、30％自ダメージを減らす.
								delta_HP*=0.7f;
							}
							if(game_manager.gamegod_bougyo_up2==1 && myship_identify==0){ //もし、DEFアイテムを所持していれば、30％自ダメージを減らす.
								delta_HP*=0.7f;
							}
							if(game_manager.gamegod_ads_privilege3==72 && myship_identify==0){ //もし、DEFアイテムを所持していれば、30％自ダメージを減らす.
								delta_HP*=0.7f;
							}
							// This replaces the value after the reductions, so they have no effect
							// while the flag is on.
							if(game_manager.gamegod_debug_bigdamage==1){
								delta_HP=600.0f*Random.value;
							}
							// The player's ship keeps its HP here, but delta_HP is still reported
							// to GameMaster.
							if(game_manager.gamegod_debug_mynodamage==1 && myship_identify==0){
								target_ship.ship_HP=target_ship.ship_HP;
							}else{
								target_ship.ship_HP -=  delta_HP;
							}
						}else{
							delta_HP = 10.0f*Random.value*firing_ship.houdan_energy_factor*distance_damage_factor;
							if(game_manager.gamegod_bougyo_up1==1 && myship_identify==0){ //もし、DEFアイテム所時は、30%ダメージを減らす.
								delta_HP*=0.7f;
							}
							if(game_manager.gamegod_bougyo_up2==1 && myship_identify==0){ //もし、DEFアイテム所時は、30%ダメージを減らす.
								delta_HP*=0.7f;
							}
							if(game_manager.gamegod_ads_privilege3==72 && myship_identify==0){ //もし、DEFアイテムを所持していれば、30％自ダメージを減らす.
								delta_HP*=0.7f;
							}
							if(game_manager.gamegod_debug_bigdamage==1){
								delta_HP=100.0f*Random.value;
							}
							if(game_manager.gamegod_debug_mynodamage==1 && myship_identify==0){
								target_ship.ship_HP=target_ship.ship_HP;
							}else{
								target_ship.ship_HP -=  delta_HP;
							}



							//もし弾着が船尾付近(z-65)の半径17mなら、確率で舵やスクリューを故障させる。ＤＥＦアイテム所時は、70％現象。
							if( Vector3.Distance( transform.position , g_fire_target.transform.position-g_fire_target.transform.forward*65 ) < 17 && game_manager.gamegod_bougyo_up2!=1){ //DEF2ならノーダメージ。
								// A point 65 behind the centre is at least 48 from it, so this
								// check is only reached on near misses. Steering and screw
								// failures are drawn separately, 5% each without DEF1.
								if(game_manager.gamegod_bougyo_up1!=1){
									if(Random.value<0.05f)	target_ship.ship_steering_factor=0.1f; //楫取り故障
									if(Random.value>0.95f)	target_ship.ship_screw_factor=0.1f;//スクリュー故障
								}else{
									if(Random.value<0.015f)	target_ship.ship_steering_factor=0.1f; //DEF1の時は1.5％
									if(Random.value>0.985f)	target_ship.ship_screw_factor=0.1f;
								}
							}
						}
					}else if(bonus_game==1){//特別アイテムゲーム20180524
						// A terrain-only impact skips damage, so the report carries delta_HP 0.
						if(bonus_hit==1){
							// Carrier damage has no item, energy or flight-time scaling: up to 120
							// within 22 units and up to 50 otherwise.
							if(Vector3.Distance(transform.position,g_fire_target.transform.position)<22.0f){
								//   exploid_radius = 21.66f
								delta_HP = 120.0f*Random.value;
								hit_carrier_control.carrier_HP-=delta_HP;
							}else{
								delta_HP = 50.0f*Random.value;
								hit_carrier_control.carrier_HP-=delta_HP;
							}
						}
					}else if(not_bonus_nomal_game_hit==1){//試合数が少ない連戦(2018/09/15)20180914-2130
						// Reached on bonus_game 2 hull hits: up to 140 within 10 units of the
						// centre, else up to 80, with no defence reduction.
						if(Vector3.Distance(transform.position,g_fire_target.transform.position)<10.0f){
							delta_HP = 140.0f*Random.value;
							target_ship.ship_HP-=delta_HP;
						}else{
							delta_HP = 80.0f*Random.value;
							target_ship.ship_HP-=delta_HP;
						}
					}

					//走行露営の中央で角度45°に弾着した時、CENTERは発射点の真横であり、STARTからTARGETに向かう方向をZ軸にすると、
					//発射点は(0,0)、弾着点は(150,150)となる。x-x0がright_left_distanceだから0-150。よって、-150.y-y0がup_down_distanceだから0-150=-150だから、
					//right_left_distance = (error_distance) cos(θ)　up_down_distance = (error_distance)sin(θ)
					//整理すると、　right_left_distance = (error_distance) cos(θi-θf)、　up_down_distance = (error_distance)sin(θi-θf)
					//         　　right_left_distance = -1 * (error_distance) cos(θf-θi)、　up_down_distance = -1 * (error_distance)sin(θf-θi)



					// Measured again, since a carrier hit above has made the carrier the target.
					error_distance = Vector3.Distance(transform.position,g_fire_target.transform.position);
					// The angle is the change in bearing to the target since launch. With no
					// change, a shell 30 units off gives right_left -30 and up_down 0; a 90-degree
					// change gives about 0 and -30.
					float right_left_distance =  -1.0f * error_distance * Mathf.Cos((Quaternion.LookRotation(g_fire_target.transform.position - transform.position).eulerAngles.y-initial_y_angle)*3.1415f/180.0f);
					float up_down_distance =  -1.0f * error_distance * Mathf.Sin((Quaternion.LookRotation(g_fire_target.transform.position - transform.position).eulerAngles.y-initial_y_angle)*3.1415f/180.0f);
					// The third argument is 1 for an impact on a target and 0 for a water splash or
					// a hit on terrain alone.
					_gamemaster_class.Houdan_data_push(myship_identify,20,terrain_only_hit?0:1,delta_HP,error_distance,initial_fire_distance,right_left_distance,up_down_distance);

					bonus_hit=0;
					not_bonus_nomal_game_hit=0;

					//***********************************************************************************
				}else{//海面に当たった場合

					//海中に飛んだらダメージ無し。ゲームマスタにデータ送るだけ。水しぶきｐosは海面に固定。
					Instantiate(prefab_water_pile,
					            transform.position+new Vector3(0,3.0f,0),
					            Quaternion.LookRotation(new Vector3(transform.position.x, 1000000,transform.position.z)));
					// A splash still reports miss offsets, computed the same way against the
					// current target.
					delta_HP=0.0f;
					float right_left_distance =  -1.0f * error_distance * Mathf.Cos((Quaternion.LookRotation(g_fire_target.transform.position - transform.position).eulerAngles.y-initial_y_angle)*3.1415f/180.0f);
					float up_down_distance =  -1.0f * error_distance * Mathf.Sin((Quaternion.LookRotation(g_fire_target.transform.position - transform.position).eulerAngles.y-initial_y_angle)*3.1415f/180.0f);
					_gamemaster_class.Houdan_data_push(myship_identify,20,0,delta_HP,error_distance,initial_fire_distance,right_left_distance,up_down_distance);

				}//海面に弾着した場合　処理終わり




				Destroy(gameObject);// これで死ぬのでDetectCollisionはコール「されない」
			}
		}
	}

}
