/*
 * Moves one torpedo from launch to impact. It arcs through the air and settles to a fixed running
 * depth, tests one of eight named enemy ships each frame, and on contact spawns effects and
 * subtracts random damage from that ship's carrier_control. Start must run first, because it finds
 * the player ship, the shared trace object and all eight ships by name and stores them in fields
 * that Update uses every frame. Update is a state machine: the torpedo flies until its y falls to
 * water level plus 0.2, then travels underwater while hit_enable is 1. A detection within two
 * seconds of launch deals no damage and only sets a warning timer on the player ship.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class topedo_control : MonoBehaviour {

	//value
	public GameObject g_user_battleship;
	/// <summary>
	/// A single scene object found by name; each torpedo's Start reparents it to itself, so it
	/// follows whichever torpedo started last.
	/// </summary>
	public GameObject g_enemy_houdan_trace;						///  2019_02_09 追加
	//prefab
	public GameObject prefab_water_trail;
	public GameObject prefab_water_pile;
	public GameObject prefab_explosion;
	public GameObject prefab_smoke;
	//scene
	public GameObject g_carrier_0;
	public GameObject g_carrier_1;
	public GameObject g_carrier_2;
	public GameObject g_carrier_3;
	public GameObject g_carrier_4;
	public GameObject g_carrier_5;
	public GameObject g_carrier_6;
	public GameObject g_carrier_7;
	public GameObject g_fire_target;
	/// <summary>
	/// Set together with g_fire_target by the ship scan, and read only when a detection turns into
	/// damage.
	/// </summary>
	public carrier_control hit_carrier_control;

	/// <summary>
	/// Seconds since Start, air time included; it drives both the fall speed and the two-second
	/// arming check.
	/// </summary>
	float topedo_all_time;
	float move_speed_horizontal;
	float move_speed_vertical;
	/// <summary>
	/// Surface height: above water_level + 0.2 the torpedo counts as airborne, and underwater it is
	/// held no higher than water_level - 0.2.
	/// </summary>
	float water_level;
	float move_speed_in_water;
	float gravity_acceleration;
	/// <summary>
	/// Counts only time spent in the water; past 90 seconds the torpedo removes itself.
	/// </summary>
	float water_in_timer;
	float direction_x;
	float direction_z;
	float carrier_houdan_distance;
	float delta_HP;
	/// <summary>
	/// Launch height, which seeds current_depth; in the water current_depth then climbs 2 units per
	/// second, capped at water_level - 0.2.
	/// </summary>
	float origin_depth;
	float current_depth;

	/// <summary>
	/// Stays 1 until the water trail has been spawned, so the trail is created on the first
	/// in-water frame only.
	/// </summary>
	int water_in_once_ena;
	/// <summary>
	/// Stays 1 while the torpedo can still move and detect; the first detection clears it, which
	/// also stops the underwater motion.
	/// </summary>
	int hit_enable;
	/// <summary>
	/// Set to 1 once Start has attached the trace; every later detach checks it first.
	/// </summary>
	int enemy_houdan_trace_enable;					///  2019_02_09 追加
	int bonus_game;
	/// <summary>
	/// Stays 0 until a scan detects a ship, then is 1 for ships 0 to 4 and 2 for ships 5 to 7; it
	/// is never reset, and later scans may overwrite it.
	/// </summary>
	int bonus_hit;
	int bonus_hit_terrain;
	int not_bonus_nomal_game_hit=0;
	/// <summary>
	/// Index of the single ship tested this frame, cycling from 0 to 7.
	/// </summary>
	int carrier_scan_id=0;
	int one_shot_enable;

	/////////////////////////////////////////////
	///////////  START
	////////////////////////////////////////////
	void Start () {

		// Update uses these fields without null checks, so each named object must exist when the
		// torpedo is created.
		g_user_battleship = GameObject.Find("myyamato");

		//初期化
		topedo_all_time=0.0f;
		move_speed_horizontal=30.0f;
		move_speed_vertical=0.0f;
		water_level=4.0f;
		move_speed_in_water=15.0f;

		//2017_05_28 スペシャルスプーンアイテムを買ったら　少し魚雷速度強化
		if(game_manager.gamegod_ads_privilege3==72)		// 魚雷速度
		{
			// Raises the underwater speed from 15 to 19.5 units per second.
			move_speed_in_water *= 1.3f;	
		}

		gravity_acceleration=5.0f;
		water_in_once_ena=1;
		water_in_timer=0.0f;
		hit_enable=1;
		
		enemy_houdan_trace_enable=0;
		g_enemy_houdan_trace = GameObject.Find("enemy_houdan_trace");
				//親子関係を結ぶ
		g_enemy_houdan_trace.transform.parent = this.transform;
		// Placing the trace at the torpedo's origin with the same rotation makes it move with the
		// torpedo from here on.
		g_enemy_houdan_trace.transform.localPosition = new Vector3(0f,0f,0f);
		g_enemy_houdan_trace.transform.rotation = this.transform.rotation;
		enemy_houdan_trace_enable=1;

		// Ships 0 to 4 get the wide detection zone and ships 5 to 7 the narrow one in Update, so
		// this order decides which zone a ship gets.
		g_carrier_0 = GameObject.Find ("enemy_carrier_1");
		g_carrier_1 = GameObject.Find ("enemy_carrier_2");
		g_carrier_2 = GameObject.Find ("enemy_carrier_3");
		g_carrier_3 = GameObject.Find ("enemy_carrier_4");
		g_carrier_4 = GameObject.Find ("enemy_carrier_5");
		g_carrier_5 = GameObject.Find ("enemy_carrier_6");
		g_carrier_6 = GameObject.Find ("enemy_carrier_7");
		g_carrier_7 = GameObject.Find ("enemy_carrier_8");

		bonus_game=1;
		bonus_hit=0;
		bonus_hit_terrain=0;
		carrier_scan_id=0;
		one_shot_enable=1;

		origin_depth = transform.position.y;
		current_depth = origin_depth;
	}	///////  Start


	/////////////////////////////////////////////
	///////////  UPDATE
	////////////////////////////////////////////
	void Update () {
		topedo_all_time+=Time.deltaTime;

		//もし空中にいたら
		if(transform.position.y > water_level+0.2f){

			// Horizontal speed stays at 30, while the downward term grows with total time: the
			// fall speed is 5 units/s after 1 s and 10 after 2 s.
			transform.position += transform.forward * move_speed_horizontal * Time.deltaTime + new Vector3(0, -topedo_all_time*gravity_acceleration*Time.deltaTime, 0);

			//水平を向ける
			transform.LookAt(transform.position + new Vector3(transform.forward.x, 0, transform.forward.z));

		}	////  if
		else{		//もし海の中にいたら

			//水中エフェクトを発生させる
			if(water_in_once_ena==1){
				water_in_once_ena=0;
				GameObject water_trail = (GameObject)Instantiate(prefab_water_trail,transform.position,transform.rotation);
				//親子関係を結ぶ
				water_trail.transform.parent = this.transform;
				// The local offset is set after parenting, so the trail sits 5.5 units above the
				// torpedo and moves with it.
				water_trail.transform.localPosition = new Vector3(0,5.5f,0);
			}	////  if

			//エンジンを動かす
			if(hit_enable==1){

				// Example: launched at y 0, the depth reaches the 3.8 cap after 1.9 s; launched
				// above 3.8, it is clamped to 3.8 on the first in-water frame, so the torpedo
				// snaps to that depth.
				current_depth += Time.deltaTime * 2f;
				if (current_depth > water_level - 0.2f)
				{
					current_depth = water_level - 0.2f;
				}
				// Forward motion may have a vertical part, so the next line replaces y with the
				// tracked depth.
				transform.position += transform.forward * move_speed_in_water * Time.deltaTime;
				transform.position = new Vector3(transform.position.x, current_depth, transform.position.z);
			}	////  if

			//水中を泳ぐ時間
			water_in_timer+=Time.deltaTime;
			if(water_in_timer>90.0f){
				//追跡トレースもろとも削除
				if(enemy_houdan_trace_enable==1 && GameObject.Find ("enemy_houdan_trace").transform.IsChildOf(this.transform)){
					g_enemy_houdan_trace.transform.parent=null;
					// Detaching before Destroy keeps the trace from being destroyed along with
					// this torpedo's children; it is parked far below the scene instead.
					g_enemy_houdan_trace.transform.position = new Vector3(0, -10000f, 0);
				}
				// Destroy takes effect at the end of the frame, so the scan and hit checks below
				// still run this frame.
				Destroy(this.gameObject);
			}	////  if


			////輪形陣なのでスキャンをずらす
			if(carrier_scan_id==0){
				// Only one ship is tested per frame, so each ship is checked every eighth in-water
				// frame.
				carrier_houdan_distance=Vector3.Distance(this.transform.position,g_carrier_0.transform.position);
				// A 120-unit distance check comes first. Only then are the seven 20-unit spheres
				// along the ship's forward axis tested, at offsets 0, ±20, ±40 and ±60, which
				// cover a strip about 160 long and 40 wide.
				if(carrier_houdan_distance<120.0f){
					if(carrier_houdan_distance<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_0.transform.position+g_carrier_0.transform.forward*20.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_0.transform.position-g_carrier_0.transform.forward*20.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_0.transform.position+g_carrier_0.transform.forward*40.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_0.transform.position-g_carrier_0.transform.forward*40.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_0.transform.position+g_carrier_0.transform.forward*60.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_0.transform.position-g_carrier_0.transform.forward*60.0f)<20.0f	){

						// The scan runs even after hit_enable is cleared, but the hit block below
						// then ignores its result.
						bonus_hit=1;
						g_fire_target = g_carrier_0;
						hit_carrier_control=g_fire_target.GetComponent<carrier_control>();
					}
				}
			}	////  if
			if(carrier_scan_id==1){
				carrier_houdan_distance=Vector3.Distance(this.transform.position,g_carrier_1.transform.position);
				if(carrier_houdan_distance<120.0f){
					if(carrier_houdan_distance<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_1.transform.position+g_carrier_1.transform.forward*20.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_1.transform.position-g_carrier_1.transform.forward*20.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_1.transform.position+g_carrier_1.transform.forward*40.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_1.transform.position-g_carrier_1.transform.forward*40.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_1.transform.position+g_carrier_1.transform.forward*60.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_1.transform.position-g_carrier_1.transform.forward*60.0f)<20.0f	){

						bonus_hit=1;
						g_fire_target = g_carrier_1;
						hit_carrier_control=g_fire_target.GetComponent<carrier_control>();
					}
				}
			}	////  if
			if(carrier_scan_id==2){
				carrier_houdan_distance=Vector3.Distance(this.transform.position,g_carrier_2.transform.position);
				if(carrier_houdan_distance<120.0f){
					if(carrier_houdan_distance<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_2.transform.position+g_carrier_2.transform.forward*20.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_2.transform.position-g_carrier_2.transform.forward*20.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_2.transform.position+g_carrier_2.transform.forward*40.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_2.transform.position-g_carrier_2.transform.forward*40.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_2.transform.position+g_carrier_2.transform.forward*60.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_2.transform.position-g_carrier_2.transform.forward*60.0f)<20.0f	){

						bonus_hit=1;
						g_fire_target = g_carrier_2;
						hit_carrier_control=g_fire_target.GetComponent<carrier_control>();
					}
				}
			}	////  if
			if(carrier_scan_id==3){
				carrier_houdan_distance=Vector3.Distance(this.transform.position,g_carrier_3.transform.position);
				if(carrier_houdan_distance<120.0f){
					if(carrier_houdan_distance<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_3.transform.position+g_carrier_3.transform.forward*20.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_3.transform.position-g_carrier_3.transform.forward*20.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_3.transform.position+g_carrier_3.transform.forward*40.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_3.transform.position-g_carrier_3.transform.forward*40.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_3.transform.position+g_carrier_3.transform.forward*60.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_3.transform.position-g_carrier_3.transform.forward*60.0f)<20.0f	){

						bonus_hit=1;
						g_fire_target = g_carrier_3;
						hit_carrier_control=g_fire_target.GetComponent<carrier_control>();
					}
				}
			}	////  if
			if(carrier_scan_id==4){
				carrier_houdan_distance=Vector3.Distance(this.transform.position,g_carrier_4.transform.position);
				if(carrier_houdan_distance<120.0f){
					if(carrier_houdan_distance<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_4.transform.position+g_carrier_4.transform.forward*20.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_4.transform.position-g_carrier_4.transform.forward*20.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_4.transform.position+g_carrier_4.transform.forward*40.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_4.transform.position-g_carrier_4.transform.forward*40.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_4.transform.position+g_carrier_4.transform.forward*60.0f)<20.0f ||
						Vector3.Distance(this.transform.position,g_carrier_4.transform.position-g_carrier_4.transform.forward*60.0f)<20.0f	){

						bonus_hit=1;
						g_fire_target = g_carrier_4;
						hit_carrier_control=g_fire_target.GetComponent<carrier_control>();
					}
				}
			}	////  if
			////護衛なのでスキャンをずらす
			if(carrier_scan_id==5){
				// Ships 5 to 7 use a tighter test: an 80-unit distance check, then 10-unit spheres
				// at 0, ±10, ±20 and ±30, a strip about 80 long and 20 wide, and a hit sets
				// bonus_hit to 2.
				carrier_houdan_distance=Vector3.Distance(this.transform.position,g_carrier_5.transform.position);
				if(carrier_houdan_distance<80.0f){
					if(carrier_houdan_distance<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_5.transform.position+g_carrier_5.transform.forward*10.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_5.transform.position-g_carrier_5.transform.forward*10.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_5.transform.position+g_carrier_5.transform.forward*20.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_5.transform.position-g_carrier_5.transform.forward*20.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_5.transform.position+g_carrier_5.transform.forward*30.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_5.transform.position-g_carrier_5.transform.forward*30.0f)<10.0f	){

						bonus_hit=2;
						g_fire_target = g_carrier_5;
						hit_carrier_control=g_fire_target.GetComponent<carrier_control>();
					}
				}
			}	////  if
			if(carrier_scan_id==6){
				carrier_houdan_distance=Vector3.Distance(this.transform.position,g_carrier_6.transform.position);
				if(carrier_houdan_distance<80.0f){
					if(carrier_houdan_distance<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_6.transform.position+g_carrier_6.transform.forward*10.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_6.transform.position-g_carrier_6.transform.forward*10.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_6.transform.position+g_carrier_6.transform.forward*20.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_6.transform.position-g_carrier_6.transform.forward*20.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_6.transform.position+g_carrier_6.transform.forward*30.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_6.transform.position-g_carrier_6.transform.forward*30.0f)<10.0f	){

						bonus_hit=2;
						g_fire_target = g_carrier_6;
						hit_carrier_control=g_fire_target.GetComponent<carrier_control>();
					}
				}
			}	////  if
			if(carrier_scan_id==7){
				carrier_houdan_distance=Vector3.Distance(this.transform.position,g_carrier_7.transform.position);
				if(carrier_houdan_distance<80.0f){
					if(carrier_houdan_distance<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_7.transform.position+g_carrier_7.transform.forward*10.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_7.transform.position-g_carrier_7.transform.forward*10.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_7.transform.position+g_carrier_7.transform.forward*20.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_7.transform.position-g_carrier_7.transform.forward*20.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_7.transform.position+g_carrier_7.transform.forward*30.0f)<10.0f ||
						Vector3.Distance(this.transform.position,g_carrier_7.transform.position-g_carrier_7.transform.forward*30.0f)<10.0f	){

						bonus_hit=2;
						g_fire_target = g_carrier_7;
						hit_carrier_control=g_fire_target.GetComponent<carrier_control>();
					}
				}
			}	////  if
			// Wraps after 7 so the sweep restarts at ship 0.
			carrier_scan_id++;
			if(carrier_scan_id>7){
				carrier_scan_id=0;
			}	////  if


			////ヒットゾーン突入
			if(hit_enable==1){
				// Arming check: detections after 2 s deal damage, and earlier ones only trigger a
				// warning.
				if(topedo_all_time>2.0f){
					if(bonus_hit==1|| bonus_hit==2){

						// Clearing this first stops the underwater movement and keeps this block
						// from running again.
						hit_enable=0;

						//エフェクトインスタンス化
						Instantiate(prefab_explosion, transform.position+new Vector3(0.0f,-10.0f,0), Quaternion.LookRotation(new Vector3(transform.position.x,1000000.0f,transform.position.z)));
						Instantiate(prefab_water_pile, transform.position+new Vector3(0.0f,3.0f,0), Quaternion.LookRotation(new Vector3(transform.position.x,1000000.0f,transform.position.z)));

						//敵艦にヒット
						if(bonus_hit==1){
							// Within 22 units of the ship's center counts as a close hit, which
							// uses the larger damage range.
							if(Vector3.Distance(transform.position,g_fire_target.transform.position)<22.0f){
								// Random.value lies in [0,1]; for example, 0.5 gives 60 damage, or
								// 96 with the 1.6 multiplier.
								delta_HP=120.0f*Random.value;
								//2017_05_28 スペシャルスプーンアイテムを買ったら　少し魚雷威力強化
								if(game_manager.gamegod_ads_privilege3==72)		// 魚雷威力
								{
									delta_HP *= 1.6f;	
								}
								// Subtracts straight from the ship's HP field; nothing here stops
								// it from going below zero.
								hit_carrier_control.carrier_HP-=delta_HP;
							}
							else{
								delta_HP=50.0f*Random.value;
								//2017_05_28 スペシャルスプーンアイテムを買ったら　少し魚雷威力強化
								if(game_manager.gamegod_ads_privilege3==72)		// 魚雷威力
								{
									delta_HP *= 1.6f;	
								}
								hit_carrier_control.carrier_HP-=delta_HP;
							}
						}
						else if(bonus_hit==2){
							if(Vector3.Distance(transform.position,g_fire_target.transform.position)<22.0f){
								// Ships 5 to 7 take more damage: up to 180 on a close hit and up
								// to 120 otherwise, each times 1.6 under the same check.
								delta_HP=180.0f*Random.value;
								//2017_05_28 スペシャルスプーンアイテムを買ったら　少し魚雷威力強化
								if(game_manager.gamegod_ads_privilege3==72)		// 魚雷威力
								{
									delta_HP *= 1.6f;	
								}
								hit_carrier_control.carrier_HP-=delta_HP;
							}
							else{
								delta_HP=120.0f*Random.value;
								//2017_05_28 スペシャルスプーンアイテムを買ったら　少し魚雷威力強化
								if(game_manager.gamegod_ads_privilege3==72)		// 魚雷威力
								{
									delta_HP *= 1.6f;	
								}
								hit_carrier_control.carrier_HP-=delta_HP;
							}
						}

						// 2019_02_09
						//追跡トレースもろとも削除
						if(enemy_houdan_trace_enable==1 && GameObject.Find ("enemy_houdan_trace").transform.IsChildOf(this.transform)){
							// Detaching now keeps the trace from being destroyed with the torpedo
							// ten seconds later.
							g_enemy_houdan_trace.transform.parent=null;
							g_enemy_houdan_trace.transform.position = new Vector3(0, -10000f, 0);
						}

						//ヒットしたら爆発させて消す
						Destroy(this.gameObject,10.0f);

					}	////  if
				}	////  if
				else{
					// A detection before arming deals no damage and spawns no explosion, only a
					// water pile and a five-second warning timer.
					if(bonus_hit==1|| bonus_hit==2){

						hit_enable=0;

						// The player ship found in Start must carry ship_navigate.
						g_user_battleship.GetComponent<ship_navigate>().too_short_range_info_timer=5.0f;		///  情報文字列

						//エフェクトインスタンス化
						Instantiate(prefab_water_pile, transform.position+new Vector3(0.0f,3.0f,0), Quaternion.LookRotation(new Vector3(transform.position.x,1000000.0f,transform.position.z)));

						// 2019_02_09
						//追跡トレースもろとも削除
						if(enemy_houdan_trace_enable==1 && GameObject.Find ("enemy_houdan_trace").transform.IsChildOf(this.transform)){
							g_enemy_houdan_trace.transform.parent=null;
							g_enemy_houdan_trace.transform.position = new Vector3(0, -10000f, 0);
						}

						//ヒットしたら消す
						Destroy(this.gameObject,10.0f);

					}	////  if
				}	////  else
			}	////  if

		}	////  else

	}	//////  Update
}
