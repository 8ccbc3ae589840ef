/*
 * Destroys its own object when a once-per-second check finds GameMaster's map_sprite_enable at 0,
 * or when it stops being visible.
 */
using UnityEngine;

public class my_panel_control : MonoBehaviour {
    public GameObject g_gamemaster;
    float timer_1second;
	// Use this for initialization
	void Start () {
        g_gamemaster = GameObject.Find("GameMaster");
        timer_1second = 0f;
    }
	
	// Update is called once per frame
	void Update () {
        timer_1second += Time.deltaTime; //このスクリプトが実行されてからの時刻を記録しておくことで、一定時間ごとに何かを行わせる

        if(timer_1second >= 1f)
        {
            timer_1second = 0;

            int map_sprite_enable = g_gamemaster.GetComponent<GameMaster>().map_sprite_enable;
            if (map_sprite_enable == 0)
            {
                Destroy(this.gameObject);
            }
        }

    }

    /// <summary>
    /// Unity calls this when the renderer is no longer seen by any camera.
    /// </summary>
    void OnBecameInvisible()
    {
        Destroy(this.gameObject);
    }
}
