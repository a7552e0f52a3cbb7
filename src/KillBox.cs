/*
 * Trigger volume that respawns the player through PlayerController.doRespawn when the
 * Player-tagged object enters.
 */
using UnityEngine;

public class KillBox : MonoBehaviour {

    public GameObject playerOne;

    void Start () {

    }

    void Update () {

    }
	
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            playerOne.GetComponent<PlayerController>().doRespawn();
        }
    }
}
