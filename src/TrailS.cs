/*
 * Registers this object's TrailRenderer as the player's attack trail, whose time PlayerContS sets
 * to show or hide it.
 */
using UnityEngine;

public class TrailS : MonoBehaviour
{
    PlayerContS playerContS;

    void Start()
    {
        playerContS =
        GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerContS>();
        playerContS.trailHit = gameObject.GetComponent<TrailRenderer>();

    }


}
