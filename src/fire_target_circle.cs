/*
 * Checks whether its parent is named myyamato and, only for that ship, adds elapsed seconds to
 * circle_time each frame; circle_distance is set once to 1000.
 */
using UnityEngine;

public class fire_target_circle : MonoBehaviour {

	public GameObject parent_battleship;
	public float circle_time;
	public float circle_distance;
	public int myship_identify;


	// Use this for initialization
	void Start () {
		parent_battleship = transform.parent.gameObject;
		myship_identify=0;
		if(parent_battleship.transform.name == "myyamato"){
			myship_identify=1;
		}

		circle_time = 0;
		circle_distance = 1000.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if(myship_identify==1){
			circle_time += Time.deltaTime;
		}
	}
}
