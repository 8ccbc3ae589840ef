/*
 * Keeps this object at its starting local position with a world height of 4.1 while the ship named
 * myyamato is above y -3.1, and otherwise parks it at y -10004.1.
 */
using UnityEngine;

public class ship_trail_control : MonoBehaviour
{
      public GameObject g_my_ship;

      private Vector3 original_local_position;

      void Start()
      {
          g_my_ship = GameObject.Find("myyamato");
          original_local_position = transform.localPosition;
      }

      void Update()
      {
        if (g_my_ship.transform.position.y > -3.1f) {
          // Restoring the local position first undoes the previous frame's drop; after that, only
          // the world height is pinned.
          transform.localPosition = original_local_position;
          transform.position = new Vector3(transform.position.x, 4.1f, transform.position.z);
        } else {
          transform.position = new Vector3(transform.position.x, -10004.1f, transform.position.z);
        }
      }

}
