/*
 * Cash item that adds its value to the GameManager when the player enters or leaves its trigger,
 * then removes itself. Contact during the first five Update frames is ignored, so an entry then is
 * skipped but the later exit still pays. Destroy takes effect at frame end, so AddCash after it
 * still runs.
 */
using UnityEngine;

public class CashPickup : MonoBehaviour
{
    public int value;
    public AudioSource source_pickedup;
    public AudioClip clip_pickedup;
    private GameManager gameManager;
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

    private void OnTriggerEnter(Collider other)
    {
        if (cooldown <= 0)
        {
            if (other.tag == "Player")
            {
                Destroy(gameObject);
                gameManager.AddCash(value, false);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (cooldown <= 0)
        {
            if (other.tag == "Player")
            {
                Destroy(gameObject);
                gameManager.AddCash(value, false);
            }
        }
    }
}
