using UnityEngine;

public class SpooderKid : MonoBehaviour
{
    private GameManager gameManager;
    // Start is called before the first frame update
    void Start()
    {
        // Cached once; assumes a GameManager exists when this starts.
        gameManager = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Destroying afterwards keeps each kid counted once.
            gameManager.AddKids();
            Destroy(gameObject);
        }
    }
}
