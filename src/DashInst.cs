/*
 * Calls dashinst on playerOne's PlayerController each time a Player-tagged collider enters, with
 * no limit on repeats.
 */
using UnityEngine;

public class DashInst : MonoBehaviour
{
    public GameObject playerOne;

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            playerOne.GetComponent<PlayerController>().dashinst();
        }
    }
}
