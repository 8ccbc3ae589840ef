/*
 * Runs the per-frame behaviour of one ship in a naval battle, either steered and fired by the
 * computer (myship_identify 0) or driven by the player from cross-platform joystick axes
 * (myship_identify 1). Each frame it first reacts to any HP drop with damage effects and a rolling
 * sway, then runs the side-specific fire control and steering, moves the transform, and handles
 * sinking, time-out and the end-of-battle bonus result. After that it refreshes the HUD and radar
 * and runs ram checks against the opposing ship or the bonus-stage carriers. State is shared
 * through fields such as ship_HP, which this method compares with ship_prior_HP, and through
 * game_manager values that select stage, level, language and debug mode. The order of steps
 * matters: the HP comparison must run before ship_prior_HP is brought level, and a gameend_request
 * raised earlier in the frame feeds the bonus result block later in the same frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public partial class ship_navigate : MonoBehaviour
{
    /// <summary>
    /// Called once per rendered frame, so every timer below advances by Time.deltaTime and all
    /// durations are in seconds regardless of frame rate. The computer branch reads the opposing
    /// ship's ship_navigate component through g_my_battleship, and the ram checks call
    /// OnCollisionReceive on the other ship, so both sides of a battle run this same class and
    /// affect each other's fields.
    /// </summary>
    void Update()
    {
        // all_time holds the seconds since this component began counting; the submarine detection
        // rule uses it to give a 30-second grace period before running shallow reveals the boat.
        all_time += Time.deltaTime;
        // Stores the number of direct children of this transform; the destroyed-part, smoke and
        // explosion objects parented to the hull further down each add one to this count.
        child_object_number_current = transform.GetChildCount ();

        // The camera height is cached once per frame, and a value below -50 is used throughout as
        // the signal for a view that blanks the status text and switches the HUD over to map
        // panels.
        camera_position_y = Camera.main.transform.position.y;

        // level2_strategy_time is never reset in this method, so it measures the whole battle; the
        // computer's strategy planner compares it with 90 and 180 seconds to choose early, middle
        // or late tactics.
        level2_strategy_time += Time.deltaTime;


        // fluctuating_time drives the slow pitch and roll sinusoids of the sway.
        // hit_fluctuating_time is set to 2 on each hit and falls by 0.5 per second, so the extra
        // hit roll fades out over 4 seconds.
        fluctuating_time += 0.5f * Time.deltaTime;
        hit_fluctuating_time -= 0.5f * Time.deltaTime;
        // Once the hit window has run out, HP_damage is also cleared, so the next hit starts its
        // roll amplitude from zero instead of adding to an old value.
        if (hit_fluctuating_time < 0.0f) {
            hit_fluctuating_time = 0.0f;
            HP_damage = 0.0f;
        }


        // A hit is detected by comparing current HP with the value saved at the previous detected
        // drop. Whatever lowered ship_HP, the block runs once per drop, because ship_prior_HP is
        // brought level inside it. An HP rise does not enter the block and leaves ship_prior_HP
        // unchanged.
        if (ship_HP < ship_prior_HP) {

            // Each hit also picks a fresh random waypoint inside the rectangle of plus or minus
            // battle_field_x_max by plus or minus battle_field_z, because 2 × (0.5 − Random.value)
            // lies in [-1, 1]. Example: Random.value 0.25 gives target_x = 0.5 ×
            // battle_field_x_max. The level-0 computer navigator and the waypoint block near the
            // end both use target_position.
            target_x = 2.0f * (0.5f - Random.value) * battle_field_x_max;
            target_z = 2.0f * (0.5f - Random.value) * battle_field_z;
            target_position = new Vector3(target_x, 0.0f, target_z);

            damage_counter++;
            // Restarts the 2-second hit-roll window that the sway formula below multiplies in.
            hit_fluctuating_time = 2.0f;
            // shot_angle is the bearing from this ship to the opposing ship minus this ship's own
            // heading, both taken as Euler y in degrees. Only its sign is used: it decides whether
            // HP_damage moves up or down, which sets which way the hull rolls after the hit.
            float shot_angle;
            if (myship_identify == 1) {
                shot_angle = Quaternion.LookRotation (g_enemy_battleship.transform.position - transform.position).eulerAngles.y - transform.eulerAngles.y;
            } else {
                shot_angle = Quaternion.LookRotation (g_my_battleship.transform.position - transform.position).eulerAngles.y - transform.eulerAngles.y;

            }
            if (shot_angle > 0.0f) {
                // A positive side adds a tenth of the HP just lost, capped at 10. Example: HP
                // falls from 80 to 60, so HP_damage rises by 2; several heavy hits in quick
                // succession saturate at 10.
                HP_damage += 0.1f * (ship_prior_HP - ship_HP);
                if (HP_damage > 10f) {
                    HP_damage = 10.0f;
                }
            } else {
                // The other side pushes HP_damage negative, floored at -10, so the hit roll in the
                // sway formula leans the opposite way.
                HP_damage -= 0.1f * (ship_prior_HP + ship_HP); //思わず反転する感じ
                if (HP_damage < -10f) {
                    HP_damage = -10.0f;
                }

            }
            // Only a single drop of more than 10 HP can knock out guns. Each of the three gun
            // flags then has a 10% chance to latch to 1 (the second test uses Random.value > 0.9,
            // which is also 10%), and nothing in this method ever sets a latched flag back to 0.
            if (ship_prior_HP - ship_HP > 10.0f) {
                if(Random.value < 0.1f && gun1_status == 0){
                    gun1_status = 1;
                    // Only gun 1 gets a visual: a destroyed-part prefab is parented to the hull at
                    // a local offset chosen by myship, shrunk to 0.2 scale and given a random
                    // orientation, so it moves and sways with the ship from then on.
                    g_destroy_houtou1 = (GameObject)Instantiate (prefab_destroyed_part, transform.position, transform.rotation);
                    g_destroy_houtou1.transform.parent = transform;
                    if (myship == 0) {
                        g_destroy_houtou1.transform.localPosition = new Vector3 (0.0f, 8.37f, 27.51f);
                        g_destroy_houtou1.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
                    } else {
                        g_destroy_houtou1.transform.localPosition = new Vector3 (0.0f, 7.67f, 35.9f);
                        g_destroy_houtou1.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
                    }
                    g_destroy_houtou1.transform.localEulerAngles = new Vector3 (360.0f*Random.value, 360.0f*Random.value, 360.0f*Random.value);

                }
                if(Random.value > 0.9f && gun2_status == 0) {
                    gun2_status = 1;
                }
                if(Random.value < 0.1f && gun3_status == 0) {
                    gun3_status = 1;
                }
                // Packs the three gun flags into decimal digits: hundreds for gun 3, tens for gun
                // 2, units for gun 1. Example: guns 1 and 3 knocked out gives 101.
                canon_houtou_ship_status = 100 * gun3_status + 10 * gun2_status + gun1_status;
            }
            // destroyed_screw_ena is cleared on the first hit taken after either the steering
            // factor or the screw factor has moved away from exactly 1.
            if (destroyed_screw_ena == 1) {
                if (ship_steering_factor != 1.0f || ship_screw_factor != 1.0f) {
                    destroyed_screw_ena = 0;
                }
            }
            // Brings the saved HP level with the current HP; without this the hit block would run
            // again on every frame.
            ship_prior_HP = ship_HP;

            // Critical damage advances in stages through critical_smoke_ena: 1 to 2 below 50 HP
            // (smoke plus a wreck part), 2 to 3 below 30 HP and 3 to 0 below 20 HP, each later
            // stage adding one more wreck part. Each test needs the previous stage, but they run
            // in sequence within one hit, so a single drop from 60 to 10 HP passes all three
            // stages in the same frame.
            if (ship_HP < 50f && critical_smoke_ena == 1) {
                critical_smoke_ena = 2;
                // The smoke object is kept in g_critical_smoke so that the sinking sequence can
                // destroy it when the final explosion is spawned.
                g_critical_smoke = (GameObject)Instantiate (prefab_critical_smoke, new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
                g_critical_smoke.transform.parent = transform;
                g_critical_smoke.transform.localPosition = new Vector3 (0.0f, 11.0f, -10.0f);
                g_critical_smoke.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                g_destroy_main1 = (GameObject)Instantiate (prefab_destroyed_part, transform.position, transform.rotation);
                g_destroy_main1.transform.parent = transform;
                if (myship == 0) {
                    g_destroy_main1.transform.localPosition = new Vector3 (0.0f, 13.8f, -10.57f);
                    g_destroy_main1.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
                } else {
                    g_destroy_main1.transform.localPosition = new Vector3 (0.0f, 13.8f, -10.57f);
                    g_destroy_main1.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
                }
                g_destroy_main1.transform.localEulerAngles = new Vector3 (360.0f*Random.value, 360.0f*Random.value, 360.0f*Random.value);
            
            }
            if (ship_HP < 30f && critical_smoke_ena == 2) {
                critical_smoke_ena = 3;
                g_destroy_main2 = (GameObject)Instantiate (prefab_destroyed_part, transform.position, transform.rotation);
                g_destroy_main2.transform.parent = transform;
                if (myship == 0) {
                    g_destroy_main2.transform.localPosition = new Vector3 (0.0f, 9.71f, -24.96f);
                    g_destroy_main2.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);

                } else {
                    g_destroy_main2.transform.localPosition = new Vector3 (0.0f, 12.19f, -24.96f);
                    g_destroy_main2.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
                }
                g_destroy_main2.transform.localEulerAngles = new Vector3 (360.0f*Random.value, 360.0f*Random.value, 360.0f*Random.value);
            }
            if (ship_HP < 20f && critical_smoke_ena == 3) {
                critical_smoke_ena = 0;
                g_destroy_main3 = (GameObject)Instantiate (prefab_destroyed_part, transform.position, transform.rotation);
                g_destroy_main3.transform.parent = transform;
                if (myship == 0) {
                    g_destroy_main3.transform.localPosition = new Vector3 (0.0f, 17.07f, -3.62f);
                    g_destroy_main3.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);

                } else {
                    g_destroy_main3.transform.localPosition = new Vector3 (0.0f, 15.49f, -3.62f);
                    g_destroy_main3.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
                }
                g_destroy_main3.transform.localEulerAngles = new Vector3 (360.0f*Random.value, 360.0f*Random.value, 360.0f*Random.value);

            }

        }
        // The sway keeps the heading and rewrites pitch and roll. Pitch is a 1° cosine. Roll is a
        // 3° sine plus the hit term HP_damage × t × sin(π(2 − t)), with t the remaining hit time;
        // it is 0 at the moment of the hit and grows as t falls below 2. Example: HP_damage 2 at t
        // = 1.5 gives 2 × 1.5 × sin(0.5π) = 3° of extra roll.
        transform.eulerAngles = new Vector3 (1.0f * Mathf.Cos (fluctuating_time * 1.22f), transform.eulerAngles.y, 3.0f * Mathf.Sin (fluctuating_time * 0.73f) + HP_damage * hit_fluctuating_time * Mathf.Sin (3.1415f * (2.0f - hit_fluctuating_time)));

        // On the first frame only, the player's firing bearing starts along the ship's initial
        // heading, so the aim point begins straight ahead.
        if (first_time_process == 1) {
            first_time_process = 0;
            my_fire_angle = transform.eulerAngles.y;
        }
        // Holding the keyboard key t raises target_change_trigger; the waypoint block near the end
        // consumes it, and only when myship_identify is 1.
        if (Input.GetKey("t")) {
            target_change_trigger = 1;
        }



        // all_fire_control is the computer's salvo cycle timer: it counts up, a salvo is decided
        // once it passes 5 s, and past 6 s it is reset to a negative reload value. The range check
        // at the end of this branch can hold it at -3.
        if (myship_identify == 0) {  //コンピュータが操縦する場合
            
            all_fire_control += Time.deltaTime;
            // Reads the opposing ship's HP through its ship_navigate component. Once that ship is
            // below 0 HP, the timer is forced back to 0 every frame, so it can never reach the
            // 5-second firing threshold again.
            float bc_enemy_hp = g_my_battleship.GetComponent<ship_navigate> ().ship_HP;
            if (bc_enemy_hp < 0.0f) {
                all_fire_control = 0.0f;
            }

            // Tracks the flight time of the computer's last salvo. The impact sound plays once
            // when 4 s of the computed flight time remain, which also ends tracking. In the half
            // second before that, myship_chakudan_view_enable is raised only if the salvo was
            // flagged close and gamegod_chakudan_view_disable is 0, and the impact clears it
            // again.
            if (enemy_houdan_time_count_ena == 1) {
                enemy_houdan_time += Time.deltaTime;
                if (enemy_houdan_time > houdan_arraival_time - 4.0f) {
                    sound_enemy_chakudan.PlayOneShot(sound_enemy_chakudan.clip);
                    enemy_houdan_time_count_ena = 0;
                    myship_chakudan_view_enable = 0;
                    enemy_houdan_near_chakudan = 0;
                }
                else if(enemy_houdan_time > houdan_arraival_time - 4.5f && game_manager.gamegod_chakudan_view_disable==0
                    && enemy_houdan_near_chakudan == 1)
                {
                    myship_chakudan_view_enable = 1;
                }


            }

            // The distance to the opposing ship is refreshed every frame because the range check
            // at the end of this branch uses it even when no salvo is fired.
            enemy_fire_distance = Vector3.Distance (g_my_battleship.transform.position, transform.position);
            // enemy_sound_fire_oneshot is cleared on the salvo and set again by the 6-second
            // reset, so the salvo decision runs exactly once per cycle, on the first frame past 5
            // s.
            if (all_fire_control > 5.0f && enemy_sound_fire_oneshot == 1) {

                // The chance of a full salvo depends on the stage level: 25% at level 0, 50% at
                // level 1 and 80% at any other level. At 50 HP or less a full salvo is always
                // chosen.
                if (ship_HP > 50.0f) {
                    if (game_manager.gamegod_current_stage_level == 0) {
                        if (Random.value < 0.25f) {
                            all_gun_fire_status = 1;
                        } else {
                            all_gun_fire_status = 0;
                        }
                    }else if(game_manager.gamegod_current_stage_level == 1){
                        if (Random.value < 0.5f) {
                            all_gun_fire_status = 1;
                        } else {
                            all_gun_fire_status = 0;
                        }
                    }else{
                        if (Random.value < 0.8f) {
                            all_gun_fire_status = 1;
                        } else {
                            all_gun_fire_status = 0;
                        }

                    }

                } else {
                    all_gun_fire_status = 1;
                }
                // enemy_seisha_counter limits full salvos. It is decremented on every salvo chosen
                // as full, and once it reaches 0 or below that salvo is downgraded, so a starting
                // value of N allows N − 1 full salvos. Example: starting at 3, the first two full
                // salvos pass and every later one is cancelled.
                if (all_gun_fire_status == 1) {
                    enemy_seisha_counter--;
                    if (enemy_seisha_counter <= 0) {
                        all_gun_fire_status = 0;
                    }

                }
                enemy_sound_fire_oneshot = 0;
                sound_enemy_fire.PlayOneShot(sound_enemy_fire.clip);
                // Aiming error shrinks geometrically: the error range is multiplied by 0.9 per
                // salvo, so after 10 salvos it is about 0.35 of its starting value. Each salvo
                // then draws x and y errors uniformly within plus or minus that range.
                // enemy_canon_error_rate decays more slowly, by 0.97 per salvo.
                enemy_fire_system_error_range *= 0.9f;
                enemy_fire_system_error_rate_x = 2.0f * enemy_fire_system_error_range * (0.5f - Random.value);
                enemy_fire_system_error_rate_y = 2.0f * enemy_fire_system_error_range * (0.5f - Random.value);

   
                enemy_canon_error_rate *= 0.97f;
                enemy_fire_number++;
                // A salvo whose x and y errors both fall inside ±0.08 is flagged as close; this is
                // what allows the impact view trigger in the flight-time block above.
                if (enemy_fire_system_error_rate_x < 0.08f && enemy_fire_system_error_rate_x > -0.08f
                    && enemy_fire_system_error_rate_y < 0.08f && enemy_fire_system_error_rate_y > -0.08f) {
                    enemy_houdan_near_chakudan = 1;
                }
                if (myship_identify == 0) {
                    enemy_fire_distance = Vector3.Distance (g_my_battleship.transform.position, transform.position);
                    // Flight time uses the flat-ground projectile formula R = v² sin(2θ) / g: θ =
                    // ½ asin(gR / v²), then t = R / (v cos θ). Example with g 5, v 100 and R 1000:
                    // gR / v² = 0.5, asin gives 30°, so θ = 15°, cos θ ≈ 0.966 and t ≈ 1000 / 96.6
                    // ≈ 10.4 s.
                    inner_asin = gravity_acceleration * enemy_fire_distance / (houdan_initial_speed * houdan_initial_speed);
                    upper_angle = 0.5f * Mathf.Asin (inner_asin);
                    houdan_arraival_time = enemy_fire_distance / (houdan_initial_speed * Mathf.Cos (upper_angle));
                    gravity_acceleration = 5.0f;
                    houdan_initial_speed = 100.0f;
                    enemy_houdan_time = 0.0f;
                    enemy_houdan_time_count_ena = 1;
                }
            }
            if (all_fire_control > 6.0f) {
                // The reload wait is 15 × houdan_loading_time_factor plus a random extra of up to
                // enemy_loading_delay_time. Example: factor 1, delay 10 and Random.value 0.5 give
                // -20, so the next salvo decision comes 25 s later, when the timer passes 5 again.
                all_fire_control = -15.0f * houdan_loading_time_factor - enemy_loading_delay_time * Random.value;
                enemy_sound_fire_oneshot = 1;
            }

            if (all_fire_control < 0.0f) {
                // While reloading, if the opposing ship is farther than 2001 ×
                // houdan_initial_speed_factor, the timer is held at -3 on every frame. When that
                // ship comes back in range the timer counts up from -3, so the next salvo decision
                // comes 8 s later.
                if (enemy_fire_distance <= 2001.0f*houdan_initial_speed_factor) {
                } else {
                    all_fire_control = -3.0f; //alltime加算開始
                }
            }
        } else { //人間が操縦する場合
                        

            // The fire-unavailable images show while the ship is below y -14, while no tube is
            // loaded, or while no torpedoes remain.
            if (transform.position.y < -14.0f || torpedo_chamber_number <= 0 || total_torpedo_number <=0) {
                ui_fire_status_image.enabled = true;
                ui_fire_back_status_image.enabled = true;
            } else {
                ui_fire_status_image.enabled = false;
                ui_fire_back_status_image.enabled = false;
            }
            ui_text_total_number_torpedo.text = total_torpedo_number.ToString ();
            // A bow launch request is consumed once. The torpedo spawns 18 units ahead and 3 up on
            // the ship's heading, and every launch also moves the detection marker onto the ship
            // and shows the detection alarm for 3 s, so firing gives the position away.
            if (torpedo_fire_request == 1) {
                torpedo_fire_request = 0;
                GameObject g;
                g = (GameObject)Instantiate (prefab_plane_torpedo, transform.position + 18.0f * transform.forward + 3.0f*transform.up, transform.rotation);
                g_my_yamato_detect_object.transform.position = transform.position;
                detect_text_display_request_timer = 3.0f;
                sound_topedo_fire.PlayOneShot(sound_topedo_fire.clip);
                total_torpedo_number--;
                torpedo_chamber_number--;
                // The first tube found loaded, in index order 0 to 7, is emptied and starts its
                // 30-second reload; both the total and the loaded counts drop by one.
                float reload_time = 30.0f;
                if (torpedo0_status == 1) {
                    torpedo0_status = 0;
                    torpedo0_timer = reload_time;
                } else if (torpedo1_status == 1) {
                    torpedo1_status = 0;
                    torpedo1_timer = reload_time;
                } else if (torpedo2_status == 1) {
                    torpedo2_status = 0;
                    torpedo2_timer = reload_time;
                } else if (torpedo3_status == 1) {
                    torpedo3_status = 0;
                    torpedo3_timer = reload_time;
                } else if (torpedo4_status == 1) {
                    torpedo4_status = 0;
                    torpedo4_timer = reload_time;
                } else if (torpedo5_status == 1) {
                    torpedo5_status = 0;
                    torpedo5_timer = reload_time;
                } else if (torpedo6_status == 1) {
                    torpedo6_status = 0;
                    torpedo6_timer = reload_time;
                } else if (torpedo7_status == 1) {
                    torpedo7_status = 0;
                    torpedo7_timer = reload_time;
                }
                torpedo_fire_done++;
            }
            // The stern launch follows the same steps as the bow launch, but the torpedo spawns 14
            // units behind the ship and faces backwards along -forward.
            if (torpedo_fire_back_request == 1) {
                torpedo_fire_back_request = 0;
                GameObject g;
                g = (GameObject)Instantiate (prefab_plane_torpedo, transform.position - 14.0f * transform.forward + 3.0f*transform.up, 
                    Quaternion.LookRotation(-1000.0f*transform.forward));
                g_my_yamato_detect_object.transform.position = transform.position;
                detect_text_display_request_timer = 3.0f;
                sound_topedo_fire.PlayOneShot(sound_topedo_fire.clip);
                total_torpedo_number--;
                torpedo_chamber_number--;
                float reload_time = 30.0f;
                if (torpedo0_status == 1) {
                    torpedo0_status = 0;
                    torpedo0_timer = reload_time;
                } else if (torpedo1_status == 1) {
                    torpedo1_status = 0;
                    torpedo1_timer = reload_time;
                } else if (torpedo2_status == 1) {
                    torpedo2_status = 0;
                    torpedo2_timer = reload_time;
                } else if (torpedo3_status == 1) {
                    torpedo3_status = 0;
                    torpedo3_timer = reload_time;
                } else if (torpedo4_status == 1) {
                    torpedo4_status = 0;
                    torpedo4_timer = reload_time;
                } else if (torpedo5_status == 1) {
                    torpedo5_status = 0;
                    torpedo5_timer = reload_time;
                } else if (torpedo6_status == 1) {
                    torpedo6_status = 0;
                    torpedo6_timer = reload_time;
                } else if (torpedo7_status == 1) {
                    torpedo7_status = 0;
                    torpedo7_timer = reload_time;
                }
                torpedo_fire_done++;
            }
            // Each of the eight tubes runs the same state machine: status 1 loaded, 0 reloading
            // while its timer is above 0, -1 empty and waiting. When the timer expires the tube
            // becomes -1. On a later frame it loads only if spare torpedoes exist beyond those
            // already in tubes and fewer than 8 are loaded. Example: total 3 with 3 loaded gives 0
            // spare, so the tube waits.
            if (torpedo0_timer > 0.0) {

                torpedo0_timer -= Time.deltaTime;
                if (torpedo0_timer <= 0.0f) {
                    torpedo0_timer = 0.0f;
                    torpedo0_status = -1;
                }
                ui_image_torpedo_ready0.enabled = false;

            } else if(torpedo0_status == -1 && total_torpedo_number - torpedo_chamber_number > 0 && torpedo_chamber_number < 8) {
                // Only tube 0 writes a debug log when it loads; the other seven tubes update
                // silently.
                Debug.Log ("torpedo_chamber0 set process done****");
                ui_image_torpedo_ready0.enabled = true;
                torpedo0_status = 1;
                torpedo_chamber_number++;
            }

            if (torpedo1_timer > 0.0) {

                torpedo1_timer -= Time.deltaTime;
                if (torpedo1_timer <= 0.0f) {
                    torpedo1_timer = 0.0f;
                    torpedo1_status = -1;
                }
                ui_image_torpedo_ready1.enabled = false;

            } else if(torpedo1_status == -1 && total_torpedo_number - torpedo_chamber_number > 0 && torpedo_chamber_number < 8) {
                ui_image_torpedo_ready1.enabled = true;
                torpedo1_status = 1;
                torpedo_chamber_number++;
            }
            if (torpedo2_timer > 0.0) {
                
                torpedo2_timer -= Time.deltaTime;
                if (torpedo2_timer <= 0.0f) {
                    torpedo2_timer = 0.0f;
                    torpedo2_status = -1;
                }
                ui_image_torpedo_ready2.enabled = false;

            } else if(torpedo2_status == -1 && total_torpedo_number - torpedo_chamber_number > 0 && torpedo_chamber_number < 8) {
                ui_image_torpedo_ready2.enabled = true;
                torpedo2_status = 1;
                torpedo_chamber_number++;
            }
            if (torpedo3_timer > 0.0) {
                
                torpedo3_timer -= Time.deltaTime;
                if (torpedo3_timer <= 0.0f) {
                    torpedo3_timer = 0.0f;
                    torpedo3_status = -1;
                }
                ui_image_torpedo_ready3.enabled = false;

            } else if(torpedo3_status == -1 && total_torpedo_number - torpedo_chamber_number > 0 && torpedo_chamber_number < 8) {
                ui_image_torpedo_ready3.enabled = true;
                torpedo3_status = 1;
                torpedo_chamber_number++;
            }
            if (torpedo4_timer > 0.0) {
                
                torpedo4_timer -= Time.deltaTime;
                if (torpedo4_timer <= 0.0f) {
                    torpedo4_timer = 0.0f;
                    torpedo4_status = -1;
                }
                ui_image_torpedo_ready4.enabled = false;

            } else if(torpedo4_status == -1 && total_torpedo_number - torpedo_chamber_number > 0 && torpedo_chamber_number < 8) {
                ui_image_torpedo_ready4.enabled = true;
                torpedo4_status = 1;
                torpedo_chamber_number++;
            }
            if (torpedo5_timer > 0.0) {
                
                torpedo5_timer -= Time.deltaTime;
                if (torpedo5_timer <= 0.0f) {
                    torpedo5_timer = 0.0f;
                    torpedo5_status = -1;
                }
                ui_image_torpedo_ready5.enabled = false;

            } else if(torpedo5_status == -1 && total_torpedo_number - torpedo_chamber_number > 0 && torpedo_chamber_number < 8) {
                ui_image_torpedo_ready5.enabled = true;
                torpedo5_status = 1;
                torpedo_chamber_number++;
            }
            if (torpedo6_timer > 0.0) {
                
                torpedo6_timer -= Time.deltaTime;
                if (torpedo6_timer <= 0.0f) {
                    torpedo6_timer = 0.0f;
                    torpedo6_status = -1;
                }
                ui_image_torpedo_ready6.enabled = false;

            } else if(torpedo6_status == -1 && total_torpedo_number - torpedo_chamber_number > 0 && torpedo_chamber_number < 8) {
                ui_image_torpedo_ready6.enabled = true;
                torpedo6_status = 1;
                torpedo_chamber_number++;
            }
            if (torpedo7_timer > 0.0) {
                
                torpedo7_timer -= Time.deltaTime;
                if (torpedo7_timer <= 0.0f) {
                    torpedo7_timer = 0.0f;
                    torpedo7_status = -1;
                }
                ui_image_torpedo_ready7.enabled = false;

            } else if(torpedo7_status == -1 && total_torpedo_number - torpedo_chamber_number > 0 && torpedo_chamber_number < 8) {
                ui_image_torpedo_ready7.enabled = true;
                torpedo7_status = 1;
                torpedo_chamber_number++;
            }

            // The horizontal stick has a ±0.3 dead zone; beyond it the aim rate is 1.5 × (x −
            // 0.3), or 1.5 × (x + 0.3) on the left. Full deflection gives 1.05, which turns the
            // firing bearing at 6 × 1.05 = 6.3° per second.
            float tmp_fire_canon = 0.0f;
            float tmp_all_joy_h = 0.0f;
            tmp_all_joy_h = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw ("Horizontal");
            ui_text_joystick_raw.text = tmp_all_joy_h.ToString ("F2");

            if (tmp_all_joy_h > 0.3f) {
                right_canon = 1;
                left_canon = 0;
                tmp_fire_canon = 1.5f * (tmp_all_joy_h - 0.3f);
            } else if (tmp_all_joy_h < -0.3f) {
                left_canon = 1;
                right_canon = 0;
                tmp_fire_canon = 1.5f * (tmp_all_joy_h + 0.3f);
            } else {
                right_canon = 0;
                left_canon = 0;
                tmp_fire_canon = 0.0f;
            }

            // The vertical stick uses the same ±0.3 dead zone and 1.5 scale. Full deflection gives
            // 1.05, which changes the firing distance by 105 units per second.
            float tmp_all_fire_distance = 0.0f;
            float tmp_all_joy_v = 0.0f;
            tmp_all_joy_v = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw ("Vertical");
            if (tmp_all_joy_v > 0.3f) {
                up_canon = 1;
                down_canon = 0;
                tmp_all_fire_distance = 1.5f * (tmp_all_joy_v - 0.3f);
            } else if (tmp_all_joy_v < -0.3f) {
                down_canon = 1;
                up_canon = 0;
                tmp_all_fire_distance = 1.5f * (tmp_all_joy_v + 0.3f);
            } else {
                up_canon = 0;
                down_canon = 0;
                tmp_all_fire_distance = 0.0f;
            }



            // myship_houtou_status is a bit mask: bits 1, 2 and 4 light gun lamps 1 to 3. Example:
            // a value of 5 lights lamps 1 and 3 and turns lamp 2 off.
            if ((myship_houtou_status & 1) != 0) {
                ui_lamp_gun_1.enabled = true;
            } else {
                ui_lamp_gun_1.enabled = false;
            }
            if ((myship_houtou_status & 2) != 0) {
                ui_lamp_gun_2.enabled = true;
            } else {
                ui_lamp_gun_2.enabled = false;
            }
            if ((myship_houtou_status & 4) != 0) {
                ui_lamp_gun_3.enabled = true;
            } else {
                ui_lamp_gun_3.enabled = false;
            }


            // A raised fire trigger stays armed for at most 3 s, and its timer is zeroed while it
            // is down, so each new trigger gets a full 3-second window.
            if (myship_fire_trigger == 1) {
                myship_fire_trigger_timer += Time.deltaTime;
                if (myship_fire_trigger_timer > 3.0f) {
                    myship_fire_trigger = 0;
                }
            } else {
                myship_fire_trigger_timer = 0.0f;
            }
            // A shot needs the trigger armed, the reload time below 0 and at least one working gun
            // bit. The firing sound plays once, then a 1.7-second delay counts down inside the
            // 3-second trigger window. When it expires, the trigger drops, reload restarts at 15 ×
            // houdan_loading_time_factor, and the sound, error rate and delay are reset for the
            // next shot.
            if (myship_fire_trigger == 1 && myship_fire_canon_reloadtime < 0.0f) {
                Debug.Log ("Houtou_status");
                Debug.Log (myship_houtou_status);
                if (myship_houtou_status != 0) {
                    if (fire_sound_enable == 1) {
                        sound_enemy_fire.PlayOneShot (sound_my_fire.clip);
                        fire_sound_enable = 0;
                    }
                    myship_fire_trigger_delaytime -= Time.deltaTime;
                    if (myship_fire_trigger_delaytime < 0.0f) {
                        myship_fire_trigger = 0;
                        all_fire_control = 6.0f;
                        myship_fire_canon_reloadtime = 15.0f * houdan_loading_time_factor;
                        canon_reloadsound_enable = 1;
                        fire_sound_enable = 1;
                        // The player's error rate is restored to its default on every shot, or to
                        // a third of it while gamegod_meichu_up is 1.
                        my_canon_error_rate = my_canon_error_rate_default;
                        if (game_manager.gamegod_meichu_up == 1) {
                            my_canon_error_rate = my_canon_error_rate_default / 3.0f;
                        }
                        my_fire_number++;
                        myship_fire_trigger_delaytime = 1.7f;
                    }
                }
            }
            // For the player ship, all_fire_control is set to 6 on a shot and then falls by one
            // per second here.
            all_fire_control -= Time.deltaTime; //alltime加算中断
            myship_fire_canon_reloadtime -= Time.deltaTime;
            // The reload sound plays once per reload, when 5.4 s remain; canon_reloadsound_enable
            // is re-armed only by the next shot.
            if (myship_fire_canon_reloadtime < 5.4f && canon_reloadsound_enable == 1) {
                sound_houdan_loading.PlayOneShot (sound_houdan_loading.clip);
                canon_reloadsound_enable = 0;
            }



            // This sets the status text only when the distance is above 2000; nothing in this
            // branch writes any other text to it.
            if (my_fire_distance > 2000.0f) {
                ui_text_canonstatus.text = "Range Over";
            }

            // Stick rates are turned into aim changes here, and the distance is then clamped to
            // [100, 2002 × houdan_initial_speed_factor]. Example with factor 1: at 1990 and full
            // forward stick for 1 s the distance would reach 2095, so it is held at 2002.
            my_fire_angle += Time.deltaTime * 6.0f * tmp_fire_canon;
            my_fire_distance += Time.deltaTime * 100.0f * tmp_all_fire_distance;
            if (my_fire_distance > 2002.0f*houdan_initial_speed_factor) {
                my_fire_distance = 2002.0f*houdan_initial_speed_factor;
            }
            if (my_fire_distance < 100.0f) {
                my_fire_distance = 100.0f;
            }

            if (bonus_stage_game < 19) {
                // The aim point lies on the water plane at the chosen distance and bearing: x = d
                // sin θ and z = d cos θ, matching Unity's yaw where 0° faces +z and 90° faces +x.
                // Example: bearing 90 and distance 1000 put the target 1000 units along +x from
                // the ship.
                float fire_angle_rad = my_fire_angle * 3.1415f / 180.0f;
                g_fire_target.transform.position = new Vector3 (my_fire_distance * Mathf.Sin (fire_angle_rad), 0.0f, my_fire_distance * Mathf.Cos (fire_angle_rad)) + transform.position;
            } else {
                // From bonus_stage_game 19 upward the free aim is ignored and the target is fixed
                // 1000 units straight ahead.
                g_fire_target.transform.position = transform.position + transform.forward * 1000.0f;
            }
            fire_target_x = g_fire_target.transform.position.x;
            fire_target_z = g_fire_target.transform.position.z;


            // The distance text shows twice the world distance, with no decimals. Example: 600
            // world units read as 1200.
            enemy_distance = Vector3.Distance (transform.position, g_enemy_battleship.transform.position);
            float tmp_contact_range = 2.0f * enemy_distance;
            ui_text_distance.text = tmp_contact_range.ToString ("F0");
            ui_text_distance.color = Color.yellow;


            // The remaining count sums the three turret counts while the ship floats, and reads 0
            // once HP has reached 0 or below.
            if (ship_HP > 0.0f) {
                myship_remain_houdan_num = houtou_1st_houdan_remain + houtou_2nd_houdan_remain + houtou_3rd_houdan_remain;
            } else {
                myship_remain_houdan_num = 0;
            }
   
        }


        // Computer steering runs only for bonus_stage_game below 3. At player level 0 without
        // challenge mode it uses a simple waypoint navigator. At level 1 or above, or in challenge
        // mode, it uses the timed strategy planner.
        if (bonus_stage_game < 3) {
            if (game_manager.gamegod_my_level == 0 && level2_challenge_mode != 1 && myship_identify == 0) {
                if (game_manager.gamegod_debug_debugmode == 1) {
                    ui_text_myship_position.text = "old ";
                }
                //2014/0918空母戦での対応
                if (Vector3.Distance (target_position, transform.position) > 0.1f && ship_HP > 0.0f && myship_identify == 0) {
                    // The waypoint navigator turns only when more than 0.1 from the waypoint and
                    // afloat. Without rudder damage it slerps toward the waypoint by 0.02 ×
                    // deltaTime of the remaining angle per frame, a very slow turn. With rudder
                    // damage it instead turns steadily at 3° per second.
                    if (ship_steering_factor == 1.0f) {
                        transform.rotation = Quaternion.Slerp (transform.rotation,
                            Quaternion.LookRotation (target_position - transform.position), Time.deltaTime * 0.02f);
                    } else {
                        transform.Rotate (new Vector3 (0, 3.0f * Time.deltaTime, 0));
                        my_ladder_status_string = "Rudder Damaged \n";
                    }
                    // Screw damage replaces the speed with the screw factor itself, for example
                    // 0.1 after a collision, and an open bonus result display stops the ship
                    // entirely.
                    if (ship_screw_factor < 1.0f) {
                        move_speed = ship_screw_factor;
                        my_screw_status_string = "Screw Damaged \n";
                    }
                    if (bonus_result_display_status == 1) {
                        move_speed = 0.0f;
                    }
                    transform.position = transform.position + transform.forward * Time.deltaTime * move_speed;
                    ui_text_enemyship_status.text = my_ladder_status_string + my_screw_status_string + myship_status_string;
                }

            } else if (game_manager.gamegod_my_level >= 1 || level2_challenge_mode == 1) { 
                //level2 以上の戦い; 他の場合はmyshipが人間である場合
                if (myship_identify == 0) { // my_identify == 1 は人が操る場合である
                    // The planner compares its own HP with the opposing ship's HP, read from that
                    // ship's component, to decide whether it is ahead.
                    float bc_enemy_hp = g_my_battleship.GetComponent<ship_navigate> ().ship_HP;

                    // In debug mode the text shows the planner state: strategy mode, fight mode
                    // and option, enemy selection, level, time to the next re-plan, the core and
                    // relative angles and the target speed.
                    if (game_manager.gamegod_debug_debugmode == 1) {
                        ui_text_myship_position.text = "new : lsm=" + level2_strategy_mode.ToString () + "  lfm=" + level2_fight_mode.ToString () + " op: " + level2_fight_mode_option.ToString ()
                        + "\ne: " + game_manager.gamegod_enemyship_select.ToString () + " level=" + game_manager.gamegod_my_level.ToString () + " t=" + level2_steering_time.ToString ("F0")
                        + " \n c-angle=" + level2_steering_target_angle_core.ToString ("F0") + " angle=" + level2_steering_target_relative_angle.ToString ("F0")
                        + " spd=" + level2_speed_target.ToString ("F2");
                    } else {
                        ui_text_myship_position.text = "";
                    }


                    // A new plan is made each time level2_steering_time runs out. The time mode is
                    // 0 before 90 s. After 90 s it is 1 unless this ship has more HP. After 180 s
                    // it is 2, dropping to 1 when ahead and to 0 when ahead by more than 30.
                    // Example: at 200 s with HP 80 against 60 the mode becomes 1.
                    level2_steering_time -= Time.deltaTime;
                    level2_steering_target_angle_max = 10.0f; //±10 degree
                    if (level2_steering_time < 0.0f) {
                        level2_strategy_timemode = 0; //前半戦
                        if (level2_strategy_time > 90.0f) {
                            level2_strategy_timemode = 1;
                            if (ship_HP > bc_enemy_hp) {
                                level2_strategy_timemode = 0;
                            }
                        }
                        if (level2_strategy_time > 180.0f) {
                            level2_strategy_timemode = 2; //中盤戦
                            if (ship_HP > bc_enemy_hp) {
                                level2_strategy_timemode = 1;
                            }
                            if (ship_HP > bc_enemy_hp + 30.0f) {
                                level2_strategy_timemode = 0;
                            }
                        }
                        level2_speed_target = 1.0f; //default
                        // The next re-plan comes after a random fraction of
                        // level2_steering_time_max plus one second per 100 units of distance;
                        // several options below overwrite this with fixed times. Example: max 4,
                        // Random.value 0.5 and distance 1500 give 2 + 15 = 17 s.
                        level2_steering_time = level2_steering_time_max * Random.value;
                        level2_steering_time += Vector3.Distance (g_my_battleship.transform.position, transform.position) / 100.0f; //最大４秒程度
                        // level2_anglechange_ena starts the turn toward the new heading; the
                        // rudder logic below clears it once the heading is within 3°.
                        level2_anglechange_ena = 1; //変針中
                        Debug.Log (level2_steering_time.ToString ());
                        if (level2_strategy_timemode == 0) {
                            level2_fight_mode = 0;
                            // Mode 0 picks its option by distance scaled by
                            // houdan_initial_speed_factor: below 1700 is option 1, above 1900
                            // option 2, above 1800 option 3, and 1700 to 1800 option 4. The
                            // above-1900 test has to come before the above-1800 test, or option 2
                            // could never be reached.
                            if (Vector3.Distance (g_my_battleship.transform.position, transform.position) < 1700.0f*houdan_initial_speed_factor) {
                                //近すぎる時は、反転して一気に逃げる
                                level2_fight_mode_option = 1;
                                // Each option toggles its core angle between two values on
                                // successive re-plans, so repeated plans zigzag. The core angle is
                                // measured from the bearing toward the opposing ship; here it is
                                // ±170, nearly straight away.
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == 170.0f) {
                                    level2_steering_target_angle_core = -170.0f;
                                } else {
                                    level2_steering_target_angle_core = 170.0f;
                                }
                            } else if (Vector3.Distance (g_my_battleship.transform.position, transform.position) > 1900.0f*houdan_initial_speed_factor) {
                                //離れすぎている場合には、２分の１Ｔ字戦法
                                level2_fight_mode_option = 2;
                                // Option 2 fixes the next re-plan at 5 s, alternates between -70
                                // and -100 off the bearing, and with 30% chance sets the target
                                // speed to 0 so the ship drifts to a stop.
                                level2_steering_time = 5.0f; //５秒タイマながくする
                                if (level2_steering_target_angle_core == -70.0f) {
                                    level2_steering_target_angle_core = -100.0f;
                                } else {
                                    level2_steering_target_angle_core = -70.0f;
                                }
                                level2_speed_target = 1.0f;
                                if (Random.value < 0.3f) {
                                    level2_speed_target = 0.0f;
                                }

                            } else if (Vector3.Distance (g_my_battleship.transform.position, transform.position) > 1800.0f*houdan_initial_speed_factor) {
                                //さらに近づく
                                level2_fight_mode_option = 3;
                                // Option 3 alternates between -10 and -50 off the bearing at full
                                // speed, so the ship closes the range.
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == -10.0f) {
                                    level2_steering_target_angle_core = -50.0f;
                                } else {
                                    level2_steering_target_angle_core = -10.0f;
                                }
                            } else {
                                //もっと近づく
                                level2_fight_mode_option = 4;
                                // Option 4 holds the plan for 5 to 10 s, alternates between -105
                                // and -75 off the bearing, and with 30% chance cuts the target
                                // speed to 0.1.
                                level2_steering_time = 5.0f + 5.0f * Random.value;
                                level2_speed_target = 1.0f;
                                if (Random.value < 0.3f) {
                                    level2_speed_target = 0.1f;
                                }
                                if (level2_steering_target_angle_core == -105.0f) {
                                    level2_steering_target_angle_core = -75.0f;
                                } else {
                                    level2_steering_target_angle_core = -105.0f;
                                }

                            }
                        }
                        if (level2_strategy_timemode == 2) {
                            // Mode 2 uses unscaled distance bands of 1500, 700, 400 and 200.
                            // Beyond 1500 it zigzags ±25 toward the opposing ship, and closer in
                            // it swings to wider angles off the bearing.
                            level2_fight_mode = 1;
                            if (Vector3.Distance (g_my_battleship.transform.position, transform.position) > 1500.0f) {
                                //終盤戦はまっすぐに近づく
                                level2_fight_mode_option = 1;
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == 25.0f) {
                                    level2_steering_target_angle_core = -25.0f;
                                } else {
                                    level2_steering_target_angle_core = 25.0f;
                                }
                            } else if (Vector3.Distance (g_my_battleship.transform.position, transform.position) > 700.0f) {
                                //260～360度への戦い
                                level2_fight_mode_option = 2;
                                // In this band the speed stays at the default 1 unless the 20%
                                // draw lowers it to 0.2.
                                level2_steering_time = 5.0f + 5.0f * Random.value;
                                if (Random.value < 0.2f) {
                                    level2_speed_target = 0.2f;
                                }
                                if (level2_steering_target_angle_core == -60.0f) {
                                    level2_steering_target_angle_core = -40.0f;
                                } else {
                                    level2_steering_target_angle_core = -60.0f;
                                }
                            } else if (Vector3.Distance (g_my_battleship.transform.position, transform.position) > 400.0f) {
                                level2_fight_mode_option = 3;
                                level2_steering_time = 5.0f + 5.0f * Random.value;
                                if (Random.value < 0.1f) {
                                    level2_speed_target = 0.2f;
                                }
                                if (level2_steering_target_angle_core == -80.0f) {
                                    level2_steering_target_angle_core = -50.0f;
                                } else {
                                    level2_steering_target_angle_core = -80.0f;
                                }

                            } else if (Vector3.Distance (g_my_battleship.transform.position, transform.position) > 200.0f) { //40m以上近接の場合
                                // Between 200 and 400 units the ship holds full speed while
                                // alternating between -80 and -90 off the bearing.
                                level2_fight_mode_option = 4;
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == -80.0f) {
                                    level2_steering_target_angle_core = -90.0f;
                                } else {
                                    level2_steering_target_angle_core = -80.0f;
                                }
                            } else {
                                // Inside 200 units, the last case with no option number set, the
                                // ship turns to -140 or -160, almost reversing away.
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == -160.0f) {
                                    level2_steering_target_angle_core = -140.0f;
                                } else {
                                    level2_steering_target_angle_core = -160.0f;
                                }
                            }

                        }
                        if (level2_strategy_timemode == 1) {
                            // Mode 1 uses bands scaled by houdan_initial_speed_factor of 1800,
                            // 1400 and 1000. Far away it closes at ±45; at middle range it holds
                            // or stops; in the nearer bands it turns 80 to 90 or 140 to 160 away.
                            level2_fight_mode = 2;
                            if (Vector3.Distance (g_my_battleship.transform.position, transform.position) > 1800.0f*houdan_initial_speed_factor) {
                                //近づく
                                level2_fight_mode_option = 1;
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == 45.0f) {
                                    level2_steering_target_angle_core = -45.0f;
                                } else {
                                    level2_steering_target_angle_core = 45.0f;
                                }
                            } else if (Vector3.Distance (g_my_battleship.transform.position, transform.position) > 1400.0f*houdan_initial_speed_factor) {
                                //現状維持,ロートルを伸ばすと分かりやすいと思う。とてつもなくながくするかあるいは
                                //速度を０にするか。
                                level2_fight_mode_option = 2;
                                // Option 2 holds this plan for 8 s and with 30% chance sets the
                                // target speed to 0.
                                level2_steering_time = 8.0f;
                                level2_speed_target = 1.0f;
                                if (Random.value < 0.3f) {
                                    level2_speed_target = 0.0f;
                                }
                                if (level2_steering_target_angle_core == -65.0f) {
                                    level2_steering_target_angle_core = -90.0f;
                                } else {
                                    level2_steering_target_angle_core = -65.0f;
                                }

                            } else if (Vector3.Distance (g_my_battleship.transform.position, transform.position) > 1000.0f*houdan_initial_speed_factor) {
                                //逃げる
                                level2_fight_mode_option = 3;
                                // Option 3 holds for 5 s, alternates between 80 and 90 off the
                                // bearing, and with 30% chance stops.
                                level2_steering_time = 5.0f;
                                level2_speed_target = 1.0f;
                                if (Random.value < 0.3f) {
                                    level2_speed_target = 0.0f;
                                }
                                if (level2_steering_target_angle_core == 80.0f) {
                                    level2_steering_target_angle_core = 90.0f;
                                } else {
                                    level2_steering_target_angle_core = 80.0f;
                                }

                            } else { //400m以内に近づいたら逃げる
                                // The closest band of mode 1 alternates between 140 and 160 off
                                // the bearing at full speed.
                                level2_fight_mode_option = 4; //素直な回避
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == 160.0f) {
                                    level2_steering_target_angle_core = 140.0f;
                                } else {
                                    level2_steering_target_angle_core = 160.0f;
                                }
                            }
                        }
                        // The relative angle is the core angle times level2_strategy_direction
                        // plus a random jitter of ±5° (10 × (Random.value − 0.5)). It is added to
                        // the bearing toward the opposing ship, then shifted by 360 to lie within
                        // ±180 of the current heading. Example: bearing 350 plus 30 gives 380;
                        // with heading 10 the difference of 370 is above 180, so the target
                        // becomes 20.
                        level2_steering_target_relative_angle = level2_steering_target_angle_core * level2_strategy_direction +
                            level2_steering_target_angle_max * (Random.value - 0.5f);
                        level2_steering_target_angle = Quaternion.LookRotation (g_my_battleship.transform.position - transform.position).eulerAngles.y
                        + level2_steering_target_relative_angle;
                        if (level2_steering_target_angle - transform.rotation.eulerAngles.y > 180.0f) {
                            level2_steering_target_angle -= 360.0f;
                        } //ボーダをまたいだ時の処理で戻る時が重要
                        if (level2_steering_target_angle - transform.rotation.eulerAngles.y < -180.0f) {
                            level2_steering_target_angle += 360.0f;
                        } //ボーダをまたいだ時の処理で戻る時が重要
                                                                                                                           
                        Debug.Log ("*** Rotation Angle Change ***");
                        Debug.Log (level2_steering_target_angle);
                        Debug.Log (transform.rotation.eulerAngles.y);
                    }


                    // The rudder builds up at 0.2·myship_steering_factor per second. It is
                    // released within 3° of the target, which stops overshoot. The heading is
                    // taken within ±180 of the target, so a turn across 0/360 still ends there.
                    float heading_near_target = level2_steering_target_angle + Mathf.DeltaAngle (level2_steering_target_angle, transform.rotation.eulerAngles.y);
                    // Positive myship_steering_angle turns toward increasing yaw, so the rudder
                    // moves positive while the heading is below the target and negative while it
                    // is above. The rudder is only released once the heading passes inside the 3°
                    // band.
                    if (heading_near_target < level2_steering_target_angle && level2_anglechange_ena == 1) {
                        if (myship_steering_angle < 1.0f) {
                            myship_steering_angle += 0.2f * myship_steering_factor * Time.deltaTime;
                        }
                        if (heading_near_target > level2_steering_target_angle - 3.0f) {
                            level2_anglechange_ena = 0;
                            myship_steering_angle = 0.0f;
                        }
                    } else {
                        if (heading_near_target > level2_steering_target_angle && level2_anglechange_ena == 1) {
                            if (myship_steering_angle > -1.0f) {
                                myship_steering_angle -= 0.2f * myship_steering_factor * Time.deltaTime;
                            }
                            if (heading_near_target < level2_steering_target_angle + 3.0f) {
                                level2_anglechange_ena = 0;
                                myship_steering_angle = 0.0f;
                            }
                        }
                    }

                    // Speed moves toward level2_speed_target × move_speed_max at
                    // level2_speed_delta_max per second, rising to the maximum or falling to 0.
                    // Near the target it steps above and below it on alternate frames. Example: a
                    // target speed of 0 brings the ship to a stop.
                    if (move_speed < level2_speed_target * move_speed_max) {
                        move_speed += level2_speed_delta_max * Time.deltaTime;
                        if (move_speed > move_speed_max) {
                            move_speed = move_speed_max;
                        }
                    } else {
                        move_speed -= level2_speed_delta_max * Time.deltaTime;
                        if (move_speed <= 0.0f) {
                            move_speed = 0.0f;
                        }
                    }
                    //2014/0918空母戦での対応
                    if (ship_steering_factor < 1.0f) {
                        myship_steering_angle = 1.5f;
                        my_ladder_status_string = "Rudder Damaged \n";
                    }
                    if (ship_screw_factor < 1.0f) {
                        move_speed = ship_screw_factor;
                        my_screw_status_string = "Screw Damaged \n";
                    }
                    if (bonus_result_display_status == 1) {
                        move_speed = 0.0f;
                    }
                    // Applies the rudder as 3 × myship_steering_angle degrees per second of yaw,
                    // then moves the ship along its new heading.
                    transform.Rotate (new Vector3 (0, 3.0f * myship_steering_angle * Time.deltaTime, 0));
                    transform.position = transform.position + transform.forward * Time.deltaTime * move_speed;
                    ui_text_enemyship_status.text = my_ladder_status_string + my_screw_status_string + myship_status_string;

                    if (camera_position_y < -50.0f) {
                        ui_text_enemyship_status.text = ""; //草原の風や夕焼けの海の場合は常にoffとなる
                    }

                }
            }
        } else if(myship_identify == 0 && bonus_stage_game > 9){
            // In carrier bonus stages (bonus_stage_game above 9) the computer ship is held at
            // enemyship_position_for_bonus_stage every frame; for values 3 to 9 neither branch
            // moves it.
            transform.position = enemyship_position_for_bonus_stage;

        }

        if (game_manager.gamegod_bonus_stage > 9) {
            // Whatever the navigation above wrote, the enemy status text is blanked in every bonus
            // stage above 9.
            ui_text_enemyship_status.text = ""; //ボーナスステージは常にoffとなる
        }
              

        // Player driving runs only while afloat. Submarine depth control comes first, then
        // steering and speed from the second stick pair, lamps, HUD and radar.
        if (myship_identify == 1 && ship_HP > 0.0f) {

            if (bonus_stage_game >= 20) {
                // In submarine stages (bonus_stage_game 20 and up) the vertical stick changes
                // dive_speed by 0.4 per second at full deflection, clamped to [-2, 3], with
                // positive meaning up. With the stick near centre, speeds below 0.1 shrink tenfold
                // per frame and below 0.001 snap to 0, so small drift stops quickly.
                float tmp_dive_joy_v = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw ("Vertical");
                dive_speed += 0.4f * tmp_dive_joy_v * Time.deltaTime;
                if (dive_speed > 3.0f) {
                    dive_speed = 3.0f;
                }
                if (dive_speed < -2.0f) {
                    dive_speed = -2.0f;
                }

                if (Mathf.Abs (tmp_dive_joy_v) < 0.1f) {
                    if (Mathf.Abs (dive_speed) < 0.001f) {
                        dive_speed = 0.0f;
                    } else if (Mathf.Abs (dive_speed) < 0.1f) {
                        dive_speed *= 0.1f;
                    }
                }
                // Depth changes by 3 × dive_speed per second. Example: dive_speed -2 descends 6 m
                // per second, so from 0 the boat reaches -13 in about 2.2 s.
                submarine_depth += 3.0f * dive_speed * Time.deltaTime;
                // Mode 0 is the band from the surface to -13. Breaching 0 clamps the depth, and a
                // fast rise above 0.8 throws two spray objects at the bow, only the first parented
                // to the hull. Reaching -13 stops the boat there and enters the hold mode.
                if (submarine_depth_mode == 0) {
                    if (submarine_depth > 0.0f) {
                        submarine_depth = 0.0f;
                        if (dive_speed > 0.8f) {
                            GameObject g3;
                            g3 = (GameObject)Instantiate (prefab_water_pile, transform.position + transform.forward * 5.0f,
                                Quaternion.LookRotation (-1000.0f * transform.forward + 1000.0f * transform.up));
                            g3.transform.parent = transform;
                            GameObject g4;
                            g4 = (GameObject)Instantiate (prefab_water_pile, transform.position + transform.forward * 2.0f,
                                Quaternion.LookRotation (-100.0f * transform.forward + 1000.0f * transform.up));

                        }
                        dive_speed = 0.0f;
                    } else if (submarine_depth < -13.0f) {
                        submarine_depth = -13.0f;
                        dive_speed = 0.0f;
                        submarine_depth_mode = 1;
                    }
                } else if (submarine_depth_mode == 2) {
                    // Mode 2 is the deep band from -13 to -100. Rising back to -13 returns to the
                    // hold mode, and -100 is a hard floor where dive_speed is zeroed.
                    if (submarine_depth > -13.0f) {
                        submarine_depth = -13.0f;
                        dive_speed = 0.0f;
                        submarine_depth_mode = 1;
                    } else if (submarine_depth < -100.0f) {
                        submarine_depth = -100.0f;
                        dive_speed = 0.0f;
                    }

                } else if (submarine_depth_mode == 1) {
                    // Mode 1 holds at exactly -13 until the stick is pushed up (mode 0) or down
                    // (mode 2), which keeps the boat at periscope depth without stick input.
                    if (tmp_dive_joy_v > 0.01f) {
                        submarine_depth_mode = 0;
                    } else if (tmp_dive_joy_v < -0.01f) {
                        submarine_depth_mode = 2;
                    } else {
                        submarine_depth_mode = 1;
                        submarine_depth = -13.0f;
                    }
                }


                ui_text_firelength.text = submarine_depth.ToString ("F1") + " m";
                // The dive indicator shifts 18 UI units per unit of dive_speed from its rest
                // position.
                ui_range_reading.rectTransform.localPosition = new Vector2 (-243.0f, -399.0f + dive_speed * 18f);


                // Running shallower than -3 after the first 30 s, or at under 90 HP, reveals the
                // boat on every frame. The marker is placed move_speed × 5 − y / 5 ahead, so
                // deeper and faster puts it further forward. Example: speed 4 at y -10 gives 20 +
                // 2 = 22 units ahead. Below 70 HP the top speed also drops to 3.
                if (((submarine_depth > -3.0f && all_time > 30.0f) || ship_HP < 90.0f)) {
                    g_my_yamato_detect_object.transform.position = transform.position + (move_speed * 5.0f - transform.position.y / 5.0f) * transform.forward;
                    detect_text_display_request_timer = 3.0f;
                    if (ship_HP < 70.0f) {
                        move_speed_max = 3.0f; //ダメージにより逃げ足遅くなる
                    }
                }
                // The dive sounds play once per dive. They re-arm only when the boat rises above
                // -0.7 and play when it sinks below -1, and the gap keeps small bobbing around one
                // depth from re-triggering them.
                if (submarine_depth < -1.0f && sub_dive_start == 1) {
                    sub_dive_start = 0;
                    sound_sobmarine_dive.PlayOneShot (sound_sobmarine_dive.clip);
                    sound_4gong.PlayOneShot (sound_4gong.clip);
                }

                if (submarine_depth > -0.7f) {
                    sub_dive_start = 1;
                }

                // The operating sound restarts whenever it is not playing while the boat is deeper
                // than -5, giving a continuous loop at depth.
                if (submarine_depth < -5.0f && !sound_submarine_operate_and_sonner.isPlaying) {
                    sound_submarine_operate_and_sonner.PlayOneShot (sound_submarine_operate_and_sonner.clip);
                }

                // Periodic forced reveals depend on remained_game_time: above 600 every 150 s,
                // above 300 every 100 s, above 120 every 30 s. Otherwise time_detect_control
                // becomes 2, which reveals the boat on every frame from then on.
                detect_control_float_timer -= Time.deltaTime;
                if (detect_control_float_timer <= 0.0f) {
                    if (remained_game_time > 600) {
                        detect_control_float_timer = 150.0f;
                        time_detect_control = 1;
                        g_my_yamato_detect_object.transform.position = transform.position + (move_speed * 5.0f - transform.position.y / 5.0f) * transform.forward;

                        detect_text_display_request_timer = 3.0f;

                    } else if (remained_game_time > 300) {
                        detect_control_float_timer = 100.0f;
                        time_detect_control = 1;
                        g_my_yamato_detect_object.transform.position = transform.position + (move_speed * 5.0f - transform.position.y / 5.0f) * transform.forward;

                        detect_text_display_request_timer = 3.0f;

                    } else if (remained_game_time > 120) {
                        detect_control_float_timer = 30.0f;
                        time_detect_control = 1;
                        g_my_yamato_detect_object.transform.position = transform.position + (move_speed * 5.0f - transform.position.y / 5.0f) * transform.forward;

                        detect_text_display_request_timer = 3.0f;

                    } else {
                        time_detect_control = 2;
                        g_my_yamato_detect_object.transform.position = transform.position + (move_speed * 5.0f - transform.position.y / 5.0f) * transform.forward;

                        detect_text_display_request_timer = 3.0f;
                    }
                }
                if (time_detect_control == 2) { //Game is over soon
                    g_my_yamato_detect_object.transform.position = transform.position + (move_speed * 5.0f - transform.position.y / 5.0f) * transform.forward;

                    detect_text_display_request_timer = 3.0f;
                }
                // Speed also reveals the boat. Without gamegod_ads_privilege3, speeds above 8
                // reveal it on every frame and above 6 once every 10 s. With it, the thresholds
                // are 9.8 and 8 and the interval is 20 s. move_hide_timer is shared by both cases.
                if (game_manager.gamegod_ads_privilege3 == 0) {
                    if (move_speed > 8.0f) {
                        g_my_yamato_detect_object.transform.position = transform.position + (move_speed * 5.0f - transform.position.y / 5.0f) * transform.forward;

                        detect_text_display_request_timer = 3.0f;

                    } else if (move_speed > 6.0f) {
                        move_hide_timer -= Time.deltaTime;
                        if (move_hide_timer < 0.0f) {
                            move_hide_timer = 10.0f;
                            g_my_yamato_detect_object.transform.position = transform.position + (move_speed * 5.0f - transform.position.y / 5.0f) * transform.forward;

                            detect_text_display_request_timer = 3.0f;

                        }
                    }
                } else { //全て差分で考えるのが良い。
                    if (move_speed > 9.8f) {
                        g_my_yamato_detect_object.transform.position = transform.position + (move_speed * 5.0f - transform.position.y / 5.0f) * transform.forward;

                        detect_text_display_request_timer = 3.0f;

                    } else if (move_speed > 8.0f) {
                        move_hide_timer -= Time.deltaTime;
                        if (move_hide_timer < 0.0f) {
                            move_hide_timer = 20.0f;
                            g_my_yamato_detect_object.transform.position = transform.position + (move_speed * 5.0f - transform.position.y / 5.0f) * transform.forward;

                            detect_text_display_request_timer = 3.0f;
                        }
                    }
                }
                // Every reveal sets a 3-second alarm window, and the alarm text is visible while
                // that timer is positive.
                detect_text_display_request_timer -= Time.deltaTime;
                if (detect_text_display_request_timer > 0.0f) {
                    ui_text_detect_alarm.enabled = true;
                } else {
                    ui_text_detect_alarm.enabled = false;
                }
                // The short-range alarm follows its own countdown in the same way: visible while
                // too_short_range_info_timer is positive.
                too_short_range_info_timer -= Time.deltaTime;
                if (too_short_range_info_timer > 0.0f) {
                    ui_text_shortrange_alarm.enabled = true;
                } else {
                    ui_text_shortrange_alarm.enabled = false;
                }


            }

            // The second stick pair drives the hull. Horizontal2 moves the rudder at 0.2 ×
            // myship_steering_factor per second, clamped to ±1. Leaving the battle area forces a
            // full turn of 1 and sets the warning line.
            float tmp_all_joy_h2 = 0.0f;
            float tmp_all_joy_v2 = 0.0f;
            tmp_all_joy_h2 = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw ("Horizontal2");
            tmp_all_joy_v2 = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw ("Vertical2");

            myship_steering_angle += 0.2f * tmp_all_joy_h2 * myship_steering_factor * Time.deltaTime;
            if (myship_steering_angle > 1.0f) {
                myship_steering_angle = 1.0f;
            }
            if (myship_steering_angle < -1.0f) {
                myship_steering_angle = -1.0f;
            }
            if (g_mygame_manager.GetComponent<GameMaster> ().out_of_area == 1) {
                
                my_fire_range_status_string = "OUT OF BATTLE AREA \n";
                myship_steering_angle = 1.0f;
            } else {
                my_fire_range_status_string = "\n";
            }

            if (ship_steering_factor < 1.0f) {
                // Rudder damage overrides the stick and pins the rudder to minus the screw factor.
                // Example: a screw factor of 0.1 gives -0.1, a slow turn toward decreasing yaw.
                myship_steering_angle = -1.0f*ship_screw_factor;
                my_ladder_status_string = "Rudder Damaged \n";
            }

            // Vertical2 accelerates or decelerates directly, clamped to [0, move_speed_max ×
            // ship_screw_factor]. Example: top speed 10 with screw factor 0.1 caps the ship at 1,
            // and the ship can never reverse.
            myship_forward_speed += tmp_all_joy_v2 * Time.deltaTime;
            if (myship_forward_speed < 0.0f) {
                myship_forward_speed = 0.0f;
            }
            if (myship_forward_speed > move_speed_max*ship_screw_factor) {
                myship_forward_speed = move_speed_max*ship_screw_factor;
            }
            transform.Rotate (new Vector3 (0, 3.0f * myship_steering_angle * Time.deltaTime, 0));

            transform.position = transform.position + transform.forward * Time.deltaTime * myship_forward_speed;

            if (ship_screw_factor < 1.0f) {
                my_screw_status_string = "Screw Damaged \n";
            }

            // move_speed is mirrored from the player's speed so the detection rules, which read
            // move_speed, see how fast the boat is going.
            move_speed = myship_forward_speed;

            ui_text_myship_status.text = my_ladder_status_string + my_screw_status_string + myship_status_string + my_fire_range_status_string;
 
            if (bonus_stage_game >= 20) {
                // In submarine stages the height is overwritten with the depth every frame, which
                // also overrides any sinking motion.
                transform.position = new Vector3 (transform.position.x, submarine_depth, transform.position.z);
            }
            // The rudder indicator shifts 60 UI units per unit of rudder, and the throttle bar's
            // height grows by 0.117 per unit of speed.
            ui_steering_reading.rectTransform.localPosition = new Vector3 (268.0f+myship_steering_angle*60.0f, -334.0f, 0.0f);
            ui_drive_bar.rectTransform.localScale = new Vector3 (0.08f, 0.01f + myship_forward_speed * 0.117f, 1.0f);
            // Speed bands scale by 0.8 when gamegod_myship_select_copy is 0: full above 9.5 (7.6),
            // half above 4.9 (3.92), slow above 0.5 (0.4), otherwise stopped. Lamps and the engine
            // order sound change only when the band differs from pre_ship_speed_position, so each
            // order is announced once.
            float tmp_speed_best_factor = 1.0f;
            if (gamegod_myship_select_copy == 0) {
                tmp_speed_best_factor = 0.8f;
            }
            if (myship_forward_speed > 9.5f*tmp_speed_best_factor) {
                ship_speed_position = 3;
                if (pre_ship_speed_position != ship_speed_position) {
                    ui_lamp_front_1.enabled = true;
                    ui_lamp_front_2.enabled = true;
                    ui_lamp_front_3.enabled = true;

                    sound_full_speed.PlayOneShot (sound_full_speed.clip);
                    pre_ship_speed_position = ship_speed_position;
                }
            } else if (myship_forward_speed > 4.9f*tmp_speed_best_factor) {
                ship_speed_position = 2;
                if (pre_ship_speed_position != ship_speed_position) {
                    ui_lamp_front_1.enabled = true;
                    ui_lamp_front_2.enabled = true;
                    ui_lamp_front_3.enabled = false;

                    sound_half_speed.PlayOneShot (sound_half_speed.clip);
                    pre_ship_speed_position = ship_speed_position;
                }
            } else if (myship_forward_speed > 0.5f*tmp_speed_best_factor) {
                ship_speed_position = 1;
                if (pre_ship_speed_position != ship_speed_position) {
                    ui_lamp_front_1.enabled = true;
                    ui_lamp_front_2.enabled = false;
                    ui_lamp_front_3.enabled = false;
                    pre_ship_speed_position = ship_speed_position;
                }
            } else {
                ship_speed_position = 0;
                if (pre_ship_speed_position != ship_speed_position) {
                    ui_lamp_front_1.enabled = false;
                    ui_lamp_front_2.enabled = false;
                    ui_lamp_front_3.enabled = false;
                    sound_stop.PlayOneShot (sound_stop.clip);
                    pre_ship_speed_position = ship_speed_position;
                }
            }
            // Rudder bands: above 0.8 hard starboard, above 0.1 starboard, within ±0.1 steady,
            // above -0.8 port, otherwise hard port. As with speed, lamps change only when the band
            // changes, and only the starboard, steady and port bands play a sound.
            if (myship_steering_angle > 0.8f) {
                ship_steering_position = 2;
                if (pre_ship_steering_position != ship_steering_position) {
                    ui_lamp_left_1.enabled = false;
                    ui_lamp_left_2.enabled = false;
                    ui_lamp_right_1.enabled = true;
                    ui_lamp_right_2.enabled = true;
                    pre_ship_steering_position = ship_steering_position;
                }
            } else if (myship_steering_angle > 0.1f) {
                ship_steering_position = 1;
                if (pre_ship_steering_position != ship_steering_position) {
                    ui_lamp_left_1.enabled = false;
                    ui_lamp_left_2.enabled = false;
                    ui_lamp_right_1.enabled = true;
                    ui_lamp_right_2.enabled = false;
                    sound_starboard.PlayOneShot (sound_starboard.clip);
                    pre_ship_steering_position = ship_steering_position;
                }
            } else if (myship_steering_angle > -0.1f) {
                ship_steering_position = 0;
                if (pre_ship_steering_position != ship_steering_position) {
                    ui_lamp_left_1.enabled = false;
                    ui_lamp_left_2.enabled = false;
                    ui_lamp_right_1.enabled = false;
                    ui_lamp_right_2.enabled = false;
                    sound_steady.PlayOneShot (sound_steady.clip);
                    pre_ship_steering_position = ship_steering_position;
                }
            } else if (myship_steering_angle > -0.8f) {
                ship_steering_position = -1;
                if (pre_ship_steering_position != ship_steering_position) {
                    ui_lamp_left_1.enabled = false;
                    ui_lamp_left_2.enabled = true;
                    ui_lamp_right_1.enabled = false;
                    ui_lamp_right_2.enabled = false;
                    sound_port.PlayOneShot (sound_port.clip);
                    pre_ship_steering_position = ship_steering_position;
                }
            } else {
                ship_steering_position = -2;
                if (pre_ship_steering_position != ship_steering_position) {
                    ui_lamp_left_1.enabled = true;
                    ui_lamp_left_2.enabled = true;
                    ui_lamp_right_1.enabled = false;
                    ui_lamp_right_2.enabled = false;
                    pre_ship_steering_position = ship_steering_position;
                }
            }

            // Circle 1 rotates with the hull heading and circle 2 with the firing bearing. Circle
            // 2 shrinks with range as 3.6 − d / 2000. Example: 100 gives 3.55 and 2000 gives 2.6.
            ui_HUD_circle1.rectTransform.localRotation = Quaternion.Euler (0, 0, transform.eulerAngles.y);
            ui_HUD_circle2.rectTransform.localRotation = Quaternion.Euler (0, 0, my_fire_angle);
            float tmp_circlesize = 3.6f - my_fire_distance / 2000.0f;
            ui_HUD_circle2.rectTransform.localScale = new Vector3 (tmp_circlesize, tmp_circlesize, tmp_circlesize);



            // Both ships are doubled on the radar, the same ×2 as the distance shown.
            float map_x = transform.position.x * 2.0f;
            // The doubled radar coordinates are divided by rader_screen_gain and offset by the
            // radar zero point. Icons are rotated by negative yaw because UI z rotation runs
            // counter-clockwise, and the radar is hidden from bonus_stage_game 9 upward.
            float map_z = transform.position.z * 2.0f;
            if (bonus_stage_game < 9) {
                ui_map_myship.rectTransform.localPosition = new Vector2 (map_x / rader_screen_gain + rader_screen_zero_x,
                    map_z / rader_screen_gain + rader_screen_zero_y);
                ui_map_myship.rectTransform.localRotation = Quaternion.Euler (0, 0, -transform.eulerAngles.y);
                map_x = g_enemy_battleship.transform.position.x * 2.0f;
                map_z = g_enemy_battleship.transform.position.z * 2.0f;
                ui_map_enemyship.rectTransform.localPosition = new Vector2 (map_x / rader_screen_gain + rader_screen_zero_x,
                    map_z / rader_screen_gain + rader_screen_zero_y);
                ui_map_enemyship.rectTransform.localRotation = Quaternion.Euler (0, 0, -g_enemy_battleship.transform.eulerAngles.y);
            } else {
                ui_map_myship.enabled = false;
                ui_map_enemyship.enabled = false;
            }
        }

        // A new waypoint is chosen when within 100 units of the old one, or on the player's t
        // request. Direction 0 draws a random point and resets the lamps. Directions 1 and 2 step
        // myship_steering by one within ±2, and 3 and 4 step myship_accel within 1 to 3, each with
        // its lamps and sound.
        if (Vector3.Distance(transform.position, target_position) < 100.0f || 
            (target_change_trigger==1 && myship_identify == 1)){
            target_change_trigger = 0;
            if (target_change_trigger_direction == 0) {
                target_x = 2.0f * (0.5f - Random.value) * battle_field_x_max;
                target_z = 2.0f * (0.5f - Random.value) * battle_field_z;
                target_position = new Vector3 (target_x, 0.0f, target_z);
                ui_lamp_left_1.enabled = false;
                ui_lamp_left_2.enabled = false;
                ui_lamp_right_1.enabled = true;
                ui_lamp_right_2.enabled = true;
                ui_lamp_front_1.enabled = false;
                ui_lamp_front_2.enabled = false;
                ui_lamp_front_3.enabled = false;
            } else {
                if (target_change_trigger_direction == 1) {
                    myship_steering += 1;
                    if (myship_steering > 2) {
                        myship_steering = 2;
                    }
                } else if (target_change_trigger_direction == 2) {
                    myship_steering -= 1;
                    if (myship_steering < -2) {
                        myship_steering = -2;
                    }
                }
                if (target_change_trigger_direction == 1 || target_change_trigger_direction == 2) {
                    if (myship_steering == 2) {
                        ui_lamp_left_1.enabled = false;
                        ui_lamp_left_2.enabled = false;
                        ui_lamp_right_1.enabled = true;
                        ui_lamp_right_2.enabled = true;
                        sound_starboard.PlayOneShot (sound_starboard.clip);
                    }
                    if (myship_steering == 1) {
                        ui_lamp_left_1.enabled = false;
                        ui_lamp_left_2.enabled = false;
                        ui_lamp_right_1.enabled = true;
                        ui_lamp_right_2.enabled = false;
                        sound_starboard.PlayOneShot (sound_starboard.clip);
                    }
                    if (myship_steering == 0) {
                        ui_lamp_left_1.enabled = false;
                        ui_lamp_left_2.enabled = false;
                        ui_lamp_right_1.enabled = false;
                        ui_lamp_right_2.enabled = false;
                        sound_steady.PlayOneShot (sound_steady.clip);
                    }
                    if (myship_steering == -1) {
                        ui_lamp_left_1.enabled = false;
                        ui_lamp_left_2.enabled = true;
                        ui_lamp_right_1.enabled = false;
                        ui_lamp_right_2.enabled = false;
                        sound_port.PlayOneShot (sound_port.clip);
                    }
                    if (myship_steering == -2) {
                        ui_lamp_left_1.enabled = true;
                        ui_lamp_left_2.enabled = true;
                        ui_lamp_right_1.enabled = false;
                        ui_lamp_right_2.enabled = false;
                        sound_port.PlayOneShot (sound_port.clip);
                    }

                }

                if (target_change_trigger_direction == 3) {
                    myship_accel += 1;
                    if (myship_accel > 3) {
                        myship_accel = 3;
                    }
                } else if (target_change_trigger_direction == 4) {
                    myship_accel -= 1;
                    if (myship_accel < 1) {
                        myship_accel = 1;
                    }
                }
                if (target_change_trigger_direction == 3 || target_change_trigger_direction == 4) {
                    if (myship_accel == 1) {
                        ui_lamp_front_1.enabled = true;
                        ui_lamp_front_2.enabled = false;
                        ui_lamp_front_3.enabled = false;
                        sound_stop.PlayOneShot (sound_stop.clip);
                    }
                    if (myship_accel == 2) {
                        ui_lamp_front_1.enabled = true;
                        ui_lamp_front_2.enabled = true;
                        ui_lamp_front_3.enabled = false;
                        sound_half_speed.PlayOneShot (sound_half_speed.clip);
                    }
                    if (myship_accel == 3) {
                        ui_lamp_front_1.enabled = true;
                        ui_lamp_front_2.enabled = true;
                        ui_lamp_front_3.enabled = true;
                        sound_full_speed.PlayOneShot (sound_full_speed.clip);
                    }
                }
                if (target_change_trigger_direction == 1) {
                    // For directions 1 to 4 the new waypoint is 500 units away, at heading + 150
                    // for direction 1, heading − 150 for direction 2, and straight ahead
                    // otherwise. Example: heading 0 with direction 1 gives x +250 and z about
                    // −433, behind to starboard. The direction is then cleared so the step applies
                    // once.
                    target_x = 500.0f * Mathf.Sin ((transform.eulerAngles.y + 150.0f) * 3.1415f / 180.0f) + transform.position.x;
                    target_z = 500.0f * Mathf.Cos ((transform.eulerAngles.y + 150.0f) * 3.1415f / 180.0f) + transform.position.z;
                } else if (target_change_trigger_direction == 2) {
                    target_x = 500.0f * Mathf.Sin ((transform.eulerAngles.y - 150.0f) * 3.1415f / 180.0f) + transform.position.x;
                    target_z = 500.0f * Mathf.Cos ((transform.eulerAngles.y - 150.0f) * 3.1415f / 180.0f) + transform.position.z;
                } else {
                    target_x = 500.0f * Mathf.Sin (transform.eulerAngles.y * 3.1415f / 180.0f) + transform.position.x;
                    target_z = 500.0f * Mathf.Cos (transform.eulerAngles.y * 3.1415f / 180.0f) + transform.position.z;
                }
                target_position = new Vector3 (target_x, 0.0f, target_z);
                target_change_trigger_direction = 0;
            }

        }


        //GameFinish of game_level 4 and 5
        if (game_manager.gamegod_bonus_stage > 9 && game_manager.gamegod_bonus_stage < 19
            && carrier_hp_sum_final == 0.0f && myship_identify == 1) {
            // Victory in carrier stages (bonus 10 to 18) and submarine stages (20 and up) needs
            // carrier_hp_sum_final to be exactly 0. That condition must hold continuously for 10 s
            // to request game end, because any nonzero sum resets the timer. Stage 19 matches none
            // of these cases.
            ui_text_enemyship_sunk.text = "All Enemy Carriers Sunk!!";
            zero_carriers_hp_timer += Time.deltaTime;
            if (zero_carriers_hp_timer > 10.0f) {
                gameend_request = 1;
            }
            if (sunk_sound_oneshot_ena == 1) {
                // sunk_sound_oneshot_ena is shared by the win, loss and time-out gongs, so only
                // the first of them to occur in a battle is heard.
                sound_gong_you_win.PlayOneShot (sound_gong_you_win.clip);
                sunk_sound_oneshot_ena = 0;
            }
        } else if (game_manager.gamegod_bonus_stage > 9 && game_manager.gamegod_bonus_stage < 19
            && carrier_hp_sum_final != 0.0f && myship_identify == 1) {
            ui_text_enemyship_sunk.text = "";
            zero_carriers_hp_timer = 0.0f;
        } else if (game_manager.gamegod_bonus_stage >= 20
            && myship_identify == 1 && carrier_hp_sum_final == 0.0f) {
            ui_text_enemyship_sunk.text = "All Enemy Ships Sunk!!";
            zero_carriers_hp_timer += Time.deltaTime;
            if (zero_carriers_hp_timer > 10.0f) {
                gameend_request = 1;
            }
            if (sunk_sound_oneshot_ena == 1) {
                sound_gong_you_win.PlayOneShot (sound_gong_you_win.clip);
                sunk_sound_oneshot_ena = 0;
            }

        } else if (game_manager.gamegod_bonus_stage >= 20 
            && carrier_hp_sum_final != 0.0f && myship_identify == 1) {
            ui_text_enemyship_sunk.text = "";
            zero_carriers_hp_timer = 0.0f;
        }

        if (ship_HP <= 0.0f) {
            if (bonus_stage_game < 19) {
                // A sunk hull slerps toward pointing straight up, or straight down in stages 19
                // and above, by a fraction that grows with Time.time, so the tilt speeds up the
                // longer the game has run. It also descends 0.1 units per second.
                transform.rotation = Quaternion.Slerp (transform.rotation,
                    Quaternion.LookRotation (new Vector3 (0.0f, 10000.0f, 0.0f)), Time.time * 0.000005f);
                transform.position = transform.position - new Vector3 (0.0f, 0.1f * Time.deltaTime, 0.0f);
            } else {
                transform.rotation = Quaternion.Slerp (transform.rotation,
                    Quaternion.LookRotation (new Vector3 (0.0f, -10000.0f, 0.0f)), Time.time * 0.00009f);
                transform.position = transform.position - new Vector3 (0.0f, 0.1f * Time.deltaTime, 0.0f);
            }
            // Holding the fire timer at -1000 keeps the computer's salvo threshold unreachable
            // after sinking.
            all_fire_control = -1000.0f;

            zero_HP_timer += Time.deltaTime;
            // In the low-camera view the sunk captions are blanked; otherwise the player ship
            // shows a loss caption and the computer ship a win caption, each with its gong.
            if (camera_position_y < -50.0f) {
                ui_text_myship_sunk.text = ""; //草原の風や夕焼けの海の場合は常にoffとなる
                ui_text_enemyship_sunk.text = ""; //草原の風や夕焼けの海の場合は常にoffとなる
            } else if (myship_identify == 1) {
                ui_text_myship_sunk.text = "Your Ship Sunk!!";
                if (sunk_sound_oneshot_ena == 1) {
                    sound_gong_you_lose.PlayOneShot (sound_gong_you_lose.clip);
                    sunk_sound_oneshot_ena = 0;
                }
            } else {
                ui_text_enemyship_sunk.text = "Opponent Ship Sunk!!";
                if (sunk_sound_oneshot_ena == 1) {
                    sound_gong_you_win.PlayOneShot (sound_gong_you_win.clip);
                    sunk_sound_oneshot_ena = 0;
                }
            }
            // Game end is requested after 100 s on the bottom.
            if (zero_HP_timer > 100.0f) {
                gameend_request = 1;
            }
            myship_fire_trigger = 0;
            // The final explosion, its sound, the removal of the critical smoke and the exit
            // button all happen once per sinking, guarded by ship_sink_once_ena.
            if (ship_sink_once_ena == 1) {
                sound_big_explosion.PlayOneShot (sound_big_explosion.clip);
                g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
                g_final_explosion.transform.parent = transform;
                g_final_explosion.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
                g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                ship_sink_once_ena = 0;
                if (g_critical_smoke != null)
                    Destroy (g_critical_smoke);
                ui_button_exitscene.gameObject.SetActive (true);

            }
            move_speed = 0.0f;

        } else {
            // While afloat the sinking timer is held at 0, and in bonus stages above 9 the bonus
            // collision flag is cleared before it is tested.
            zero_HP_timer = 0.0f;

            if (bonus_stage_game > 9) {
                bonus_stage_game_collision = 0;
            }

            // A received collision is applied once, guarded by collision_receive_ena. The screw
            // factor drops to 0.1 and HP falls by 50 plus up to 150. Example: Random.value 0.4
            // takes 110 HP in total. A ship surviving the hit gets a bow explosion; otherwise HP
            // is set to exactly 0.
            if (collision_receive == 1 || bonus_stage_game_collision == 1) {
                if (collision_receive_ena == 1) {
                    collision_receive_ena = 0;
                    ship_screw_factor = 0.1f; //衝突すると便秘になる
                    ship_HP -= 150.0f * Random.value;
                    ship_HP -= 50.0f; //とりあえず半減させてみる
                    if (ship_HP > 0.0f) {
                        sound_big_explosion.PlayOneShot (sound_big_explosion.clip);
                        g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
                        g_final_explosion.transform.parent = transform;
                        g_final_explosion.transform.localPosition = new Vector3 (0.0f, 5.0f, 40.0f);
                        g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                    } else {
                        sound_big_explosion.PlayOneShot (sound_big_explosion.clip);
                        ship_HP = 0.0f;
                    }
                }
            }
        }
        // The HP text is clamped at 0 so a negative HP never shows as a minus number.
        float hp_check = ship_HP;
        if (hp_check < 0.0f) {
            hp_check = 0.0f;
        }
   
        if (myship_identify == 1) {
            string tmp = my_ship_text + hp_check.ToString ("F0");
            // In bonus stages the player's HUD also lists six carrier HP copies separated by
            // slashes, each shown with no decimals.
            if (game_manager.gamegod_bonus_stage > 9) {
                ui_text_enemy_carrier_hp.text = "Carriers HP: " +
                carrier_hp_copy0.ToString ("F0") + "/" 
                                    + carrier_hp_copy1.ToString ("F0") + "/" 
                                    + carrier_hp_copy2.ToString ("F0") + "/" 
                                    + carrier_hp_copy3.ToString ("F0") + "/" 
                                    + carrier_hp_copy4.ToString ("F0") + "/"
                                    + carrier_hp_copy5.ToString ("F0");
            } else {
            
            }
            ui_text_HP.text = tmp;
        } else {
            // The computer ship's HP text shows only for bonus stages below 9 and is blanked
            // otherwise.
            if (game_manager.gamegod_bonus_stage < 9) {
                string tmp = enemy_ship_text + hp_check.ToString ("F0");
                ui_text_HP.text = tmp;
            } else {
                ui_text_HP.text = "";
            }
        }
        ui_text_HP.color = Color.yellow;


        // When game time runs out the time-out gong plays once for the player, a carrier-stage
        // game is ended, and firing and movement are frozen.
        if (gametime_over == 1) {
            if (myship_identify == 1 && sunk_sound_oneshot_ena == 1) {
                sunk_sound_oneshot_ena = 0;
                sound_gong_timeout.PlayOneShot (sound_gong_timeout.clip);
            }
            if (game_manager.gamegod_bonus_stage > 9 && myship_identify == 1) {
                gameend_request = 1;
            }
            all_fire_control = -1000.0f;
            myship_fire_trigger = 0;
            move_speed = 0.0f;
        }

        // The bonus result is built once, guarded by bonus_calc_enable, and its panel is moved on
        // screen. Each ship slot counts as sunk at 0 HP or below (clamped to 0), slightly damaged
        // above 85, and heavily damaged otherwise. Slots 0 to 4 are carriers and battleships and 5
        // to 7 destroyers. Slots 0 and 5 are always counted; the others only when enabled in
        // gamegod_carrier_enable.
        if (gameend_request == 1 && game_manager.gamegod_bonus_stage > 9 && bonus_calc_enable == 1) {
            bonus_calc_enable = 0;
            ui_panel_bonus_result_display.transform.localPosition = new Vector3 (0, 0, 0);
            bonus_result_display_status = 1;
            int tmp_enemy_carrier_sink = 0;
            int tmp_enemy_carrier_big_damage = 0;
            int tmp_enemy_carrier_slight_damage = 0;

            int tmp_enemy_destroyer_sink = 0;
            int tmp_enemy_destroyer_big_damage = 0;
            int tmp_enemy_destroyer_slight_damage = 0;

            if (carrier_hp_copy0 <= 0.0f) {
                tmp_enemy_carrier_sink++;
                carrier_hp_copy0 = 0.0f;
            } else if (carrier_hp_copy0 > 85.0f) {
                tmp_enemy_carrier_slight_damage++;
            } else {
                tmp_enemy_carrier_big_damage++;
            }
            if (game_manager.gamegod_carrier_enable [1] == 1) {
                if (carrier_hp_copy1 <= 0.0f) {
                    tmp_enemy_carrier_sink++;
                    carrier_hp_copy1 = 0.0f;
                } else if (carrier_hp_copy1 > 85.0f) {
                    tmp_enemy_carrier_slight_damage++;
                } else {
                    tmp_enemy_carrier_big_damage++;
                }
            }
            if (game_manager.gamegod_carrier_enable [2] == 1) {
                if (carrier_hp_copy2 <= 0.0f) {
                    tmp_enemy_carrier_sink++;
                    carrier_hp_copy2 = 0.0f;
                } else if (carrier_hp_copy2 > 85.0f) {
                    tmp_enemy_carrier_slight_damage++;
                } else {
                    tmp_enemy_carrier_big_damage++;
                }
            }
            if (game_manager.gamegod_carrier_enable [3] == 1) {
                if (carrier_hp_copy3 <= 0.0f) {
                    tmp_enemy_carrier_sink++;
                    carrier_hp_copy3 = 0.0f;
                } else if (carrier_hp_copy3 > 85.0f) {
                    tmp_enemy_carrier_slight_damage++;
                } else {
                    tmp_enemy_carrier_big_damage++;
                }
            }
            if (game_manager.gamegod_carrier_enable [4] == 1) {
                if (carrier_hp_copy4 <= 0.0f) {
                    tmp_enemy_carrier_sink++;
                    carrier_hp_copy4 = 0.0f;
                } else if (carrier_hp_copy4 > 85.0f) {
                    tmp_enemy_carrier_slight_damage++;
                } else {
                    tmp_enemy_carrier_big_damage++;
                }
            }

            if (carrier_hp_copy5 <= 0.0f) {
                tmp_enemy_destroyer_sink++;
                carrier_hp_copy5 = 0.0f;
            } else if (carrier_hp_copy5 > 85.0f) {
                tmp_enemy_destroyer_slight_damage++;
            } else {
                tmp_enemy_destroyer_big_damage++;
            }


            if (game_manager.gamegod_carrier_enable [6] == 1) {
                if (carrier_hp_copy6 <= 0.0f) {
                    tmp_enemy_destroyer_sink++;
                    carrier_hp_copy6 = 0.0f;
                } else if (carrier_hp_copy6 > 85.0f) {
                    tmp_enemy_destroyer_slight_damage++;
                } else {
                    tmp_enemy_destroyer_big_damage++;
                }
            }
            if (game_manager.gamegod_carrier_enable [7] == 1) {
                if (carrier_hp_copy7 <= 0.0f) {
                    tmp_enemy_destroyer_sink++;
                    carrier_hp_copy7 = 0.0f;
                } else if (carrier_hp_copy7 > 85.0f) {
                    tmp_enemy_destroyer_slight_damage++;
                } else {
                    tmp_enemy_destroyer_big_damage++;
                }
            }
            Debug.Log("*** This Time Bonus_Stage = " + game_manager.gamegod_bonus_stage.ToString());
            Debug.Log ("**** Result Parameter = " + tmp_enemy_carrier_sink.ToString () + " " + tmp_enemy_carrier_big_damage.ToString ()
            + " : " + tmp_enemy_destroyer_sink.ToString () + " " + tmp_enemy_destroyer_big_damage.ToString () 
                + " bonus_stage = " + game_manager.gamegod_bonus_stage.ToString());
            string tmp_string;
            // Stage 20: alive with one carrier and one destroyer sunk is result 2, alive with the
            // carrier sunk is 1, sunk is -1, and anything else is 0. The win checks require HP
            // above 0, so a sunk player can never score 1 or 2. A nonzero gamegod_systemlanguage
            // selects the Japanese text with the same rules.
            if (game_manager.gamegod_bonus_stage == 20) {
                if (game_manager.gamegod_systemlanguage == 0) {
                    tmp_string = "Enemy Fleet: Aircraft Carrier:1, Destroyer:1 \n";
                    tmp_string = tmp_string + " - Aircraft Carrier Sink: " + tmp_enemy_carrier_sink.ToString ()
                    + " Big Damage: " + tmp_enemy_carrier_big_damage.ToString () + "\n";
                    tmp_string = tmp_string + " - Destroyer        Sink: " + tmp_enemy_destroyer_sink.ToString ()
                    + " Big Damage: " + tmp_enemy_destroyer_big_damage.ToString () + "\n\n";
                    if (ship_HP > 0.0f && tmp_enemy_carrier_sink == 1 && tmp_enemy_destroyer_sink == 1) {
                        tmp_string += "YOUR PERFECT VICTORY!!";
                        game_manager.gamegod_bonus_lastgame_result = 2;

                    } else if (ship_HP > 0.0f && tmp_enemy_carrier_sink == 1) {

                        tmp_string += "YOU WON THIS BATTLE!!";
                        game_manager.gamegod_bonus_lastgame_result = 1;

                    } else if (ship_HP <= 0.0f) {
                        tmp_string += "YOU LOSE THIS BATTLE!!";
                        game_manager.gamegod_bonus_lastgame_result = -1;


                    } else {
                        tmp_string += "THIS OPERATION WAS FAILED.";
                        game_manager.gamegod_bonus_lastgame_result = 0;
                    }
                } else {
                    tmp_string = "敵艦隊構成: 航空母艦:1, 駆逐艦:1 \n";
                    tmp_string = tmp_string + " - 航空母艦損害：沈没: " + tmp_enemy_carrier_sink.ToString ()
                    + " 大破: " + tmp_enemy_carrier_big_damage.ToString () + "\n";
                    tmp_string = tmp_string + " - 駆逐艦損害　：沈没: " + tmp_enemy_destroyer_sink.ToString ()
                    + " 大破: " + tmp_enemy_destroyer_big_damage.ToString () + "\n\n";
                    if (ship_HP > 0.0f && tmp_enemy_carrier_sink == 1 && tmp_enemy_destroyer_sink == 1) {
                        tmp_string += "あなたの完全勝利です!!";
                        game_manager.gamegod_bonus_lastgame_result = 2;

                    } else if (ship_HP > 0.0f && tmp_enemy_carrier_sink == 1) {
                        tmp_string += "あなたは勝利しました!!";
                        game_manager.gamegod_bonus_lastgame_result = 1;

                    } else if (ship_HP <= 0.0f) {
                        tmp_string += "あなたは失敗しました!!";
                        game_manager.gamegod_bonus_lastgame_result = -1;


                    } else {
                        tmp_string += "この作戦は失敗しました";
                        game_manager.gamegod_bonus_lastgame_result = 0;
                    }  
                }

            } else if (game_manager.gamegod_bonus_stage == 21) {
                if (game_manager.gamegod_systemlanguage == 0) {
                    // Stage 21: all three carrier and battleship slots plus one destroyer is a
                    // perfect result, and two of them is a win.
                    tmp_string = "Enemy Fleet: Aircraft Carrier:2, Battleship:1, Destroyer:2 \n";
                    tmp_string = tmp_string + " - Carrier/Battleship Sink: " + tmp_enemy_carrier_sink.ToString ()
                    + " Big Damage: " + tmp_enemy_carrier_big_damage.ToString () + "\n";
                    tmp_string = tmp_string + " - Destroyer          Sink: " + tmp_enemy_destroyer_sink.ToString ()
                    + " Big Damage: " + tmp_enemy_destroyer_big_damage.ToString () + "\n\n";
                    if (ship_HP > 0.0f && tmp_enemy_carrier_sink == 3 && tmp_enemy_destroyer_sink >= 1) {
                        tmp_string += "YOUR PERFECT VICTORY!!";
                        game_manager.gamegod_bonus_lastgame_result = 2;

                    } else if (ship_HP > 0.0f && tmp_enemy_carrier_sink >= 2) {

                        tmp_string += "YOU WON THIS BATTLE!!";
                        game_manager.gamegod_bonus_lastgame_result = 1;

                    } else if (ship_HP <= 0.0f) {
                        tmp_string += "YOU LOSE THIS BATTLE!!";
                        game_manager.gamegod_bonus_lastgame_result = -1;

                    } else {
                        tmp_string += "THIS OPERATION WAS FAILED.";
                        game_manager.gamegod_bonus_lastgame_result = 0;

                    }
                } else {
                    tmp_string = "敵艦隊構成: 航空母艦:2, 戦艦:1, 駆逐艦:2 \n";
                    tmp_string = tmp_string + " - 空母/戦艦損害：沈没: " + tmp_enemy_carrier_sink.ToString ()
                    + " 大破: " + tmp_enemy_carrier_big_damage.ToString () + "\n";
                    tmp_string = tmp_string + " - 駆逐艦損害 　：沈没: " + tmp_enemy_destroyer_sink.ToString ()
                    + " 大破: " + tmp_enemy_destroyer_big_damage.ToString () + "\n\n";
                    if (ship_HP > 0.0f && tmp_enemy_carrier_sink == 3 && tmp_enemy_destroyer_sink >= 1) {
                        tmp_string += "あなたの完全勝利です!!";
                        game_manager.gamegod_bonus_lastgame_result = 2;

                    } else if (ship_HP > 0.0f && tmp_enemy_carrier_sink >= 2) {

                        tmp_string += "あなたは勝利しました!!";
                        game_manager.gamegod_bonus_lastgame_result = 1;

                    } else if (ship_HP <= 0.0f) {
                        tmp_string += "あなたは失敗しました!!";
                        game_manager.gamegod_bonus_lastgame_result = -1;

                    } else {
                        tmp_string += "この作戦は失敗しました";
                        game_manager.gamegod_bonus_lastgame_result = 0;

                    }              
                }

            } else {
                // Every other stage, in practice 22, needs five carrier and battleship sinks plus
                // a destroyer for a perfect result, and four for a win.
                if (game_manager.gamegod_systemlanguage == 0) {
                    tmp_string = "Enemy Fleet: Aircraft Carrier:3, Battleship:2, Destroyer:3 \n";
                    tmp_string = tmp_string + " - Carrier/Battleship Sink: " + tmp_enemy_carrier_sink.ToString ()
                    + " Big Damage: " + tmp_enemy_carrier_big_damage.ToString () + "\n";
                    tmp_string = tmp_string + " - Destroyer          Sink: " + tmp_enemy_destroyer_sink.ToString ()
                    + " Big Damage: " + tmp_enemy_destroyer_big_damage.ToString () + "\n\n";
                    if (ship_HP > 0.0f && tmp_enemy_carrier_sink == 5 && tmp_enemy_destroyer_sink >= 1) {
                        tmp_string += "YOUR PERFECT VICTORY!!";
                        game_manager.gamegod_bonus_lastgame_result = 2;

                    } else if (ship_HP > 0.0f && tmp_enemy_carrier_sink >= 4) {

                        tmp_string += "YOU WON THIS BATTLE!!";
                        game_manager.gamegod_bonus_lastgame_result = 1;

                    } else if (ship_HP <= 0.0f) {
                        tmp_string += "YOU LOSE THIS BATTLE!!";                  
                        game_manager.gamegod_bonus_lastgame_result = -1;

                    } else {
                        tmp_string += "THIS OPERATION WAS FAILED.";
                        game_manager.gamegod_bonus_lastgame_result = 0;

                    }
                } else {
                    tmp_string = "敵艦隊構成: 航空母艦:3, 戦艦:2, 駆逐艦:3 \n";
                    tmp_string = tmp_string + " - 空母/戦艦損害：沈没: " + tmp_enemy_carrier_sink.ToString ()
                    + " 大破: " + tmp_enemy_carrier_big_damage.ToString () + "\n";
                    tmp_string = tmp_string + " - 駆逐艦損害 　：沈没: " + tmp_enemy_destroyer_sink.ToString ()
                    + " 大破: " + tmp_enemy_destroyer_big_damage.ToString () + "\n\n";
                    if (ship_HP > 0.0f && tmp_enemy_carrier_sink == 5 && tmp_enemy_destroyer_sink >= 1) {
                        tmp_string += "あなたの完全勝利です!!";
                        game_manager.gamegod_bonus_lastgame_result = 2;

                    } else if (ship_HP > 0.0f && tmp_enemy_carrier_sink >= 4) {

                        tmp_string += "あなたは勝利しました!!";
                        game_manager.gamegod_bonus_lastgame_result = 1;

                    } else if (ship_HP <= 0.0f) {
                        tmp_string += "あなたは失敗しました!!";
                        game_manager.gamegod_bonus_lastgame_result = -1;

                    } else {
                        tmp_string += "この作戦は失敗しました";
                        game_manager.gamegod_bonus_lastgame_result = 0;

                    }              
                }
            }

            // The rewards come from the result. Stage 20: a perfect result gives 14 bonus
            // torpedoes the first time and 6 afterwards, a win gives 4, and either unlocks next
            // stage 1. A failure stays at stage 0, keeping the torpedoes left. A loss also goes to
            // stage 0, and this_battle_houdan is not updated.
            if (game_manager.gamegod_bonus_stage == 20) {
                if (game_manager.gamegod_bonus_lastgame_result == 2) {                 
                    game_manager.gamegod_bonus_level1_win_number++;
                    //level1コンプリートでベースの3本　+ 別途　11本
                    if (game_manager.gamegod_bonus_level1_win_number == 1) { //最初のみボーナス魚雷付与
                        game_manager.gamegod_this_battle_bonus_houdan += 14;
                    } else {
                        game_manager.gamegod_this_battle_bonus_houdan += 6;
                    }
                     

                    game_manager.gamegod_bonus_nextgame_stage = 1;
                    game_manager.gamegod_this_battle_houdan = total_torpedo_number;
                } else if (game_manager.gamegod_bonus_lastgame_result == 1) {
                    game_manager.gamegod_bonus_level1_win_number++;
                    //level1コンプリートでベースの3本　+ 別途　11本
                    game_manager.gamegod_this_battle_bonus_houdan += 4;
                    game_manager.gamegod_bonus_nextgame_stage = 1;
                    game_manager.gamegod_this_battle_houdan = total_torpedo_number;
                } else if (game_manager.gamegod_bonus_lastgame_result == 0) {
                    game_manager.gamegod_bonus_nextgame_stage = 0;
                    game_manager.gamegod_this_battle_houdan = total_torpedo_number;
                } else if (game_manager.gamegod_bonus_lastgame_result == -1) {
                    game_manager.gamegod_bonus_nextgame_stage = 0;
                }
            } else if (game_manager.gamegod_bonus_stage == 21) {
                // Stage 21 doubles the stage 20 rewards (32 or 12, then 8) and moves up to next
                // stage 2; a failure stays at stage 1.
                if (game_manager.gamegod_bonus_lastgame_result == 2) {                   
                    game_manager.gamegod_bonus_level2_win_number++;
                    if (game_manager.gamegod_bonus_level2_win_number == 1) {
                        game_manager.gamegod_this_battle_bonus_houdan += 32;
                    } else {
                        game_manager.gamegod_this_battle_bonus_houdan += 12;
                    }
                    //次回からはL3になる 2014 0912
                    game_manager.gamegod_bonus_nextgame_stage = 2;
                    game_manager.gamegod_this_battle_houdan = total_torpedo_number;
                } else if (game_manager.gamegod_bonus_lastgame_result == 1) {
                    game_manager.gamegod_bonus_level2_win_number++;
                    game_manager.gamegod_this_battle_bonus_houdan += 8;
                    //次回からはL3になる 2014 0912
                    game_manager.gamegod_bonus_nextgame_stage = 2;
                    game_manager.gamegod_this_battle_houdan = total_torpedo_number;
                } else if (game_manager.gamegod_bonus_lastgame_result == 0) {
                    game_manager.gamegod_bonus_nextgame_stage = 1;
                    game_manager.gamegod_this_battle_houdan = total_torpedo_number;
                } else if (game_manager.gamegod_bonus_lastgame_result == -1) {
                    game_manager.gamegod_bonus_nextgame_stage = 0;
                }
            } else if (game_manager.gamegod_bonus_stage == 22) {
                // Stage 22 doubles them again (64 or 24, then 16) and remains at stage 2; both
                // failure and loss drop to stage 1.
                if (game_manager.gamegod_bonus_lastgame_result == 2) {
                    game_manager.gamegod_bonus_level3_win_number++;
                    if (game_manager.gamegod_bonus_level3_win_number == 1) {
                        game_manager.gamegod_this_battle_bonus_houdan += 64;
                    } else {
                        game_manager.gamegod_this_battle_bonus_houdan += 24;
                    }
                    game_manager.gamegod_bonus_nextgame_stage = 2;
                    game_manager.gamegod_this_battle_houdan = total_torpedo_number;
                } else if (game_manager.gamegod_bonus_lastgame_result == 1) {
                    game_manager.gamegod_bonus_level3_win_number++;
                    game_manager.gamegod_this_battle_bonus_houdan += 16;
                    game_manager.gamegod_bonus_nextgame_stage = 2;
                    game_manager.gamegod_this_battle_houdan = total_torpedo_number;
                } else if (game_manager.gamegod_bonus_lastgame_result == 0) {
                    game_manager.gamegod_bonus_nextgame_stage = 1;
                    game_manager.gamegod_this_battle_houdan = total_torpedo_number;
                } else if (game_manager.gamegod_bonus_lastgame_result == -1) {
                    //stage3の失敗はstage2から
                    game_manager.gamegod_bonus_nextgame_stage = 1;
                }
            }

            // Totals for the history text are sums over the three levels of battles played and
            // battles won.
            int gamegod_bonus_level123_number = game_manager.gamegod_bonus_level1_number + game_manager.gamegod_bonus_level2_number + game_manager.gamegod_bonus_level3_number;
            int gamegod_bonus_level123_win_number = game_manager.gamegod_bonus_level1_win_number + game_manager.gamegod_bonus_level2_win_number + game_manager.gamegod_bonus_level3_win_number;
            if (game_manager.gamegod_systemlanguage == 0) {
                string tmp_shouhai_sir;
                // Damage bands for the result text: 0 or below means sunk (and HP is clamped to 0
                // for display), 30 or below serious, 70 or below half, and above 70 slight.
                if (ship_HP <= 0.0f) {
                    ship_HP = 0.0f; //Negative value should be 0!
                    tmp_shouhai_sir = "  : Your Submarine was sunk";
                } else if (ship_HP <= 30.0f) {
                    tmp_shouhai_sir = "  : Your Submarine has serious damage";
                } else if (ship_HP <= 70.0f) {
                    tmp_shouhai_sir = "  : Your Submarine has half damage";
                } else {
                    tmp_shouhai_sir = "  : Your Submarine has slight damage";
                }
                ui_text_bonus_result_detail.text = tmp_string + tmp_shouhai_sir + "\n\n   YOUR SUBMARINE HIT POINT = " + ship_HP.ToString ("F0") + "\n   YOUR BONUS TORPEDO FROM THIS BATTLE =  " + game_manager.gamegod_this_battle_bonus_houdan.ToString ();
                ui_text_bonus_result_history.text = "HISTORY of Submarine Battle: \n\n   TOTAL  BATTLE NUMBER = " + gamegod_bonus_level123_number.ToString () +
                "  , TOTAL  BATTLE WIN NUMBER = " + gamegod_bonus_level123_win_number.ToString () + "\n\n   LEVEL1 BATTLE NUMBER = " + game_manager.gamegod_bonus_level1_number.ToString () +
                "  , LEVEL1 BATTLE WIN NUMBER = " + game_manager.gamegod_bonus_level1_win_number.ToString () + "\n   LEVEL2 BATTLE NUMBER = " + game_manager.gamegod_bonus_level2_number.ToString () +
                "  , LEVEL2 BATTLE WIN NUMBER = " + game_manager.gamegod_bonus_level2_win_number.ToString () + "\n   LEVEL3 BATTLE NUMBER = " + game_manager.gamegod_bonus_level3_number.ToString () +
                "  , LEVEL3 BATTLE WIN NUMBER = " + game_manager.gamegod_bonus_level3_win_number.ToString ();
            } else {
                string tmp_shouhai_sir;
                if (ship_HP <= 0.0f) {
                    ship_HP = 0.0f; //Negative value should be 0!
                    tmp_shouhai_sir = "  : あなたの潜水艦は撃沈されました。";
                } else if (ship_HP <= 30.0f) {
                    tmp_shouhai_sir = "  : あなたの潜水艦の被害は大破です。";
                } else if (ship_HP <= 70.0f) {
                    tmp_shouhai_sir = "  : あなたの潜水艦の被害は中破です。";
                } else {
                    tmp_shouhai_sir = "  : あなたの潜水艦の被害は軽微です。";
                }
                // Only the Japanese branch relabels the menu button and the result title; the
                // button is looked up by name and child path each time.
                GameObject.Find ("Button_goto_main_menu").transform.FindChild("Text").gameObject.GetComponent<Text>().text="次へ";

                ui_text_bonus_result_title.text = "潜水艦作戦結果";
                ui_text_bonus_result_detail.text = tmp_string + "\n\n   あなたの潜水艦HP = " + ship_HP.ToString ("F0") + tmp_shouhai_sir + "\n   獲得ボーナス魚雷数： " + game_manager.gamegod_this_battle_bonus_houdan.ToString ();
                ui_text_bonus_result_history.text = "潜水艦作戦履歴: \n\n   潜水艦作戦参加数合計 = " + gamegod_bonus_level123_number.ToString () +
                "  , 潜水艦作戦作戦勝利数= " + gamegod_bonus_level123_win_number.ToString () + "\n\n   レベル１作戦参加数 = " + game_manager.gamegod_bonus_level1_number.ToString () +
                "  , レベル１作戦勝利数 = " + game_manager.gamegod_bonus_level1_win_number.ToString () + "\n   レベル２作戦参加数 = " + game_manager.gamegod_bonus_level2_number.ToString () +
                "  , レベル２作戦勝利数 = " + game_manager.gamegod_bonus_level2_win_number.ToString () + "\n   レベル３作戦参加数 = " + game_manager.gamegod_bonus_level3_number.ToString () +
                "  , レベル３作戦勝利数 = " + game_manager.gamegod_bonus_level3_win_number.ToString ();
 
            }

        }
        if (myship_identify == 1) { //人間が操縦する場合
            if (bonus_stage_game < 9) {

                //強硬偵察機のアイコンを表示する
                float tmp_target_distance = Vector3.Distance (g_enemy_battleship.transform.position, g_fire_target.transform.position);
                // The enemy's position relative to the aim point is rotated into a frame where the
                // aim bearing points up, scaled by 0.2 and offset to a panel centred at (-326,
                // 143). Example: an enemy 100 units to the right of the aim point lands at x -306,
                // inside the panel.
                float sprite_enemy_angle = g_enemy_battleship.transform.rotation.eulerAngles.y;
                sprite_yamato_angle = Quaternion.LookRotation (g_fire_target.transform.position - transform.position).eulerAngles.y;
                target_to_enemy_angle = Quaternion.LookRotation (g_enemy_battleship.transform.position - g_fire_target.transform.position).eulerAngles.y;

                float tmp_x = tmp_target_distance * Mathf.Sin ((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180.0f);
                float tmp_z = tmp_target_distance * Mathf.Cos ((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180.0f);
                float tmp_zahyou1_x = tmp_x * 0.2f - 326.0f;
                float tmp_zahyou1_z = tmp_z * 0.2f + 143.0f;
                // The icon shows only inside a box of ±40 in x and ±44.5 in z around the panel
                // centre; otherwise an arrow at the centre points toward the enemy.
                if (tmp_zahyou1_x < -286 && tmp_zahyou1_x > -326 - 40 && tmp_zahyou1_z < 143 + 44.5f && tmp_zahyou1_z > 143 - 44.5f) {
                    ui_enemy_yamato_image.enabled = true;
                    ui_enemy_arrow.enabled = false;
                    ui_enemy_yamato_image.rectTransform.localPosition = new Vector3 (tmp_zahyou1_x, tmp_zahyou1_z, 0.0f);
                    ui_enemy_yamato_image.rectTransform.localRotation = Quaternion.Euler (0.0f, 0.0f, -sprite_enemy_angle + sprite_yamato_angle);
                } else {
                    ui_enemy_yamato_image.enabled = false;
                    ui_enemy_arrow.enabled = true;
                    ui_enemy_arrow.rectTransform.localPosition = new Vector3 (-326.0f, 143.0f, 0.0f);
                    ui_enemy_arrow.rectTransform.localRotation = Quaternion.Euler (0.0f, 0.0f, -target_to_enemy_angle + sprite_yamato_angle);
                }
                ship_direction_indication = Quaternion.LookRotation (g_enemy_battleship.transform.position - transform.position).eulerAngles.y;
            } else {
            
            }
            // camera_mode_copy is read from the CameraControl component on the main camera, and
            // mode 2 is the only one that shows the full aiming HUD.
            camera_mode_copy = Camera.main.GetComponent<RenriNia.CameraControl> ().camera_mode;
            // In the low-camera view below stage 19, aiming and status widgets are hidden with
            // SetActive, and the map panels and quit button appear. This runs once, guarded by
            // camera_map_mode_once. Any camera mode other than 2 hides just the aiming overlay,
            // and mode 2 restores it all.
            if (camera_position_y < -50.0f && camera_map_mode_once == 1 && bonus_stage_game < 19) { //草原の風の場合はmap表示
                //すべてoffにするが、mapは残すのやっかい。setActiveで解決　
                camera_map_mode_once = 0;
                ui_yoko_target_line.gameObject.SetActive (false);
                ui_tate_target_line.gameObject.SetActive (false);
                ui_text_distance.gameObject.SetActive (false);
                ui_text_firelength.gameObject.SetActive (false);
                ui_text_HP.gameObject.SetActive (false);
                ui_slider_my.gameObject.SetActive(false);
                ui_slider_enemy.gameObject.SetActive(false);
                ui_HUD_circle1.enabled = false;
                ui_HUD_circle2.enabled = false;
                ui_tate_target_line.enabled = false;
                ui_yoko_target_line.enabled = false;
                ui_yoko_target_line2.enabled = false; //底が丸い場合はswitchのため別線を開発する
                ui_text_myship_status.gameObject.SetActive (false);
                ui_text_enemyship_status.gameObject.SetActive (false);
                ui_text_opp_ship_view.gameObject.SetActive (false);
                ui_text_your_ship_view.gameObject.SetActive (false);
                ui_text_view_control_stick.gameObject.SetActive (false);
                ui_text_FPS.gameObject.SetActive (false);
                ui_joystick_sight_ctl.transform.localPosition = new Vector2(800.0f, 0.0f);
                ui_map_panel_left.enabled = true;
                ui_map_panel_right.enabled = true;
                ui_button_exitscene.gameObject.SetActive (false);
                ui_button_quit.gameObject.SetActive (true);

            } else if(camera_mode_copy != 2){
                ui_text_distance.gameObject.SetActive (false);
                ui_text_firelength.gameObject.SetActive (false);
                ui_HUD_circle1.enabled = false;
                ui_HUD_circle2.enabled = false;
                ui_tate_target_line.enabled = false;
                ui_yoko_target_line.enabled = false;
                ui_yoko_target_line2.enabled = false; //底が丸い場合はswitchのため別線を開発する
            }else{
                ui_yoko_target_line.gameObject.SetActive (true);
                ui_tate_target_line.gameObject.SetActive (true);
                ui_text_distance.gameObject.SetActive (true);
                ui_text_firelength.gameObject.SetActive (true);
                ui_text_HP.gameObject.SetActive (true);
                ui_slider_my.gameObject.SetActive(true);
                ui_slider_enemy.gameObject.SetActive(true);
                ui_HUD_circle1.enabled = true;
                ui_HUD_circle2.enabled = true;
                ui_tate_target_line.enabled = true;
                ui_yoko_target_line.enabled = true;
                ui_yoko_target_line2.enabled = true; //底が丸い場合はswitchのため別線を開発する
                ui_map_panel_left.enabled = false;
                ui_map_panel_right.enabled = false;
                ui_button_quit.gameObject.SetActive (false);
            }
            //画面の距離表示

            ui_text_distance.rectTransform.localPosition = new Vector3 (-82.0f, 15.0f + enemy_distance / 20.0f, 0.0f);


            // The distance text moves up 1 UI unit per 20 world units of separation. The HP slider
            // clamps HP to [0, 100] and maps it to [0, 1]; example: 130 HP shows as full.
            float tmp_hp;
            tmp_hp = ship_HP; //0to100
            if (ship_HP < 0.0f) {
                tmp_hp = 0.0f;
            }
            if (ship_HP > 100.0f) {
                tmp_hp = 100.0f;
            }
            ui_slider_my.value = tmp_hp / 100.0f;

        } else { //親がcomputerによって制御される場合
            //人間が操艦する場合にはhudをdisableにする
            camera_position_y = Camera.main.transform.position.y;
            // The computer ship's HP text and slider are hidden in the low-camera view and shown
            // otherwise.
            if (camera_position_y < -50.0f) {
                ui_text_HP.enabled = false;
                ui_slider_enemy.enabled = false;
            } else {
                ui_text_HP.enabled = true;
                ui_slider_enemy.enabled = true;
            }

            //自己が撃沈されてしまうと敵がいなくなるので
            //自己のHPが敵に対して表示されるのは不適切である。
            //撃沈判定は消滅でなく45度傾くようにする或いはInvokeで消去する。
            if (bonus_stage_game < 9) {
                // The enemy slider uses the same [0, 100] clamp and only updates for stages below
                // 9.
                float tmp_hp;
                tmp_hp = ship_HP; //0to100
                if(ship_HP < 0.0f){
                    tmp_hp = 0.0f;
                }
                if(ship_HP > 100.0f){
                    tmp_hp = 100.0f;
                }
                ui_slider_enemy.value = tmp_hp / 100.0f;
            }
        }
        if (bonus_stage_game < 9) {
            if (myship_identify == 1) {
                // A ram is checked only within 110 units. A point 70 units ahead of this bow is
                // converted into the other ship's local space, and it counts when its sideways
                // offset is within ±8. Example: local x 5 is a hit. Each ram hits once per
                // collision_send_ena: the screw drops to 0.1, the other ship is told through
                // OnCollisionReceive, and this ship loses up to 100 HP.
                if (Vector3.Distance (g_enemy_battleship.transform.position, transform.position) < 110.0f) {
                    Vector3 tmp_position = g_enemy_battleship.transform.InverseTransformPoint (transform.position + transform.forward * 70.0f);
                    if (tmp_position.x < 8.0f && tmp_position.x > -8.0f && collision_send_ena == 1) {
                        sound_big_explosion.PlayOneShot (sound_big_explosion.clip);
                        ship_screw_factor = 0.1f; //衝突すると便秘になる
                        collision_send_ena = 0;
                        g_enemy_battleship.GetComponent<ship_navigate> ().OnCollisionReceive (); //special effect
                        ship_HP -= 100.0f * Random.value;
                        if (ship_HP > 0.0f) {
                            g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
                            g_final_explosion.transform.parent = transform;
                            g_final_explosion.transform.localPosition = new Vector3 (0.0f, 5.0f, 60.0f);
                            g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        }

                    }
                }
            } else { //mystip ==0 : computer system
                // The computer side uses a tighter trigger distance of 80 but a wider ±10 sideways
                // band.
                if(Vector3.Distance (g_my_battleship.transform.position, transform.position) < 80.0f) {
                    Vector3 tmp_position = g_my_battleship.transform.InverseTransformPoint (transform.position + transform.forward * 70.0f);
                    if (tmp_position.x < 10.0f && tmp_position.x > -10.0f && collision_send_ena == 1) {
                        sound_big_explosion.PlayOneShot (sound_big_explosion.clip);
                        ship_screw_factor = 0.1f; //衝突すると便秘になる
                        collision_send_ena = 0;
                        g_my_battleship.GetComponent<ship_navigate> ().OnCollisionReceive (); //special effect
                        ship_HP -= 100.0f * Random.value;
                        if (ship_HP > 0.0f) {
                            g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
                            g_final_explosion.transform.parent = transform;
                            g_final_explosion.transform.localPosition = new Vector3 (0.0f, 5.0f, 60.0f);
                            g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        }

                    }
                }
            }
        } else if(bonus_stage_game > 9){ //空母ボーナスステージ

            // In carrier stages the carrier sliders update every frame, but collisions are checked
            // only while this ship is above y -6.
            carrier_hp_slider_disp ();

            if (transform.position.y > -6.0f) { //撃沈後は衝突判定を出さないようにする。


                // One slot is checked per frame, cycling 0 to 7, so each carrier is tested every
                // eighth frame. The slot index only advances while the ship is above y -6.
                if ( carrier_collision_detect_scan == 0 && Vector3.Distance (g_carrier_0.transform.position, transform.position) < 90.0f) {
                    Vector3 tmp_position = g_carrier_0.transform.InverseTransformPoint (transform.position + transform.forward * 70.0f);
                    if (tmp_position.x < 8.0f && tmp_position.x > -8.0f && collision_send_ena == 1) {
                        sound_big_explosion.PlayOneShot (sound_big_explosion.clip);
                        ship_screw_factor = 0.1f; //衝突すると便秘になる
                        collision_send_ena = 0;
                        g_carrier_0.GetComponent<carrier_control> ().OnCollisionReceive (); //special effect
                        ship_HP -= 100.0f * Random.value;
                        if (ship_HP > 0.0f) {
                            g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
                            g_final_explosion.transform.parent = transform;
                            g_final_explosion.transform.localPosition = new Vector3 (0.0f, 5.0f, 60.0f);
                            g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        }

                    }
                }
                if ( carrier_collision_detect_scan == 1 && Vector3.Distance (g_carrier_1.transform.position, transform.position) < 90.0f) {
                    Vector3 tmp_position = g_carrier_1.transform.InverseTransformPoint (transform.position + transform.forward * 70.0f);
                    if (tmp_position.x < 8.0f && tmp_position.x > -8.0f && collision_send_ena == 1) {
                        sound_big_explosion.PlayOneShot (sound_big_explosion.clip);
                        ship_screw_factor = 0.1f; //衝突すると便秘になる
                        collision_send_ena = 0;
                        g_carrier_1.GetComponent<carrier_control> ().OnCollisionReceive (); //special effect
                        ship_HP -= 100.0f * Random.value;
                        if (ship_HP > 0.0f) {
                            g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
                            g_final_explosion.transform.parent = transform;
                            g_final_explosion.transform.localPosition = new Vector3 (0.0f, 5.0f, 60.0f);
                            g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        }

                    }
                }
                if ( carrier_collision_detect_scan == 2 && Vector3.Distance (g_carrier_2.transform.position, transform.position) < 90.0f) {
                    Vector3 tmp_position = g_carrier_2.transform.InverseTransformPoint (transform.position + transform.forward * 70.0f);
                    if (tmp_position.x < 8.0f && tmp_position.x > -8.0f && collision_send_ena == 1) {
                        sound_big_explosion.PlayOneShot (sound_big_explosion.clip);
                        ship_screw_factor = 0.1f; //衝突すると便秘になる
                        collision_send_ena = 0;
                        g_carrier_2.GetComponent<carrier_control> ().OnCollisionReceive (); //special effect
                        ship_HP -= 100.0f * Random.value;
                        if (ship_HP > 0.0f) {
                            g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
                            g_final_explosion.transform.parent = transform;
                            g_final_explosion.transform.localPosition = new Vector3 (0.0f, 5.0f, 60.0f);
                            g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        }

                    }
                }
                if ( carrier_collision_detect_scan == 3 && Vector3.Distance (g_carrier_3.transform.position, transform.position) < 90.0f) {
                    Vector3 tmp_position = g_carrier_3.transform.InverseTransformPoint (transform.position + transform.forward * 70.0f);
                    if (tmp_position.x < 8.0f && tmp_position.x > -8.0f && collision_send_ena == 1) {
                        sound_big_explosion.PlayOneShot (sound_big_explosion.clip);
                        ship_screw_factor = 0.1f; //衝突すると便秘になる
                        collision_send_ena = 0;
                        g_carrier_3.GetComponent<carrier_control> ().OnCollisionReceive (); //special effect
                        ship_HP -= 100.0f * Random.value;
                        if (ship_HP > 0.0f) {
                            g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
                            g_final_explosion.transform.parent = transform;
                            g_final_explosion.transform.localPosition = new Vector3 (0.0f, 5.0f, 60.0f);
                            g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        }

                    }
                }
                if ( carrier_collision_detect_scan == 4 && Vector3.Distance (g_carrier_4.transform.position, transform.position) < 90.0f) {
                    Vector3 tmp_position = g_carrier_4.transform.InverseTransformPoint (transform.position + transform.forward * 70.0f);
                    if (tmp_position.x < 8.0f && tmp_position.x > -8.0f && collision_send_ena == 1) {
                        sound_big_explosion.PlayOneShot (sound_big_explosion.clip);
                        ship_screw_factor = 0.1f; //衝突すると便秘になる
                        collision_send_ena = 0;
                        g_carrier_4.GetComponent<carrier_control> ().OnCollisionReceive (); //special effect
                        ship_HP -= 100.0f * Random.value;
                        if (ship_HP > 0.0f) {
                            g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
                            g_final_explosion.transform.parent = transform;
                            g_final_explosion.transform.localPosition = new Vector3 (0.0f, 5.0f, 60.0f);
                            g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        }

                    }
                }
                //d6 and d7
                if ( carrier_collision_detect_scan == 5 && Vector3.Distance (g_carrier_5.transform.position, transform.position) < 60.0f) {
                    // Slots 5 to 7 are checked with a smaller trigger distance of 60, a probe 34
                    // ahead and a ±6 sideways band.
                    Vector3 tmp_position = g_carrier_5.transform.InverseTransformPoint (transform.position + transform.forward * 34.0f);
                    if (tmp_position.x < 6.0f && tmp_position.x > -6.0f && collision_send_ena == 1) {
                        sound_big_explosion.PlayOneShot (sound_big_explosion.clip);
                        ship_screw_factor = 0.1f; //衝突すると便秘になる
                        collision_send_ena = 0;
                        g_carrier_5.GetComponent<carrier_control> ().OnCollisionReceive (); //special effect
                        ship_HP -= 100.0f * Random.value;
                        if (ship_HP > 0.0f) {
                            g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
                            g_final_explosion.transform.parent = transform;
                            g_final_explosion.transform.localPosition = new Vector3 (0.0f, 5.0f, 60.0f);
                            g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        }

                    }
                }
                if ( carrier_collision_detect_scan == 6 && Vector3.Distance (g_carrier_6.transform.position, transform.position) < 60.0f) {
                    Vector3 tmp_position = g_carrier_6.transform.InverseTransformPoint (transform.position + transform.forward * 34.0f);
                    if (tmp_position.x < 6.0f && tmp_position.x > -6.0f && collision_send_ena == 1) {
                        sound_big_explosion.PlayOneShot (sound_big_explosion.clip);
                        ship_screw_factor = 0.1f; //衝突すると便秘になる
                        collision_send_ena = 0;
                        g_carrier_6.GetComponent<carrier_control> ().OnCollisionReceive (); //special effect
                        ship_HP -= 100.0f * Random.value;
                        if (ship_HP > 0.0f) {
                            g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
                            g_final_explosion.transform.parent = transform;
                            g_final_explosion.transform.localPosition = new Vector3 (0.0f, 5.0f, 60.0f);
                            g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        }

                    }
                }
                if ( carrier_collision_detect_scan == 7 && Vector3.Distance (g_carrier_7.transform.position, transform.position) < 60.0f) {
                    Vector3 tmp_position = g_carrier_7.transform.InverseTransformPoint (transform.position + transform.forward * 34.0f);
                    if (tmp_position.x < 6.0f && tmp_position.x > -6.0f && collision_send_ena == 1) {
                        sound_big_explosion.PlayOneShot (sound_big_explosion.clip);
                        ship_screw_factor = 0.1f; //衝突すると便秘になる
                        collision_send_ena = 0;
                        g_carrier_7.GetComponent<carrier_control> ().OnCollisionReceive (); //special effect
                        ship_HP -= 100.0f * Random.value;
                        if (ship_HP > 0.0f) {
                            g_final_explosion = (GameObject)Instantiate (prefab_final_explosion, new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
                            g_final_explosion.transform.parent = transform;
                            g_final_explosion.transform.localPosition = new Vector3 (0.0f, 5.0f, 60.0f);
                            g_final_explosion.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        }

                    }
                }

                carrier_collision_detect_scan ++;
                if (carrier_collision_detect_scan > 7) {
                    carrier_collision_detect_scan = 0;
                }
                
            }
        }
        //FPS表示
        framecount++;
        // Frames are counted continuously, and each time Time.time passes nextTime the count is
        // shown in debug mode, zeroed, and nextTime advanced by 1. After a stall of several
        // seconds nextTime lags behind and catches up one second per frame.
        if (Time.time >= nextTime && myship_identify == 1) {
            if (game_manager.gamegod_debug_debugmode == 1) {
                ui_text_FPS.text = framecount.ToString ();
            }
            framecount = 0;
            nextTime++;
        }
    }
}
