using UnityEngine;

/// <summary>
/// Keeps the island backdrop 9000 units ahead of the camera in z and at y -600, so it never gets
/// nearer.
/// </summary>
public class island_control : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        transform.position = new Vector3(
            Camera.main.transform.position.x,
            -600f,
            Camera.main.transform.position.z + (9000f)
            );
    }
}
