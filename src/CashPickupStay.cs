/*
 * Cash item that pays its value once while the player stays in its trigger, then removes itself;
 * contact only counts after a five-frame delay at start.
 */
using UnityEngine;

public class CashPickupStay : MonoBehaviour
{
    public int value;
    public AudioSource source_pickedup;
    public AudioClip clip_pickedup;
    private GameManager gameManager;
    /// <summary>
    /// Counts Update frames, not seconds.
    /// </summary>
    int cooldown = 5;

    void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
    }

    void Update()
    {
        if (cooldown > 0)
        {
            cooldown -= 1;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (cooldown <= 0)
        {
            if (other.tag == "Player")
            {
                Destroy(gameObject);
                gameManager.AddCash(value, false);
                // Destroy waits for the frame's end, and a frame may run several physics steps.
                cooldown = 5;
            }
        }
    }
}
