/*
 * On player contact, moves the player's respawn point to this checkpoint and, when effect is 1,
 * resets the Spooder's kids to returnKidsToSpooder. Effect 5 waits and becomes 1 once
 * GameManager.kidsters reaches 2.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    public int effect; //	0 - nothing; 1 - enemy:changeKids & refresh kids
    public int returnKidsToSpooder;
    public GameObject spood;
    private PlayerController playerController;
    private GameManager gameManager;

    void Start()
    {
        playerController = FindObjectOfType<PlayerController>();
        gameManager = FindObjectOfType<GameManager>();
    }

    void Update()
    {
        if (effect == 5)
        {
            if (gameManager.kidsters >= 2)
            {
                effect = 1;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            playerController.respawn(transform.position);
            if (effect == 1)
            {
                // moveBack runs only when the Spooder has more kids than the target: kids 4 and
                // return 2 call moveBack(2), then changeKids(2); kids 1 calls only changeKids(2).
                if (spood.GetComponent<Spooder>().kids > returnKidsToSpooder)
                {
                    spood.GetComponent<Spooder>().moveBack(returnKidsToSpooder);
                }
                spood.GetComponent<Spooder>().changeKids(returnKidsToSpooder);
            }
        }
    }
}
