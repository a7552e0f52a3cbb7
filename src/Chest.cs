/*
 * Gives the player the hook the first time they enter while the GameManager holds at least five
 * keys. doesHasHook blocks any repeat and is pushed to the animator every frame.
 */
using UnityEngine;

public class Chest : MonoBehaviour
{
    public Animator chestAni;
    public bool doesHasHook;
    public GameObject playerOne;

    void Start()
    {

    }

    void Update()
    {
        chestAni.SetBool("doesHasHook", doesHasHook);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (FindObjectOfType<GameManager>().currentKeys >= 5)
            {
                if (!doesHasHook)
                {
                    playerOne.GetComponent<PlayerController>().giveHook();
                    doesHasHook = true;
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
        }
    }
}
