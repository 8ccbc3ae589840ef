/*
 * Flies a projectile along a gravity arc from its spawn pose until it drops below height 2, then
 * drives it straight down through the water until it is destroyed below -120. Update runs three
 * stages in order each frame, keyed by operation_mode. First comes flight or sinking, then a
 * one-off splash on entering the water. Last is a proximity test against the object named
 * "myyamato", which spawns explosion and water-column effects, takes a random amount off that
 * ship's ship_HP and removes the projectile.
 */
using UnityEngine;
using System;

public class headgehock_control : MonoBehaviour{

    public GameObject g_my_yamato;
    public GameObject prefab_particle_water_splash; // 水しぶき
    public GameObject prefab_particle_water_pile; // 水柱
    public GameObject prefab_explosion; // 爆発

    /// <summary>
    /// prev holds the position before this frame's move and diff the step taken; they are used only
    /// to turn the object along its flight path.
    /// </summary>
    private Vector3 prev, diff;

    /// <summary>
    /// original_forward and original_position are captured once in Start. The flight position is
    /// recomputed from them each frame rather than stepped, so frame-time jitter does not pile up.
    /// </summary>
    private Vector3 original_forward;
    private Vector3 original_position;
    private float all_time;
    private float water_time;
    private float detect_range;
    private float myyamato_distance;
    private float gravity_acceleration; //重力加速度
    private float houdan_initial_speed; //砲弾の初速度
    private float houdan_grabity_down_length; //重力で落ちる距離
    private float houdan_fly_time; //砲弾の飛行時間

    /// <summary>
    /// Starts at 1 and becomes 2 in the first frame below height 2; no other value is set in this
    /// class.
    /// </summary>
    private int operation_mode; //何もしない、水しぶきをあげる、動作を停止する
    private int disconnect_parent_enable; 

    void Start () {
        Debug.Log("Headgehock_Generated");
        g_my_yamato = GameObject.Find("myyamato");
        houdan_grabity_down_length = 0;
        houdan_fly_time = 0;

        gravity_acceleration = 5f; // m/s^2
        houdan_initial_speed = 6;
        // Adds up to ±1.5 to the launch speed, so it ends between 4.5 and 7.5 units per second.
        houdan_initial_speed += ((UnityEngine.Random.value - 0.5f) * 3f);

        original_position = this.transform.position;
        original_forward = this.transform.forward;

        operation_mode = 1;
        disconnect_parent_enable = 1;

        // A large distance that keeps the 30-unit hit test from passing until the underwater
        // branch measures a real one.
        myyamato_distance = 10000;
    }
	
	// Update is called once per frame
	void Update () {
        all_time += Time.deltaTime;

        // After 0.1 s of life the object is detached from its parent; disconnect_parent_enable
        // keeps this to a single time.
        if((all_time > 0.1f) && (disconnect_parent_enable == 1))
        {
            transform.parent = null;
            disconnect_parent_enable = 0;
        }

        //1フレーム前の位置を保存
        prev = transform.position;

        houdan_fly_time += Time.deltaTime;

        //まだ水面に落ちてない
        if ( this.transform.position.y >= 2)
        {
            myyamato_distance = 10000;
            // Drop is 0.5·g·t²; with g = 5, after 2 s the projectile is 0.5·2·2·5 = 10 units below
            // the straight line.
            houdan_grabity_down_length = (0.5f)*(houdan_fly_time)*(houdan_fly_time)*gravity_acceleration;
            // Absolute position from the launch pose: at speed 6 and t = 2 it is 12 units along
            // original_forward before the drop is subtracted.
            this.transform.position = original_position + original_forward * houdan_initial_speed * houdan_fly_time;
            this.transform.position = this.transform.position - new Vector3(0,houdan_grabity_down_length,0);

            diff = transform.position - prev;

            // Skips turning when the step is almost zero, because LookRotation needs a non-zero
            // direction.
            if (diff.magnitude > 0.0001f) {
                transform.rotation = Quaternion.LookRotation(diff);
            }
        }
        //着水後は水中を沈んでいく
        else
        {
            // The distance is measured only here. In the frame the projectile first crosses height
            // 2 the value is still 10000, so the hit test starts one frame later.
            myyamato_distance = Vector3.Distance(this.transform.position, g_my_yamato.transform.position);
            // Moves along the forward left from the previous frame, so the first underwater step
            // still follows the flight direction. The LookAt target shares x and z, which then
            // points forward straight down.
            transform.position = transform.position + 5f * transform.forward * Time.deltaTime;
            transform.LookAt(new Vector3(transform.position.x, (-10000), transform.position.z));

            if (transform.position.y < -120f)
            {
                Destroy(this.gameObject);
            }

        }

        //着水した直後
        if (operation_mode == 1)
        {
            if (this.transform.position.y < 2f)
            {
                operation_mode = 2;
                // The rotation argument is a direction, not a point; its huge y component makes
                // the splash face almost straight up.
                Instantiate(
                    prefab_particle_water_splash,
                    this.transform.position + new Vector3(0f, 0f, 0f),
                    Quaternion.LookRotation(new Vector3(transform.position.x, 1000000f, transform.position.z)));
            }

        }

        //泳いでいる魚雷なら
        if (operation_mode == 2)
        {
            //yamatoとの距離が30mもあるのなら無駄な計算をしない
            if (myyamato_distance < 30)
            {
                // A hit needs both the 30-unit range and a depth below the ship's y plus 2.
                if (this.transform.position.y < g_my_yamato.transform.position.y + 2)
                {
                    Instantiate(
                        prefab_explosion,
                        this.transform.position,
                        Quaternion.LookRotation(new Vector3(transform.position.x, 1000000f, transform.position.z)));

                    Instantiate(
                        prefab_particle_water_pile,
                        new Vector3(this.transform.position.x, 0f, this.transform.position.z),
                        Quaternion.LookRotation(new Vector3(transform.position.x, 1000000f, transform.position.z)));
                    
                    // Destroy takes effect at the end of the frame, so the HP lines below still
                    // run.
                    Destroy(this.gameObject);

                    // Removes between 0 and 50 HP at random; any result below 0 is pinned at -1.
                    g_my_yamato.GetComponent<ship_navigate>().ship_HP -= 50f * UnityEngine.Random.value;
                    if (g_my_yamato.GetComponent<ship_navigate>().ship_HP < 0f)
                    {
                        g_my_yamato.GetComponent<ship_navigate>().ship_HP = -1;
                    }
                }

            }
        }

    }
}
