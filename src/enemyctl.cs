using UnityEngine;

/// <summary>
/// Holds two scene references and has no behaviour of its own.
/// </summary>
public class enemyctl : MonoBehaviour {
	public GameObject g_fire_target;
	public GameObject g_my_battleship;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}
}
