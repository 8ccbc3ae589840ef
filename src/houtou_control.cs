/*
 * Aims and fires one main-gun turret placed as a child of a ship that carries ship_navigate. Start
 * checks whether the parent is named "myyamato" to tell the player ship from enemies, picks the
 * target object, sets shell counts and classes the turret as first, second or rear from its local
 * z. Each Update points the turret at the target and reads decimal failure digits from the parent
 * ship. Inside the turret's arc it counts down a 3-second reload, then works out lead, random
 * spread and barrel elevation and spawns muzzle-flash and shell objects. Outside the arc it swings
 * to a scaled yaw, and a failed turret is tilted at random once and then no longer aims or fires.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

//主砲のscript
//yamatoの場合はそれぞれのscriptが独立していて、game masterとは疎結合
//iowaの場合はyamatoと構造が異なる。動作としては、結果的に「どのタイミングで動くか」「砲弾からの当たり判定はどのように動くか」は同じになる

public class houtou_control : MonoBehaviour {
    /// <summary>
    /// Start sets each turret's first shell count from these; the counts used in battle then come
    /// from ship_navigate.
    /// </summary>
    public const int MY_HOUDAN_NUMBER_PER_CANON = 5; //各主砲あたり5発しか使えない
    public const int ENEMY_HOUDAN_NUMBER_PER_CANON = 30; //敵の砲弾は30発
    public const int ENEMY_HOUDAN_NUMBER_UP_PER_CANON = 50; //3人交代でボナ島の戦いにあたるため50発に設定
    /// <summary>
    /// Each spread term is this value times (0.5 − random) times triple_gun_error_factor, so one
    /// axis turns by at most 2.5 degrees times that factor.
    /// </summary>
    public const float TRIPLE_GUN_ERROR_ANGLE_MAX = 5f; //誤差は最大で角度5度

    /// <summary>
    /// Barrel child that is raised for elevation and used as the muzzle origin.
    /// </summary>
    public GameObject g_canon;
    /// <summary>
    /// Point the turret aims at every frame; Start chooses it by name depending on whether this is
    /// the player ship.
    /// </summary>
    public GameObject g_fire_target;
    public GameObject g_parent_battleship;
    public GameObject g_yamato_houtou_cover;
    public GameObject prefab_fire_particle;
    public GameObject prefab_enemy_houdan;
    public GameObject prefab_iowa_houtou_cover;
    public GameObject g_iowa_houtou_cover;

    /// <summary>
    /// Copy of the turret rotation taken in Start and in every frame the turret is inside its
    /// firing arc.
    /// </summary>
    public Quaternion limit_quaternion;

    /// <summary>
    /// Seconds since the first Update; only its zero value is tested, to run the first-frame setup
    /// once.
    /// </summary>
    public float running_time;
    /// <summary>
    /// Reload countdown that runs only while the turret is in arc and is reset to 3 after each
    /// shot.
    /// </summary>
    public float fire_time;
    public float gravity_acceleration; //落下の重力加速度
    public float houdan_initial_speed; //砲弾の初速度
    /// <summary>
    /// Barrel elevation in degrees, converted from upper_angle at each shot.
    /// </summary>
    public float upper_angle_degree;
    /// <summary>
    /// Ship yaw minus turret yaw from Mathf.DeltaAngle, within -180..180; it decides whether the
    /// turret is inside its arc.
    /// </summary>
    public float houtou_y_angle;
    /// <summary>
    /// Yaw relative to the ship used while the turret is outside its arc.
    /// </summary>
    public float houtou_y_eulerAngle;
    /// <summary>
    /// Measured to the target at each shot, then re-measured to the shifted and led aim point.
    /// </summary>
    public float fire_distance; //射撃対象までの距離(単位は「メートル」)
    public float upper_angle;
    /// <summary>
    /// Set at each shot as fire_distance times the tangent of the elevation.
    /// </summary>
    public float upper_height; //山なりの件の山の高さ
    /// <summary>
    /// g·d/v² from the range equation, capped at 1 before the arcsine.
    /// </summary>
    public float inner_asin;
    /// <summary>
    /// How far the target moves along its forward while a shell covers fire_distance at
    /// houdan_initial_speed.
    /// </summary>
    public float expected_move_distance;
    /// <summary>
    /// 1 when the parent object is named "myyamato", else 0; it picks the target, the starting
    /// shell count and whether labels and ship counters are written.
    /// </summary>
    public int myship_identify;
    public int rear_identify; // 主砲の位置が船尾にあるかどうか
    public int front_houtou_houdan_num; //砲弾発射数を記録（艦船毎に数が違うので、あえて公開（初期化ミス検出など、効果2重）
    public int rear_houtou_houdan_num; //砲弾発射数を記録（艦船毎に数が違うので、あえて公開（初期化ミス検出など、効果3重）
    public float initial_angle;
    public float enemy_ship_speed; //敵の艦船の速度
    /// <summary>
    /// Set only for turrets that are not rear; a rear turret keeps 0, so each test in Update checks
    /// rear_identify first.
    /// </summary>
    public int front_battery_order; //前側の主砲の順番（一番砲塔=0、二番砲塔=1）
    public Text ui_text_1st_battery; //攻撃可能回数の表示
    public Text ui_text_2nd_battery; //攻撃可能回数の表示
    public Text ui_text_3rd_battery; //攻撃可能回数の表示
    /// <summary>
    /// 3 when a front turret is in arc with shells, 4 for a rear one and 0 otherwise. The failure
    /// section copies it into parent_ship.myship_houtou_status bits on the next frame and compares
    /// it only with 0.
    /// </summary>
    public int myship_houtou_status; //攻撃映像表示のために参照する

    /// <summary>
    /// Failure flags are set to 1 in Update and reset only in Start.
    /// </summary>
    private int gun1_fail; //砲塔が使用不能か
    private int gun2_fail; //砲塔が使用不能か
    private int gun3_fail; //砲塔が使用不能か
    private int thisgun_fail; //砲塔が使用不能か
    /// <summary>
    /// Starts at 1 and is cleared by the single random tilt of a failed turret.
    /// </summary>
    private int gun_fail_model_enable; //砲塔が使用不能になった直後の1フレーム
    /// <summary>
    /// Read from parent_ship.all_gun_fire_status at each shot; a value of 1 makes the shot spend
    /// two extra shells and fire two more spread shells.
    /// </summary>
    private int triple_shot; //3射同時発砲フラグ（game masterから誤発射防止用の値を取得してコピー）

    private ship_navigate parent_ship; //コードの記述を削減するために、get componentを省略できるように、クラスをインスタンス化しておく

    /// <summary>
    /// Scales the random turn of the two extra shells; recomputed at each shot from the ship's
    /// error rates.
    /// </summary>
    private float triple_gun_error_factor; //三連装砲のブレ

    void Start () {
        // Finds the barrel and the cover model by child name; the parent transform is taken as the
        // ship.
        g_canon = transform.FindChild("yamato main cannon rev4 151014").gameObject;
        g_parent_battleship = transform.parent.gameObject;
        g_yamato_houtou_cover = transform.FindChild("yamato_houtou 151109 R4").gameObject;
        if(g_yamato_houtou_cover == null)
        {
            Debug.Log("can'd find child houtou cover");
        }
        initial_angle = transform.eulerAngles.y;
        myship_identify = 0;
        // The player ship is recognised only by its object name.
        if ((g_parent_battleship.transform).name == "myyamato")
        {
            myship_identify = 1;
        }
        // Enemy turrets aim at the player ship and assume speed 10 for the first lead. The
        // player's turrets aim at a separate target object with zero lead speed.
        if (myship_identify == 0) //敵艦であれば
        {
            g_fire_target = GameObject.Find("myyamato"); //射撃目標はmyyamato
            enemy_ship_speed = 10f; //初期化
            front_houtou_houdan_num = ENEMY_HOUDAN_NUMBER_PER_CANON;
            rear_houtou_houdan_num = ENEMY_HOUDAN_NUMBER_PER_CANON;
        }
        else //自分の艦船であれば
        {
            g_fire_target = GameObject.Find("myyamato_fire_target_null"); //目標はmyyamato_fire_target_null
            enemy_ship_speed = 0;
            front_houtou_houdan_num = MY_HOUDAN_NUMBER_PER_CANON;
            rear_houtou_houdan_num = MY_HOUDAN_NUMBER_PER_CANON;

        }
        // Cached so Update can write shell counts and status bits back to the ship.
        parent_ship = g_parent_battleship.GetComponent<ship_navigate>();

        triple_gun_error_factor = 1f;

        // Role from local z: below 0 is rear, above 25 is first, 0 to 25 is second; for example z
        // = 23.4 gives the second turret.
        rear_identify = 0; // false:主砲が後部にない
        if (transform.localPosition.z < 0f) //艦船のずっと後部にある砲だったら
        {
            rear_identify = 1;  // true:主砲が後部にある
        }
        else if (transform.localPosition.z > 25f)
        {
            front_battery_order = 0; //一番砲塔
        }
        else
        {
            front_battery_order = 1; //二番砲塔
        }
        gun1_fail = 0;
        gun2_fail = 0;
        gun3_fail = 0;
        thisgun_fail = 0;
        gun_fail_model_enable = 1;
        triple_shot = 0;
        running_time = 0;
        // The first shot comes only after 3 seconds spent inside the firing arc.
        fire_time = 3;
        gravity_acceleration = 5f;
        // With g = 5 and speed 100 the longest reachable distance is 100·100/5 = 2000 units;
        // farther targets get the 45-degree elevation.
        houdan_initial_speed = 100;
        upper_height = 240f;
        limit_quaternion = transform.rotation;
        // Only the player's turrets write the three battery labels, each to the label of its own
        // slot.
        if (myship_identify == 1)
        {
            //油断しているとiowaの場合は2回目以降ここが動作しないケースが出てくるので、切り分けて記述する
            if (rear_identify == 0) // 主砲が後部装備でなければ
            {
                if (front_battery_order == 0) //一番砲塔
                {
                    ui_text_1st_battery.text = front_houtou_houdan_num.ToString();
                }
                else //二番砲塔
                {
                    ui_text_2nd_battery.text = front_houtou_houdan_num.ToString();
                }
            }
            else
            {
                ui_text_3rd_battery.text = rear_houtou_houdan_num.ToString();
            }
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        // One-time setup on the first frame. When game_manager.gamegod_bonus_stage is 20 or more
        // it is skipped and the counts set in Start stay.
        if (running_time == 0 && game_manager.gamegod_bonus_stage < 20) //最初のフレームで、かつ、第20戦に到達していなければ
        {
            int this_ships_data_code = g_parent_battleship.GetComponent<ship_navigate>().myship; //戦艦yamato=0
                                                                                                  //iowa=1

            if (this_ships_data_code == 1) //アイオワは主砲の外観が違うので、まずは外観をアイオワ仕様に変える
            {
                //yamatoの主砲表面モデルを独立させておく
                g_iowa_houtou_cover = (GameObject)Instantiate(
                        prefab_iowa_houtou_cover,
                        this.transform.position + new Vector3(0f, 0f, 0f),
                        this.transform.rotation);  //表面モデルを張り付ける 

                //アイオワの主砲表面モデルはyamatoの場合と大局的には同様に扱う
                g_iowa_houtou_cover.transform.parent = this.transform; //主砲にぶら下げる
                Destroy(g_yamato_houtou_cover); //yamato用主砲表面モデルを削除する（900ms遅延注意）

                // For ship code 1 the turret also moves to a fixed local position for its slot.
                // This happens on enemy and player ships alike, since only the parent's myship
                // value is checked.
                if (rear_identify == 0) // 主砲が後部装備でなければ
                {
                    if (front_battery_order == 0) //一番砲塔
                    {
                        this.transform.localPosition = new Vector3(0f, 7.26f, 35.9f); //初期位置にiowaを置く
                    }
                    else //二番砲塔
                    {
                        this.transform.localPosition = new Vector3(0f, 8.37f, 23.4f); //初期位置にiowaを置く
                    }
                }
                else
                {
                    this.transform.localPosition = new Vector3(0f, 7.34f, -39.93f); //初期位置にiowaを置く
                }
            }

            // Player turrets take their starting count from the ship's per-turret initial value,
            // mirror it into the matching remain field and show it on the label.
            if (myship_identify == 1) //自分の艦船であれば
            {
                //油断しているとiowaの場合は2回目以降ここが動作しないケースが出てくるので、切り分けて記述する
                if (rear_identify == 0) // 主砲が後部装備でなければ
                {
                    if (front_battery_order == 0) //一番砲塔
                    {
                        front_houtou_houdan_num = parent_ship.houtou_1st_houdan_initial;
                        parent_ship.houtou_1st_houdan_remain = front_houtou_houdan_num; //game masterの変数というのは少なくともyamatoでは発射数などを示すのに参照している所がないので、ポイントす変数にはしなかった
                        ui_text_1st_battery.text = front_houtou_houdan_num.ToString();
                    }
                    else //二番砲塔
                    {
                        front_houtou_houdan_num = parent_ship.houtou_2nd_houdan_initial;
                        parent_ship.houtou_2nd_houdan_remain = front_houtou_houdan_num; //game masterの変数というのは少なくともyamatoでは発射数などを示すのに参照している所がないので、ポイントす変数にはしなかった
                        ui_text_2nd_battery.text = front_houtou_houdan_num.ToString();
                    }
                }
                else
                {
                    rear_houtou_houdan_num = parent_ship.houtou_3rd_houdan_initial;
                    parent_ship.houtou_3rd_houdan_remain = rear_houtou_houdan_num; //game masterの変数というのは少なくともyamatoでは発射数などを示すのに参照している所がないので、ポイントす変数にはしなかった
                    ui_text_3rd_battery.text = rear_houtou_houdan_num.ToString();
                }
            }
        }

        // Incremented after the setup test, so that setup sees zero only once.
        running_time += Time.deltaTime;

        //使える砲なら
        if (thisgun_fail != 1)
        {
            // The turret is re-aimed straight at the target every frame; the arc handling below
            // either keeps this aim or overwrites it.
            transform.rotation = Quaternion.LookRotation(
                g_fire_target.transform.position - transform.position);
            // 0 means the turret faces the ship's heading, ±180 straight astern.
            houtou_y_angle = Mathf.DeltaAngle(transform.eulerAngles.y, g_parent_battleship.transform.eulerAngles.y);
        }


        //使える砲なら
        //砲塔が壊れて腰を抜かしているときは、ここはスキップする
        if (thisgun_fail != 1)
        {
            // all_fire_control must exceed 5 for any shot below to be taken.
            float all_fire_control = g_parent_battleship.GetComponent<ship_navigate>().all_fire_control; //ゲームマスターから皇潤アイテムの情報を得る
            float enemy_fire_system_error_rate_x = g_parent_battleship.GetComponent<ship_navigate>().enemy_fire_system_error_rate_x; //射撃ブレはスコアによって制御される
            float enemy_fire_system_error_rate_y = g_parent_battleship.GetComponent<ship_navigate>().enemy_fire_system_error_rate_y; //射撃ブレはスコアによって制御される
            float enemy_canon_error_rate = g_parent_battleship.GetComponent<ship_navigate>().enemy_canon_error_rate; //砲塔ごとに射撃ブレが生じている
            float my_canon_error_rate = g_parent_battleship.GetComponent<ship_navigate>().my_canon_error_rate; //砲塔ごとに射撃ブレが生じている
            // Decimal failure code: hundreds digit for the rear turret, tens for the second, ones
            // for the first. Each block strips its digit so the next test sees the lower ones. For
            // example 110 fails the rear and second turrets and leaves the first working.
            int canon_houtou_status = g_parent_battleship.GetComponent<ship_navigate>().canon_houtou_ship_status; //対象となる艦船で、使用できない砲塔が結構結構あるかを示すフラグ
            
            if (rear_identify == 1) // false:主砲が後部ではない// true:主砲が後部
            {
                //船尾後部主砲の制御部
                if (canon_houtou_status > 99)
                {
                    // Once thisgun_fail is 1, later frames skip this whole section and go to the
                    // failure branch.
                    gun3_fail = 1;
                    thisgun_fail = 1;
                    canon_houtou_status -= 100; //bit判定に向けてフラグ情報を100減算
                }
                //自分の艦船が選択されている時は、砲弾ステータスとその数を画面に表示する
                if (myship_identify == 1)
                {
                    if (gun3_fail == 1)
                    {
                        // Runs only in the frame the failure is found, because thisgun_fail then
                        // skips this block.
                        ui_text_3rd_battery.text = "Fail";
                        parent_ship.houtou_3rd_houdan_remain = 0; //game masterの変数というのは少なくともyamatoでは発射数などを示すのに参照している所がないので、ポイントす変数にはしなかった
                    }
                    if (myship_houtou_status == 0 || gun3_fail == 1)
                    {
                        // Ship status bits are 4 rear, 2 second and 1 first; &= 3 clears the rear
                        // bit. The test uses this turret's status from the previous frame, as
                        // myship_houtou_status is set further down.
                        parent_ship.myship_houtou_status &= 3;
                    }
                    else
                    {
                        // Sets the rear bit while this turret reported ready.
                        parent_ship.myship_houtou_status |= 4;
                    }
                }
            }
            // Strips the hundreds digit for front turrets, so a rear failure does not pass the
            // tens test below.
            if (canon_houtou_status > 99)
            {
                canon_houtou_status -= 100; //bit判定に向けてフラグ情報を100減算
            }
            if (rear_identify == 0 && front_battery_order == 1) // false:主砲が後部ではない// true:主砲が後部
            {
                //主砲が前側の二番砲塔であれば

                //船首後部主砲の制御部
                if (canon_houtou_status > 9)
                {
                    // Second turret fails when the tens digit is set.
                    gun2_fail = 1;
                    thisgun_fail = 1;
                    canon_houtou_status -= 10; //bit判定に向けてフラグ情報を10減算
                }
                //自分の艦船が選択されている時は、砲弾ステータスとその数を画面に表示する
                if (myship_identify == 1)
                {
                    if (gun2_fail == 1)
                    {
                        ui_text_2nd_battery.text = "Fail";
                        parent_ship.houtou_2nd_houdan_remain = 0; //game masterの変数というのは少なくともyamatoでは発射数などを示すのに参照している所がないので、ポイントす変数にはしなかった
                    }
                    if (myship_houtou_status == 0 || gun2_fail == 1)
                    {
                        // &= 5 clears only the second turret's bit; |= 2 below sets it.
                        parent_ship.myship_houtou_status &= 5;
                    }
                    else
                    {
                        parent_ship.myship_houtou_status |= 2;
                    }
                }
            }
            if (canon_houtou_status > 9)
            {
                canon_houtou_status -= 10; //bit判定に向けてフラグ情報を10減算
            }
            if (rear_identify == 0 && front_battery_order == 0) // false:主砲が後部ではない// true:主砲が後部
            {
                //主砲が前側の一番砲塔であれば

                //船首前部主砲の制御部
                if (canon_houtou_status == 1)
                {
                    gun1_fail = 1;
                    thisgun_fail = 1;
                }
                //自分の艦船が選択されている時は、砲弾ステータスとその数を画面に表示する
                if (myship_identify == 1)
                {
                    if (gun1_fail == 1)
                    {
                        ui_text_1st_battery.text = "Fail";
                        parent_ship.houtou_1st_houdan_remain = 0; //game masterの変数というのは少なくともyamatoでは発射数などを示すのに参照している所がないので、ポイントす変数にはしなかった
                    }
                    if (myship_houtou_status == 0 || gun1_fail == 1)
                    {
                        // &= 6 clears only the first turret's bit; |= 1 below sets it.
                        parent_ship.myship_houtou_status &= 6;
                    }
                    else
                    {
                        parent_ship.myship_houtou_status |= 1;
                    }
                }
            }

            // Front turrets fire while the yaw difference is strictly within ±130 degrees.
            if (rear_identify == 0) // false:主砲が後部ではない// true:主砲が後部
            {
                //主砲が後部になければ
                if (front_houtou_houdan_num <= 0)
                {
                    // An empty turret reports 0 whether or not it is in arc.
                    myship_houtou_status = 0; //撃つ弾が尽きていたら常に0に落としている
                }


                //主砲が前側にある（主砲発射角度まで一番砲塔が動く設定の場合）
                if (houtou_y_angle > -130 && houtou_y_angle < 130)
                {
                    // Because fire_time counts down only here, time out of arc does not shorten
                    // the reload.
                    limit_quaternion = transform.rotation;
                    fire_time -= Time.deltaTime;

                    //自分の艦船が選択されている時は、砲弾ステータスとその数を画面に表示する
                    if (myship_identify == 1 && front_houtou_houdan_num > 0)
                    {
                        // Set only for the player's turrets that still have shells.
                        myship_houtou_status = 3;
                        //さらに、前側の場合、撃つ弾がなければ対象物として表示しない
                    }
                    //皇潤アイテムを使っている間でないとき（yamato本体が持っているデータを持ってくる）
                    //ダメージを受けていないとき（game masterが持っているデータを持ってくる）
                    if (fire_time < 0 && all_fire_control > 5 && front_houtou_houdan_num > 0 && ((gun1_fail == 0 && front_battery_order == 0) || (gun2_fail == 0 && front_battery_order == 1)))
                    {
                        // Reload restarts at 3 seconds and one shell is spent before aiming; a
                        // triple shot takes its two extra shells later.
                        fire_time = 3f;
                        triple_shot = parent_ship.all_gun_fire_status;
                        front_houtou_houdan_num--;

                        //射撃目標までの距離を取得
                        fire_distance = Vector3.Distance(transform.position, g_fire_target.transform.position);
                        //射撃位置を画定した後の船の移動予定距離
                        expected_move_distance = enemy_ship_speed * fire_distance / houdan_initial_speed;
                        
                        // Enemy aim leads the target using its current move_speed and adds a
                        // horizontal offset that grows with distance.
                        if (myship_identify == 0)
                        {
                            triple_gun_error_factor = enemy_canon_error_rate * 10f; //三連装砲の最大誤差
                            //敵艦であれば
                            enemy_ship_speed = g_fire_target.GetComponent<ship_navigate>().move_speed;
                            expected_move_distance = enemy_ship_speed * fire_distance / houdan_initial_speed; // lead from the speed just read
                            // Worked offset: distance 1000, rate x 0.01, canon rate 0.02 and
                            // random 0.25 give an x shift of 1000·(0.01 + 0.02·0.25) = 15 units.
                            Vector3 target_shift_range = new Vector3(fire_distance * (enemy_fire_system_error_rate_x + enemy_canon_error_rate * (0.5f - UnityEngine.Random.value)), 0, fire_distance * (enemy_fire_system_error_rate_y + enemy_canon_error_rate * (0.5f - UnityEngine.Random.value)));
                            Vector3 enemy_target = g_fire_target.transform.position + target_shift_range + g_fire_target.transform.forward * expected_move_distance;
                            transform.rotation = Quaternion.LookRotation(enemy_target - transform.position); //ずらした予測位置を目標にする
                            // Re-measured to the shifted, led point so the elevation matches where
                            // the turret now points.
                            fire_distance = Vector3.Distance(transform.position, (g_fire_target.transform.position + g_fire_target.transform.forward * expected_move_distance + target_shift_range));
                        }
                        else
                        {
                            // Player shots get no lead, because enemy_ship_speed stays 0 for the
                            // player in this class. They get a random offset of up to ±half
                            // my_canon_error_rate times distance on each horizontal axis.
                            triple_gun_error_factor = my_canon_error_rate*20f + (0.1f); //yamatoでは30もかけるとcpu側の弾丸がほとんど当たらなくなる
                            Vector3 target_shift_range = new Vector3(fire_distance * my_canon_error_rate * (0.5f - UnityEngine.Random.value), 0, fire_distance * my_canon_error_rate * (0.5f - UnityEngine.Random.value));
                            fire_distance = Vector3.Distance(transform.position, (g_fire_target.transform.position + g_fire_target.transform.forward * expected_move_distance + target_shift_range));
                            transform.rotation = Quaternion.LookRotation(
                                g_fire_target.transform.position + target_shift_range - transform.position);

                            // Updates the label and remain count of this turret's slot right after
                            // the first shell is spent.
                            if (front_battery_order == 0)
                            {
                                ui_text_1st_battery.text = front_houtou_houdan_num.ToString();
                                parent_ship.houtou_1st_houdan_remain = front_houtou_houdan_num;
                            }
                            else
                            {
                                ui_text_2nd_battery.text = front_houtou_houdan_num.ToString();
                                parent_ship.houtou_2nd_houdan_remain = front_houtou_houdan_num;
                            }

                        }

                        // Low-angle solution of d = v²·sin(2θ)/g. For d = 1000, g = 5 and v = 100
                        // the ratio is 0.5 and asin is 0.5236, so θ ≈ 0.2618 rad ≈ 15 degrees and
                        // upper_height ≈ 1000·0.268 = 268.
                        inner_asin = gravity_acceleration * fire_distance / (houdan_initial_speed * houdan_initial_speed);
                        if (inner_asin > 1f)
                        {
                            // Past 2000 units the ratio exceeds 1; capping keeps Asin defined and
                            // gives the 45-degree maximum-range elevation.
                            inner_asin = 1f;
                        }
                        upper_angle = 0.5f * Mathf.Asin(inner_asin);
                        upper_height = fire_distance * Mathf.Tan(upper_angle);
                        upper_angle_degree = upper_angle * 180f / 3.1415f;

                        // A negative x rotation lifts the barrel by the elevation while its y and
                        // z angles are kept.
                        g_canon.transform.localEulerAngles = new Vector3(-1 * upper_angle_degree, g_canon.transform.localEulerAngles.y, g_canon.transform.localEulerAngles.z);

                        GameObject fire_particle_instance;
                        // Flash 9.2 units along the barrel; the shell spawns at the flash's pose,
                        // so both share position and aim.
                        fire_particle_instance = (GameObject)Instantiate(
                                                    prefab_fire_particle,
                                                    g_canon.transform.position + new Vector3(0f, 0f, 0f) + g_canon.transform.forward * 9.2f,
                                                    g_canon.transform.rotation);
                        Instantiate(
                            prefab_enemy_houdan,
                            fire_particle_instance.transform.position,
                            fire_particle_instance.transform.rotation);

                        //三式弾を使用している間
                        //発射した後に三式弾に設定された3射を保障する実装に変更した
                        if (triple_shot == 1 && front_houtou_houdan_num >= 2)
                        {
                            // Two more shells are spent only when at least two remain. For example
                            // 5 shells: 486 leaves 4 and the triple leaves 2; the next shot leaves
                            // 1 and fires singly.
                            front_houtou_houdan_num -= 2;
                            // The flash is turned by a random spread before each extra shell, and
                            // the second turn adds to the first.
                            fire_particle_instance.transform.Rotate(TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f-UnityEngine.Random.value) * triple_gun_error_factor,TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - UnityEngine.Random.value) * triple_gun_error_factor,TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f-UnityEngine.Random.value) * triple_gun_error_factor);
                            // (2cos yaw, 0, −2sin yaw) is 2 units to the barrel's horizontal
                            // right, with 0.0174 turning degrees into radians; the third shell
                            // uses the opposite side.
                            Instantiate(
                                prefab_fire_particle,
                                fire_particle_instance.transform.position + new Vector3(2 * Mathf.Cos(0.0174f * g_canon.transform.rotation.eulerAngles.y),0,-2 * Mathf.Sin(0.0174f * g_canon.transform.rotation.eulerAngles.y)),
                                fire_particle_instance.transform.rotation);
                            Instantiate(
                                prefab_enemy_houdan,
                                fire_particle_instance.transform.position + new Vector3(2 * Mathf.Cos(0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, -2 * Mathf.Sin(0.0174f * g_canon.transform.rotation.eulerAngles.y)),
                                fire_particle_instance.transform.rotation);
                            fire_particle_instance.transform.Rotate(TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - UnityEngine.Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - UnityEngine.Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - UnityEngine.Random.value) * triple_gun_error_factor);
                            Instantiate(
                                prefab_fire_particle,
                                fire_particle_instance.transform.position + new Vector3(-2 * Mathf.Cos(0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, 2 * Mathf.Sin(0.0174f * g_canon.transform.rotation.eulerAngles.y)),
                                fire_particle_instance.transform.rotation);
                            Instantiate(
                                prefab_enemy_houdan,
                                fire_particle_instance.transform.position + new Vector3(-2 * Mathf.Cos(0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, 2 * Mathf.Sin(0.0174f * g_canon.transform.rotation.eulerAngles.y)),
                                fire_particle_instance.transform.rotation);
                        }

                        //自分の艦船が選択されている時は、砲弾ステータスとその数を画面に表示する
                        if (front_battery_order == 0 && myship_identify == 1)
                        {
                            // Label and remain count are refreshed again so they include the
                            // triple deduction.
                            ui_text_1st_battery.text = front_houtou_houdan_num.ToString();
                            parent_ship.houtou_1st_houdan_remain = front_houtou_houdan_num;
                        }
                        else if(front_battery_order == 1 && myship_identify == 1)
                        {
                            ui_text_2nd_battery.text = front_houtou_houdan_num.ToString();
                            parent_ship.houtou_2nd_houdan_remain = front_houtou_houdan_num;
                        }
                    }

                }
                else
                {
                    // The yaw difference is scaled by 2.6 around 180: a difference of 150 puts the
                    // turret at 2.6·(150 − 180) = −78 degrees from the ship's heading. At exactly
                    // ±130 neither branch runs and the last value is kept.
                    if (houtou_y_angle > 130)
                    {
                        houtou_y_eulerAngle = 2.6f * (houtou_y_angle - 180);
                    }

                    if (houtou_y_angle < -130)
                    {
                        houtou_y_eulerAngle = 2.6f * (houtou_y_angle + 180);
                    }

                    //主砲が前側にあって、180度回らないと狙えない場合は、180度まわるようなビヘイビアにする
                    transform.eulerAngles = new Vector3(0, houtou_y_eulerAngle + g_parent_battleship.transform.eulerAngles.y, 0);

                    if (myship_identify == 1)
                    {
                        // Out of arc the player's turret reports not ready.
                        myship_houtou_status = 0;
                    }
                }
            }
            else
            {
                //主砲が船尾にある
                //船尾後部主砲の制御部
                if (rear_houtou_houdan_num <= 0)
                {
                    myship_houtou_status = 0;
                }


                // The rear turret's arc is the complement: it fires while the difference is beyond
                // ±50 degrees.
                if (houtou_y_angle < -50 || houtou_y_angle > 50)
                {

                    limit_quaternion = transform.rotation;
                    fire_time -= Time.deltaTime;
                    //自分の艦船が選択されている時は、砲弾ステータスとその数を画面に表示する 
                    if (myship_identify == 1 && rear_houtou_houdan_num > 0)
                    {
                        myship_houtou_status = 4;
                    }
                    //皇潤アイテムを使っている間でないとき（yamato本体が持っているデータを持ってくる）
                    //ダメージを受けていないとき（game masterが持っているデータを持ってくる）
                    if (fire_time < 0 && all_fire_control > 5 && rear_houtou_houdan_num > 0 && gun3_fail == 0)
                    {
                        // Same shot sequence as the front turrets, using rear_houtou_houdan_num
                        // and the third battery label.
                        fire_time = 3f;
                        triple_shot = parent_ship.all_gun_fire_status;
                        rear_houtou_houdan_num--;
                        //射撃目標までの距離を取得
                        fire_distance = Vector3.Distance(transform.position, g_fire_target.transform.position);
                        //射撃位置を画定した後の船の移動予定距離
                        expected_move_distance = enemy_ship_speed * fire_distance / houdan_initial_speed;
                        if (myship_identify == 0)
                        {
                            //敵艦であれば
                            triple_gun_error_factor = enemy_canon_error_rate * 10f; //三連装砲の最大誤差
                            // Lead is recomputed with the target's speed read now.
                            enemy_ship_speed = g_fire_target.GetComponent<ship_navigate>().move_speed;
                            expected_move_distance = enemy_ship_speed * fire_distance / houdan_initial_speed; // lead from the speed just read
                            Vector3 target_shift_range = new Vector3(fire_distance * (enemy_fire_system_error_rate_x + enemy_canon_error_rate * (0.5f - UnityEngine.Random.value)), 0, fire_distance * (enemy_fire_system_error_rate_y + enemy_canon_error_rate * (0.5f - UnityEngine.Random.value)));
                            Vector3 enemy_target = g_fire_target.transform.position + target_shift_range + g_fire_target.transform.forward * expected_move_distance;
                            transform.rotation = Quaternion.LookRotation(enemy_target - transform.position); //ずらした予測位置を目標にする
                            fire_distance = Vector3.Distance(transform.position, (g_fire_target.transform.position + g_fire_target.transform.forward * expected_move_distance + target_shift_range));
                        }
                        else
                        {
                            // Same player spread as the front turrets, with the rear turret's
                            // label updated at once.
                            triple_gun_error_factor = my_canon_error_rate * 20f + (0.1f); //三連装砲の最大誤差
                            Vector3 target_shift_range = new Vector3(fire_distance * my_canon_error_rate * (0.5f - UnityEngine.Random.value), 0, fire_distance * my_canon_error_rate * (0.5f - UnityEngine.Random.value));
                            fire_distance = Vector3.Distance(transform.position, (g_fire_target.transform.position + g_fire_target.transform.forward * expected_move_distance + target_shift_range));
                            transform.rotation = Quaternion.LookRotation(
                                g_fire_target.transform.position + target_shift_range - transform.position);
                            ui_text_3rd_battery.text = rear_houtou_houdan_num.ToString();
                            parent_ship.houtou_3rd_houdan_remain = rear_houtou_houdan_num;

                        }

                        // Same capped range-equation elevation as the front turrets.
                        inner_asin = gravity_acceleration * fire_distance / (houdan_initial_speed * houdan_initial_speed);
                        if (inner_asin > 1f)
                        {
                            inner_asin = 1f;
                        }
                        upper_angle = 0.5f * Mathf.Asin(inner_asin);
                        upper_height = fire_distance * Mathf.Tan(upper_angle);
                        upper_angle_degree = upper_angle * 180f / 3.1415f;

                        g_canon.transform.localEulerAngles = new Vector3(-1 * upper_angle_degree, g_canon.transform.localEulerAngles.y, g_canon.transform.localEulerAngles.z);

                        GameObject fire_particle_instance;
                        fire_particle_instance = (GameObject)Instantiate(
                                                    prefab_fire_particle,
                                                    g_canon.transform.position + new Vector3(0f, 0f, 0f) + g_canon.transform.forward * 9.2f,
                                                    g_canon.transform.rotation);
                        Instantiate(
                           prefab_enemy_houdan,
                           fire_particle_instance.transform.position,
                           fire_particle_instance.transform.rotation);

                        //三式弾を使用している間
                        //三式弾を使っている間は、実際に撃った時には3発になる
                        if (triple_shot == 1 && rear_houtou_houdan_num >= 2)
                        {
                            // Same two-extra-shell rule as the front turrets, taken from the rear
                            // count.
                            rear_houtou_houdan_num -= 2;

                            fire_particle_instance.transform.Rotate(TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - UnityEngine.Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - UnityEngine.Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - UnityEngine.Random.value) * triple_gun_error_factor);
                            Instantiate(
                                prefab_fire_particle,
                                fire_particle_instance.transform.position + new Vector3(2 * Mathf.Cos(0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, -2 * Mathf.Sin(0.0174f * g_canon.transform.rotation.eulerAngles.y)),
                                fire_particle_instance.transform.rotation);
                            Instantiate(
                                prefab_enemy_houdan,
                                fire_particle_instance.transform.position + new Vector3(2 * Mathf.Cos(0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, -2 * Mathf.Sin(0.0174f * g_canon.transform.rotation.eulerAngles.y)),
                                fire_particle_instance.transform.rotation);
                            fire_particle_instance.transform.Rotate(TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - UnityEngine.Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - UnityEngine.Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - UnityEngine.Random.value) * triple_gun_error_factor);
                            Instantiate(
                                prefab_fire_particle,
                                fire_particle_instance.transform.position + new Vector3(-2 * Mathf.Cos(0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, 2 * Mathf.Sin(0.0174f * g_canon.transform.rotation.eulerAngles.y)),
                                fire_particle_instance.transform.rotation);
                            Instantiate(
                                prefab_enemy_houdan,
                                fire_particle_instance.transform.position + new Vector3(-2 * Mathf.Cos(0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, 2 * Mathf.Sin(0.0174f * g_canon.transform.rotation.eulerAngles.y)),
                                fire_particle_instance.transform.rotation);
                        }

                        //自分の艦船が選択されている時は、砲弾ステータスとその数を画面に表示する
                        if (myship_identify == 1)
                        {
                            // Refreshes the label after any triple deduction.
                            ui_text_3rd_battery.text = rear_houtou_houdan_num.ToString();
                            parent_ship.houtou_3rd_houdan_remain = rear_houtou_houdan_num;
                        }
                    }

                }
                else
                {
                    //射撃しないなら
                    if (houtou_y_angle > 180)
                    {
                        houtou_y_angle -= 360;
                    }
                    if (houtou_y_angle < -180)
                    {
                        houtou_y_angle += 360;
                    }

                    // Rear swing out of arc: a difference of 20 gives 2.6·20 + 180 = 232 degrees
                    // from the ship's heading, and -20 gives -232.
                    if (houtou_y_angle >= 0)
                    {
                        houtou_y_eulerAngle = 2.6f * houtou_y_angle + 180;
                    }

                    if (houtou_y_angle < 0)
                    {
                        houtou_y_eulerAngle = 2.6f * houtou_y_angle - 180;
                    }

                    if (myship_identify == 1)
                    {
                        myship_houtou_status = 0;
                    }

                    //主砲が後側にあって、180度回らないと狙えない場合は、180度まわるようなビヘイビアにする
                    transform.eulerAngles = new Vector3(0, houtou_y_eulerAngle + g_parent_battleship.transform.eulerAngles.y, 0);
                }
            }
        }
        else //ヤマトの主砲が壊れて動きを停止するビヘイビアの定義
        {
            // Runs once for a failed turret: it gets a random angle on all three axes, and later
            // frames leave it there.
            if (gun_fail_model_enable == 1 && thisgun_fail == 1)
            {
                gun_fail_model_enable = 0;
                transform.localEulerAngles = new Vector3(360f*UnityEngine.Random.value,360f*UnityEngine.Random.value,360f*UnityEngine.Random.value);
                return;
            }
        }

    }
}
