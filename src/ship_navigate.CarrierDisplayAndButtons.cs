/*
 * Keeps the battle HUD in step with eight carriers and turns UI button events into flags for the
 * ship's other code. carrier_hp_slider_disp clamps each carrier's HP into 0..100, stores it in
 * carrier_hp_copy0..7, moves the matching slider and sums the HP of carriers enabled in
 * game_manager. carriers_display_in_raders places icons for carriers 0 to 5 on a round radar panel
 * and tints them from those stored HP values, so it should run after the slider update in the same
 * frame. The button handlers only set or toggle fields and game_manager flags, load scenes by
 * name, or force HP below zero.
 */
using UnityEngine;
using UnityEngine.UI;


public partial class ship_navigate : MonoBehaviour
{

  /// <summary>
  /// Each of the eight blocks clamps before dividing, so the slider always gets a value in 0..1: HP
  /// 150 gives 1, HP -10 (as written by OnMagicWIN) gives 0, and HP 37 gives 0.37. The clamped
  /// copies are kept in fields because the radar pass reuses them for colour and visibility.
  /// </summary>
  void carrier_hp_slider_disp () {
      float hp_sum;

      hp_sum           = 0f;
      carrier_hp_copy0 = g_carrier_0.GetComponent<carrier_control>().carrier_HP;
      if (carrier_hp_copy0 < 0f ) {
          carrier_hp_copy0 = 0f;
      }
      if (carrier_hp_copy0 > 100f ) {
          carrier_hp_copy0 = 100f;
      }
      ui_slider_carrier_0.value = carrier_hp_copy0 / 100f;
      // A carrier whose gamegod_carrier_enable entry is not 1 still gets its slider moved but adds
      // nothing to the total, so with only carriers 0 and 2 enabled at HP 80 and 40 the sum is
      // 120.
      if (game_manager.gamegod_carrier_enable[0] == 1) {
         hp_sum = hp_sum + carrier_hp_copy0;
      }

      carrier_hp_copy1 = g_carrier_1.GetComponent<carrier_control>().carrier_HP;
      if (carrier_hp_copy1 < 0f ) {
          carrier_hp_copy1 = 0f;
      }
      if (carrier_hp_copy1 > 100f ) {
          carrier_hp_copy1 = 100f;
      }
      ui_slider_carrier_1.value = carrier_hp_copy1 / 100f;
      if (game_manager.gamegod_carrier_enable[1] == 1) {
          hp_sum = hp_sum + carrier_hp_copy1;
      }

      carrier_hp_copy2 = g_carrier_2.GetComponent<carrier_control>().carrier_HP;
      if (carrier_hp_copy2 < 0f ) {
          carrier_hp_copy2 = 0f;
      }
      if (carrier_hp_copy2 > 100f ) {
          carrier_hp_copy2 = 100f;
      }
      ui_slider_carrier_2.value = carrier_hp_copy2 / 100f;
      if (game_manager.gamegod_carrier_enable[2] == 1) {
          hp_sum = hp_sum + carrier_hp_copy2;
      }

      carrier_hp_copy3 = g_carrier_3.GetComponent<carrier_control>().carrier_HP;
      if (carrier_hp_copy3 < 0f ) {
          carrier_hp_copy3 = 0f;
      }
      if (carrier_hp_copy3 > 100f ) {
          carrier_hp_copy3 = 100f;
      }
      ui_slider_carrier_3.value = carrier_hp_copy3 / 100f;
      if (game_manager.gamegod_carrier_enable[3] == 1) {
          hp_sum = hp_sum + carrier_hp_copy3;
      }

      carrier_hp_copy4 = g_carrier_4.GetComponent<carrier_control>().carrier_HP;
      if (carrier_hp_copy4 < 0f ) {
          carrier_hp_copy4 = 0f;
      }
      if (carrier_hp_copy4 > 100f ) {
          carrier_hp_copy4 = 100f;
      }
      ui_slider_carrier_4.value = carrier_hp_copy4 / 100f;
      if (game_manager.gamegod_carrier_enable[4] == 1) {
          hp_sum = hp_sum + carrier_hp_copy4;
      }

      carrier_hp_copy5 = g_carrier_5.GetComponent<carrier_control>().carrier_HP;
      if (carrier_hp_copy5 < 0f ) {
          carrier_hp_copy5 = 0f;
      }
      if (carrier_hp_copy5 > 100f ) {
          carrier_hp_copy5 = 100f;
      }
      ui_slider_carrier_5.value = carrier_hp_copy5 / 100f;
      if (game_manager.gamegod_carrier_enable[5] == 1) {
          hp_sum = hp_sum + carrier_hp_copy5;
      }

      carrier_hp_copy6 = g_carrier_6.GetComponent<carrier_control>().carrier_HP;
      if (carrier_hp_copy6 < 0f ) {
          carrier_hp_copy6 = 0f;
      }
      if (carrier_hp_copy6 > 100f ) {
          carrier_hp_copy6 = 100f;
      }
      ui_slider_carrier_6.value = carrier_hp_copy6 / 100f;
      if (game_manager.gamegod_carrier_enable[6] == 1) {
          hp_sum = hp_sum + carrier_hp_copy6;
      }

      carrier_hp_copy7 = g_carrier_7.GetComponent<carrier_control>().carrier_HP;
      if (carrier_hp_copy7 < 0f ) {
          carrier_hp_copy7 = 0f;
      }
      if (carrier_hp_copy7 > 100f ) {
          carrier_hp_copy7 = 100f;
      }
      ui_slider_carrier_7.value = carrier_hp_copy7 / 100f;
      if (game_manager.gamegod_carrier_enable[7] == 1) {
          hp_sum = hp_sum + carrier_hp_copy7;
      }

      // Stored in a field for other code to read; with all eight carriers enabled it ranges from 0
      // to 800.
      carrier_hp_sum_final = hp_sum;

      // Attacking is flying minus attacked, so 12 flying with 5 attacked shows Attacking = 7.
      ui_text_watch_sky.text = "Watch SKY\n Enemy Plane: Flying = " + game_manager.gamegod_bonus_plane_number.ToString() + " Attacking = " + (game_manager.gamegod_bonus_plane_number - game_manager.gamegod_bonus_plane_attacked_number).ToString() ;

  }


  /// <summary>
  /// Only carriers 0 to 5 are projected; carriers 6 and 7 have sliders but no radar icon. Each
  /// block takes the carrier's distance from g_fire_target, the bearing from g_fire_target to the
  /// carrier and the bearing from this ship to the carrier, and places the icon at that distance,
  /// rotated by the difference of the two bearings, around the panel centre at local position
  /// (-326, 143).
  /// </summary>
  void carriers_display_in_raders () {
    // The counter is reset on entry, so every one of the six blocks below runs on each call.
    carriers_display_scan_id = 0;
    if (carriers_display_scan_id == 0) {
        target_error_range2 = Vector3.Distance(g_carrier_0.transform.position, g_fire_target.transform.position);
        target_error_quaternion2 = Quaternion.LookRotation(g_carrier_0.transform.position - g_fire_target.transform.position);
        target_line_quaternion2 = Quaternion.LookRotation(g_carrier_0.transform.position - transform.position);
        enemy_ship_angle2       = g_carrier_0.transform.rotation.eulerAngles.y;

        sprite_yamato_angle     = target_line_quaternion2.eulerAngles.y;
        target_to_enemy_angle   = target_error_quaternion2.eulerAngles.y;

        // Degrees become radians through 3.1415/180. With the carrier 100 units from the fire
        // target and a bearing difference of 90 degrees, error_x2 is about 100 and error_z2 about
        // 0, which after the 0.2 scale puts the icon 20 units right of the centre at (-306, 143).
        error_x2 = target_error_range2 * Mathf.Sin( (target_to_enemy_angle - sprite_yamato_angle) * 3.1415f/180f);
        error_z2 = target_error_range2 * Mathf.Cos( (target_to_enemy_angle - sprite_yamato_angle) * 3.1415f/180f);

        carrier_in_display_pos[0] = new Vector3 (error_x2 * 0.2f - 326f, error_z2 * 0.2f + 143f, 0f);
        // The icon's z rotation is the bearing from this ship minus the carrier's heading, so a
        // carrier heading along that bearing is drawn unrotated.
        carrier_in_display_angle[0] = -enemy_ship_angle2 + sprite_yamato_angle;
    }

    if (carriers_display_scan_id == 0) {
        target_error_range2 = Vector3.Distance(g_carrier_1.transform.position, g_fire_target.transform.position);
        target_error_quaternion2 = Quaternion.LookRotation(g_carrier_1.transform.position - g_fire_target.transform.position);
        target_line_quaternion2 = Quaternion.LookRotation(g_carrier_1.transform.position - transform.position);
        enemy_ship_angle2       = g_carrier_1.transform.rotation.eulerAngles.y;

        sprite_yamato_angle     = target_line_quaternion2.eulerAngles.y;
        target_to_enemy_angle   = target_error_quaternion2.eulerAngles.y;

        error_x2 = target_error_range2 * Mathf.Sin( (target_to_enemy_angle - sprite_yamato_angle) * 3.1415f/180f);
        error_z2 = target_error_range2 * Mathf.Cos( (target_to_enemy_angle - sprite_yamato_angle) * 3.1415f/180f);

        carrier_in_display_pos[1] = new Vector3 (error_x2 * 0.2f - 326f, error_z2 * 0.2f + 143f, 0f);
        carrier_in_display_angle[1] = -enemy_ship_angle2 + sprite_yamato_angle;
    }

    if (carriers_display_scan_id == 0) {
        target_error_range2 = Vector3.Distance(g_carrier_2.transform.position, g_fire_target.transform.position);
        target_error_quaternion2 = Quaternion.LookRotation(g_carrier_2.transform.position - g_fire_target.transform.position);
        target_line_quaternion2 = Quaternion.LookRotation(g_carrier_2.transform.position - transform.position);
        enemy_ship_angle2       = g_carrier_2.transform.rotation.eulerAngles.y;

        sprite_yamato_angle     = target_line_quaternion2.eulerAngles.y;
        target_to_enemy_angle   = target_error_quaternion2.eulerAngles.y;

        error_x2 = target_error_range2 * Mathf.Sin( (target_to_enemy_angle - sprite_yamato_angle) * 3.1415f/180f);
        error_z2 = target_error_range2 * Mathf.Cos( (target_to_enemy_angle - sprite_yamato_angle) * 3.1415f/180f);

        carrier_in_display_pos[2] = new Vector3 (error_x2 * 0.2f - 326f, error_z2 * 0.2f + 143f, 0f);
        carrier_in_display_angle[2] = -enemy_ship_angle2 + sprite_yamato_angle;
    }

    if (carriers_display_scan_id == 0) {
        target_error_range2 = Vector3.Distance(g_carrier_3.transform.position, g_fire_target.transform.position);
        target_error_quaternion2 = Quaternion.LookRotation(g_carrier_3.transform.position - g_fire_target.transform.position);
        target_line_quaternion2 = Quaternion.LookRotation(g_carrier_3.transform.position - transform.position);
        enemy_ship_angle2       = g_carrier_3.transform.rotation.eulerAngles.y;

        sprite_yamato_angle     = target_line_quaternion2.eulerAngles.y;
        target_to_enemy_angle   = target_error_quaternion2.eulerAngles.y;

        error_x2 = target_error_range2 * Mathf.Sin( (target_to_enemy_angle - sprite_yamato_angle) * 3.1415f/180f);
        error_z2 = target_error_range2 * Mathf.Cos( (target_to_enemy_angle - sprite_yamato_angle) * 3.1415f/180f);

        carrier_in_display_pos[3] = new Vector3 (error_x2 * 0.2f - 326f, error_z2 * 0.2f + 143f, 0f);
        carrier_in_display_angle[3] = -enemy_ship_angle2 + sprite_yamato_angle;
    }

    if (carriers_display_scan_id == 0) {
        target_error_range2 = Vector3.Distance(g_carrier_4.transform.position, g_fire_target.transform.position);
        target_error_quaternion2 = Quaternion.LookRotation(g_carrier_4.transform.position - g_fire_target.transform.position);
        target_line_quaternion2 = Quaternion.LookRotation(g_carrier_4.transform.position - transform.position);
        enemy_ship_angle2       = g_carrier_4.transform.rotation.eulerAngles.y;

        sprite_yamato_angle     = target_line_quaternion2.eulerAngles.y;
        target_to_enemy_angle   = target_error_quaternion2.eulerAngles.y;

        error_x2 = target_error_range2 * Mathf.Sin( (target_to_enemy_angle - sprite_yamato_angle) * 3.1415f/180f);
        error_z2 = target_error_range2 * Mathf.Cos( (target_to_enemy_angle - sprite_yamato_angle) * 3.1415f/180f);

        carrier_in_display_pos[4] = new Vector3 (error_x2 * 0.2f - 326f, error_z2 * 0.2f + 143f, 0f);
        carrier_in_display_angle[4] = -enemy_ship_angle2 + sprite_yamato_angle;
    }

    if (carriers_display_scan_id == 0) {
        target_error_range2 = Vector3.Distance(g_carrier_5.transform.position, g_fire_target.transform.position);
        target_error_quaternion2 = Quaternion.LookRotation(g_carrier_5.transform.position - g_fire_target.transform.position);
        target_line_quaternion2 = Quaternion.LookRotation(g_carrier_5.transform.position - transform.position);
        enemy_ship_angle2       = g_carrier_5.transform.rotation.eulerAngles.y;

        sprite_yamato_angle     = target_line_quaternion2.eulerAngles.y;
        target_to_enemy_angle   = target_error_quaternion2.eulerAngles.y;

        error_x2 = target_error_range2 * Mathf.Sin( (target_to_enemy_angle - sprite_yamato_angle) * 3.1415f/180f);
        error_z2 = target_error_range2 * Mathf.Cos( (target_to_enemy_angle - sprite_yamato_angle) * 3.1415f/180f);

        carrier_in_display_pos[5] = new Vector3 (error_x2 * 0.2f - 326f, error_z2 * 0.2f + 143f, 0f);
        carrier_in_display_angle[5] = -enemy_ship_angle2 + sprite_yamato_angle;
    }

    // Because sine and cosine place each icon exactly 0.2 times the range from the centre, the
    // 70-unit test is the same as a range under 350 units from g_fire_target; carriers farther
    // away are hidden.
    for (int i=0; i <6; i++) {
      float check_distance;

      check_distance = Vector3.Distance(carrier_in_display_pos[i], new Vector3(-326f, 143f, 0f));
      if (check_distance < 70f) {

        if (i == 0) {
          // The image is enabled before the HP test, so a carrier in range whose clamped HP is 0
          // ends up hidden. Only HP stored by carrier_hp_slider_disp is read here.
          ui_image_carrier_0.enabled = true;
          ui_image_carrier_0.rectTransform.localPosition = carrier_in_display_pos[i];
          ui_image_carrier_0.rectTransform.localRotation = Quaternion.Euler(0f, 0f, carrier_in_display_angle[i] );
          // At HP 100 the tint is about (0.7, 0.7, 0.7); at HP 50 red rises to about 1.05 while
          // green and blue fall to about 0.35, so damaged carriers shade toward red.
          ui_image_carrier_0.color = new Color(0.7f + (100f-carrier_hp_copy0)/143f , carrier_hp_copy0/143f, carrier_hp_copy0/143f);
          if (carrier_hp_copy0 <= 0f) {
            ui_image_carrier_0.enabled = false;
          }
        }

        if (i == 1) {
          ui_image_carrier_1.enabled = true;
          ui_image_carrier_1.rectTransform.localPosition = carrier_in_display_pos[i];
          ui_image_carrier_1.rectTransform.localRotation = Quaternion.Euler(0f, 0f, carrier_in_display_angle[i] );
          ui_image_carrier_1.color = new Color(0.7f + (100f-carrier_hp_copy1)/143f , carrier_hp_copy1/143f, carrier_hp_copy1/143f);
          if (carrier_hp_copy1 <= 0f) {
            ui_image_carrier_1.enabled = false;
          }
        }

        if (i == 2) {
          ui_image_carrier_2.enabled = true;
          ui_image_carrier_2.rectTransform.localPosition = carrier_in_display_pos[i];
          ui_image_carrier_2.rectTransform.localRotation = Quaternion.Euler(0f, 0f, carrier_in_display_angle[i] );
          ui_image_carrier_2.color = new Color(0.7f + (100f-carrier_hp_copy2)/143f , carrier_hp_copy2/143f, carrier_hp_copy2/143f);
          if (carrier_hp_copy2 <= 0f) {
            ui_image_carrier_2.enabled = false;
          }
        }

        if (i == 3) {
          ui_image_carrier_3.enabled = true;
          ui_image_carrier_3.rectTransform.localPosition = carrier_in_display_pos[i];
          ui_image_carrier_3.rectTransform.localRotation = Quaternion.Euler(0f, 0f, carrier_in_display_angle[i] );
          ui_image_carrier_3.color = new Color(0.7f + (100f-carrier_hp_copy3)/143f , carrier_hp_copy3/143f, carrier_hp_copy3/143f);
          if (carrier_hp_copy3 <= 0f) {
            ui_image_carrier_3.enabled = false;
          }
        }
        if (i == 4) {
          ui_image_carrier_4.enabled = true;
          ui_image_carrier_4.rectTransform.localPosition = carrier_in_display_pos[i];
          ui_image_carrier_4.rectTransform.localRotation = Quaternion.Euler(0f, 0f, carrier_in_display_angle[i] );
          ui_image_carrier_4.color = new Color(0.7f + (100f-carrier_hp_copy4)/143f , carrier_hp_copy4/143f, carrier_hp_copy4/143f);
          if (carrier_hp_copy4 <= 0f) {
            ui_image_carrier_4.enabled = false;
          }
        }
        if (i == 5) {
          ui_image_carrier_5.enabled = true;
          ui_image_carrier_5.rectTransform.localPosition = carrier_in_display_pos[i];
          ui_image_carrier_5.rectTransform.localRotation = Quaternion.Euler(0f, 0f, carrier_in_display_angle[i] );
          ui_image_carrier_5.color = new Color(0.7f + (100f-carrier_hp_copy5)/143f , carrier_hp_copy5/143f, carrier_hp_copy5/143f);
          if (carrier_hp_copy5 <= 0f) {
            ui_image_carrier_5.enabled = false;
          }
        }

      } else {

        // Out-of-range icons are switched off on every call, so an icon vanishes as soon as its
        // carrier leaves the 350-unit range.
        if (i == 0) {ui_image_carrier_0.enabled = false;}
        if (i == 1) {ui_image_carrier_1.enabled = false;}
        if (i == 2) {ui_image_carrier_2.enabled = false;}
        if (i == 3) {ui_image_carrier_3.enabled = false;}
        if (i == 4) {ui_image_carrier_4.enabled = false;}
        if (i == 5) {ui_image_carrier_5.enabled = false;}
      }
    }
    // Advances the counter and wraps it to 0 after 5.
    carriers_display_scan_id = carriers_display_scan_id + 1;
    if (carriers_display_scan_id > 5) {
        carriers_display_scan_id = 0;
    }
 }

  /// <summary>
  /// The scene is loaded by name, so the name must match a scene included in the build.
  /// </summary>
  public void OnGotoGameEndScene() {
    Application.LoadLevel("end v0 r0");
  }

  /// <summary>
  /// A shot is requested only once myship_fire_canon_reloadtime is strictly below zero; a press
  /// during reload sets nothing.
  /// </summary>
  public void OnFireButton() {
    if (myship_fire_canon_reloadtime < 0f){
      myship_fire_trigger = 1;
    }
  }

  /// <summary>
  /// Handlers come in On/Off pairs: each On sets one direction flag to 1 and its Off clears it, so
  /// a flag is 1 between the press and release events that call them.
  /// </summary>
  public void OnRightButton() {
    right_canon = 1;
  }
  public void OffRightButton() {
    right_canon = 0;
  }
  public void OnLeftButton() {
    left_canon = 1;
  }
  public void OffLeftButton() {
    left_canon = 0;
  }
  public void OnUpButton() {
    up_canon = 1;
  }
  public void OffUpButton() {
    up_canon = 0;
  }
  public void OnDownButton() {
    down_canon = 1;
  }
  public void OffDownButton() {
    down_canon = 0;
  }

  /// <summary>
  /// Clears all four direction flags at once, whichever were set.
  /// </summary>
  public void OnstopButton() {
    down_canon = 0;
    up_canon = 0;
    left_canon = 0;
    right_canon = 0;
  }

  /// <summary>
  /// All four target-change handlers raise the same trigger and differ only in the direction code:
  /// 1 right, 2 left, 3 move, 4 stop.
  /// </summary>
  public void OnMoveTargetChange() {
    target_change_trigger = 1;
    target_change_trigger_direction = 3;
  }

  public void OnMoveStopTargetChange() {
    target_change_trigger = 1;
    target_change_trigger_direction = 4;
  }

  public void OnMoveRightTargetChange() {
    target_change_trigger = 1;
    target_change_trigger_direction = 1;
  }
  public void OnMoveLeftTargetChange() {
    target_change_trigger = 1;
    target_change_trigger_direction = 2;
  }

  public void OnGotoGameend() {
    gameend_request = 1;
  }

  public void OnGameTimeOver() {
    gametime_over = 1;
  }
  public void OnCollisionReceive() {
    collision_receive = 1;
  }

  public void OnAllFireGun() {       //Salvo fire.
    // Acts only on the player's ship instance (myship_identify 1). Each press flips
    // all_gun_fire_status between 1 and 0 and swaps the marker sprite and button image to match.
    if (myship_identify == 1) {
      if (all_gun_fire_status == 1) {
        all_gun_fire_status = 0;
        ui_sprite_all_gun_fire.enabled = false;
        ui_button_all_gun_fire.GetComponent<Image>().sprite = ui_sprite_1x3_fire.sprite;
      } else {
        all_gun_fire_status = 1;
        ui_sprite_all_gun_fire.enabled = true;
        ui_button_all_gun_fire.GetComponent<Image>().sprite = ui_sprite_salvo_all_fire.sprite;
      }
    }
  }


  public void OnChangeEnemyHoudanWatch() {

    if (myship_identify == 1) {
      // Flips the shared flag between 0 and 1. The checkbox shows off when the flag is 1 and on
      // when it is 0, so the box and the flag read inversely.
      if (game_manager.gamegod_chakudan_view_disable == 0) {
        game_manager.gamegod_chakudan_view_disable = 1;
        ui_button_enemy_houdan_watch.GetComponent<Image>().sprite = ui_image_check_box_off.sprite;
      } else{
        game_manager.gamegod_chakudan_view_disable = 0;
        ui_button_enemy_houdan_watch.GetComponent<Image>().sprite = ui_image_check_box_on.sprite;
      }
    }
  }

  public void OnGotoMainMenu_from_Bonus_panel() {
      game_manager.gamegod_startmode = 2;//new battle by yamato menu button

      // All five privilege flags are cleared so that none of them carries over into the next
      // battle.
      game_manager.gamegod_ads_privilege0 = 0; //delete
      game_manager.gamegod_ads_privilege1 = 0; //high_weapons
      game_manager.gamegod_ads_privilege2 = 0; //all_weapons
      game_manager.gamegod_ads_privilege3 = 0; //more_time
      game_manager.gamegod_ads_privilege4 = 0; //enemy_chm_window_kill

      Debug.Log ("@@@@@@ End of Battle Scene: gamegod_my_ship_select = " + game_manager.gamegod_myship_select.ToString() );

      Application.LoadLevel("start v0 r0");
  }

  public void OnMagicWIN() {
    if (myship_identify == 1) {       //only my ship
      // Stages up to 9 end when the enemy battleship dies. Stages above 9 end when all eight
      // carriers are sunk.
      if ( game_manager.gamegod_bonus_stage <= 9) {
          // Only the enemy battleship's HP is forced below zero; carriers are left as they are on
          // these stages.
          g_enemy_battleship.GetComponent<ship_navigate>().ship_HP = -10f;
      } else {      //case boss stage, for non-kill-battleship case.
          Debug.Log ("*** Magic Win all carrier hp becomes zero ***");
          // Each carrier gets -10, which carrier_hp_slider_disp clamps to 0: the slider empties,
          // the carrier adds 0 to the sum, and its radar icon is hidden.
          g_carrier_0.GetComponent<carrier_control>().carrier_HP = -10f;
          g_carrier_1.GetComponent<carrier_control>().carrier_HP = -10f;
          g_carrier_2.GetComponent<carrier_control>().carrier_HP = -10f;
          g_carrier_3.GetComponent<carrier_control>().carrier_HP = -10f;
          g_carrier_4.GetComponent<carrier_control>().carrier_HP = -10f;
          g_carrier_5.GetComponent<carrier_control>().carrier_HP = -10f;
          g_carrier_6.GetComponent<carrier_control>().carrier_HP = -10f;
          g_carrier_7.GetComponent<carrier_control>().carrier_HP = -10f;
      }
    }
  }

  public void OnMagicLOSE() {
    if (myship_identify == 1) {           //only my ship
      // Forces this ship's own HP below zero; the guard keeps enemy ship_navigate instances
      // unaffected.
      ship_HP = -10f;
    }
  }

  /// <summary>
  /// Both torpedo handlers only raise a request flag, and only on the player's ship; neither clears
  /// it.
  /// </summary>
  public void OnFireTorpedo() {
      if (myship_identify == 1) {
          torpedo_fire_request = 1;
      }
  }
  public void OnFireBackTorpedo() {
      if (myship_identify == 1) {
          torpedo_fire_back_request = 1;
      }
  }

}
