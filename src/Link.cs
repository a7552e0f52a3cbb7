/*
 * Collectible chain link: on player contact it reports its id to GameManager.AddLink and removes
 * itself.
 */
using UnityEngine;

public class Link : MonoBehaviour {
    public int id;
    private GameManager manager;

    void Start()
    {
        manager = FindObjectOfType<GameManager>();
        // Links already flagged in the static array are removed on load so they cannot be
        // collected twice; id must be 0 to 5.
        if (GameManager.has_link[id] == true)  { Destroy(gameObject); }
    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            manager.AddLink(id);
            Destroy(gameObject);
        }
    }
}
