using UnityEngine;

public class WaterBox : MonoBehaviour
{
    public GameObject playerOne;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Drowning fires on entry only; staying in water calls nothing more.
            playerOne.GetComponent<PlayerController>().doDrown();
        }
    }
}
