using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Adds value burgers to the GameManager on player contact, then removes itself.
/// </summary>
public class BurgerPickup : MonoBehaviour {

    public int value;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        

        
    }


    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {
           
            // FindObjectOfType searches the scene; a GameManager must exist or this throws.
            FindObjectOfType<GameManager>().AddBurger(value);

            Destroy(gameObject);

        }
        

    }
}
