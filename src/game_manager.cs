/*
 * Holds game-wide state as static fields, so any script reads and writes them as
 * game_manager.field without a reference, and the values last for the whole run, not with a scene
 * object. Awake keeps the first instance alive across scene loads and destroys any later copy,
 * with gamegod_doubledOBJ as the shared flag. Only that first instance sets gamegod_startmode to 1
 * and picks the language. Start and Update do nothing.
 */
using UnityEngine;

public class game_manager : MonoBehaviour {

	public static int gamegod_ads_privilege0;
	public static int gamegod_ads_privilege1;
	public static int gamegod_ads_privilege2;
	/// <summary>
	/// enemy_houdan compares this with 72, and a match adds one more 0.7 damage multiplier on the
	/// player's ship.
	/// </summary>
	public static int gamegod_ads_privilege3;
	public static int gamegod_ads_privilege4;

	public static bool  gamegod_doubledOBJ = false;
	public static int gamegod_startmode=0;

	//SAVE DATA FROM HERE
	//The game birth judgement
	public static int gamegod_savedata_ready=0;
	public static int gamegod_myship_select=0;
	public static int gamegod_enemyship_select=1;

	//LEVEL Management
	public static int gamegod_my_level=0;
	public static int gamegod_enemy_level=0;
	public static int gamegod_accumlated_my_level=0; //accumlated Total level
	public static int gamegod_current_stage_level = 0;
	public static int gamegod_next_stage_level = 1;
	
	//Play Record Information
	public static int gamegod_lastgame_result=0;//prev plaing Resulth. Will be used strage Level Adjustment.
	//0=loose,1=draw,2=kolose,3=win,4=kowin
	public static int gamegod_lastgame_win_point=0;//0=弾着なし 正の値＝獲得勝ち点（3２－１６－１６ー８－８－８－４－４－４－２－２－２－１）
	public static int gamegod_game_num=0;//今までの戦績
	public static int gamegod_win_point=0;//今までの戦績
	public static int gamegod_win_num=0; //今までの戦績
	public static int gamegod_draw_num=0;
	public static int gamegod_kowin_num=0;
	public static int gamegod_kolose_num=0;
	public static int gamegod_lose_num=0;

	public static int gamegod_s0_game_num=0;
	public static int gamegod_s0_win_point=0;
	public static int gamegod_s0_win_num=0; //今までの戦績
	public static int gamegod_s0_draw_num=0;
	public static int gamegod_s0_kowin_num=0;
	public static int gamegod_s0_kolose_num=0;
	public static int gamegod_s0_lose_num=0;

	public static int gamegod_s1_game_num=0;
	public static int gamegod_s1_win_point=0;
	public static int gamegod_s1_win_num=0; //今までの戦績
	public static int gamegod_s1_draw_num=0;
	public static int gamegod_s1_kowin_num=0;
	public static int gamegod_s1_kolose_num=0;
	public static int gamegod_s1_lose_num=0;

	public static int gamegod_s2_game_num=0;
	public static int gamegod_s2_win_point=0;
	public static int gamegod_s2_win_num=0; //今までの戦績
	public static int gamegod_s2_draw_num=0;
	public static int gamegod_s2_kowin_num=0;
	public static int gamegod_s2_kolose_num=0;
	public static int gamegod_s2_lose_num=0;

	public static int gamegod_fire_num=0;
	public static int gamegod_hit_num=0;
	public static int gamegod_critical_num=0;

	//Item Specification
	//チャージリスト 場品時のloginリワード、広告リワード、ゲーム内リワードに使う。
	public static int gamegod_total_houdan_stock=0;//課金アイテム本数　装弾数
	public static int gamegod_this_battle_houdan=0;//1試合で発射した課金砲弾の本数
	public static int gamegod_this_battle_bonus_houdan=0;//1試合で発射した課金砲弾の本数
	//FUTAIの船はおのおの死亡時に発射数を記録しておき、試合終了報酬にarrayでg_gamemasterに報告する。

	//デバグ用
	public static int gamegod_debug_bigdamage=0;
	public static int gamegod_debug_shorttime=0;
	public static int gamegod_debug_mynodamage=0;
	public static int gamegod_debug_debugmode=0;


	//ステ−ジに対して有利アイテム　（数の暴力以外）最終報酬の必勝Ｉアイテム
	public static int gamegod_meichu_up=0; //精中：戻り値を３倍)
	/// <summary>
	/// In enemy_houdan each of these multiplies damage to the player's ship by 0.7. up2 also blocks
	/// stern steering and screw failures, and up1 lowers their chance from 5% to 1.5%.
	/// </summary>
	public static int gamegod_bougyo_up1=0;//防御：著弾時のダメージを7０％に下げる
	public static int gamegod_bougyo_up2=0; //装甲防御

	public static  int gamegod_houdan_up=0;//発射装弾数を３倍。
	public static int gamegod_seisha_enable=0;//精査のお試し
	public static  int gamegod_enemy_chakudan_disable=0;

	//星１増減に必要なstageポイントの記録
	public static int gamegod_pre10_win_point=-100;//星１増に必要なwinpoint
	public static int gamegod_pre9_win_point=-100;
	public static int gamegod_pre8_win_point=-100;
	public static int gamegod_pre7_win_point=-100;
	public static int gamegod_pre6_win_point=-100;
	public static int gamegod_pre5_win_point=-100;
	public static int gamegod_pre4_win_point=-100;
	public static int gamegod_pre3_win_point=-100;
	public static int gamegod_pre2_win_point=-100;
	public static int gamegod_pre1_win_point=-100;

	//language 0=英語(ほかすべて） 1=にほんご

	public static int gamegod_systemlanguage=0;


	//SAVE DATA TO HERE

	public static int gamegod_bonus_stage=0;
	public static int gamegod_bonus_lastgame_result=0;
	public static int gamegod_bonus_nextgame_stage=0;

	public static int gamegod_bonus_level1_number=0;
	public static int gamegod_bonus_level2_number=0;
	public static int gamegod_bonus_level3_number=0;
	public static int gamegod_bonus_level1_win_number=0;
	public static int gamegod_bonus_level2_win_number=0;
	public static int gamegod_bonus_level3_win_number=0;
	public static int gamegod_bonus_plane_number=0;
	public static int gamegod_bonus_plane_attacked_number=0;

	public static string gamegod_myname="test";

	public static int gamegod_chakudan_view_disable=0;
	public static int gamegod_ticket_to_bonus_stage=0;

	/// <summary>
	/// Eight slots, all 0 at start; enemy_houdan finds its six carriers by name instead of reading
	/// this array.
	/// </summary>
	public static  int[] gamegod_carrier_enable=new int[8]{0,0,0,0,0,0,0,0};


	void Awake()
	{//duplicated Destroy function
		// A scene reload can create another game_manager. The static flag is already true, so that
		// copy is destroyed and the original carries on with its static values.
		if( !gamegod_doubledOBJ )
		{
			DontDestroyOnLoad( gameObject );
			gamegod_doubledOBJ = true;
			gamegod_startmode=1;

			// The enum name is compared with "Japanese"; any other system language, including
			// unknown, selects 0.
			string systemlanguage = Application.systemLanguage.ToString( );
			if(systemlanguage =="Japanese"){
				gamegod_systemlanguage=1;
			}else{
				gamegod_systemlanguage=0;
			}

		}
		else
		{
			Destroy( gameObject );
		}
	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
}
