using UnityEngine;

public class Vortex : MonoBehaviour
{
   
    public GameObject playerOne;
    public bool triggered;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // triggered lifts the player every frame regardless of position.
        if (triggered == true)
        {
            playerOne.GetComponent<PlayerController>().vortexUp();
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            // Called each physics step while inside, plus once on entry, so entry frames lift
            // twice.
            playerOne.GetComponent<PlayerController>().vortexUp();

        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            playerOne.GetComponent<PlayerController>().vortexUp();

        }
    }

}
