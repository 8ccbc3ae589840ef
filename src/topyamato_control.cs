/*
 * Scales this object by the height of the object named "myyamato": full size while its y is above
 * -1, otherwise blinking between 0.1 and 0.8 scale.
 */
using UnityEngine;

public class topyamato_control : MonoBehaviour {

	public GameObject g_myyamato;
	float all_time;
	float disp_time;
	float yamato_depth;
	Material topmap_material;
	
	// 初期化
	void Start () {
		g_myyamato = GameObject.Find("myyamato");
		all_time=0.0f;
		disp_time=0.0f;
	}
	
	// 更新処理
	void Update () {

		all_time+=Time.deltaTime;
		disp_time+=Time.deltaTime;

		yamato_depth = g_myyamato.transform.position.y;

		if(yamato_depth>-1.0f){
			transform.localScale =new Vector3(1.0f,1.0f,1.0f);
			disp_time=0.0f;
		}	////  if
		else{

			// disp_time resets after 0.8 s, so each blink cycle shows 0.1 for 0.4 s and then 0.8
			// for 0.4 s.
			if(disp_time>0.4f){
				transform.localScale=new Vector3(0.8f,0.8f,0.8f);
			}	////  if
			else{
				transform.localScale=new Vector3(0.1f,0.1f,0.1f);
			}	////  else

			if(disp_time>0.8f){
				disp_time=0.0f;
			}	////  if
		}	////  else
	}
}
