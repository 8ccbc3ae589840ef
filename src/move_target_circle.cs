using UnityEngine;

/// <summary>
/// Holds only inspector-set references; no per-frame behaviour.
/// </summary>
public class move_target_circle : MonoBehaviour {

    public GameObject parent_battleship1;
    public float circle_time1;
    public float circle_distance1;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
