/*
 * When the player touches it, adds its value to the GameManager's key count, then removes itself.
 */
using UnityEngine;

public class KeyPickup : MonoBehaviour
{
	  public int value;
	  private GameManager manager;

	  void Start ()
    {
		    manager = FindObjectOfType<GameManager>();
	  }
	
	  void Update () { }

	  void OnTriggerEnter(Collider other)
    {
		    if(other.tag == "Player")
        {
            manager.AddKey(value);
			      Destroy(gameObject);
		    }
	  }
}
