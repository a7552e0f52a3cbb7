/*
 * Knocks the player away from this trigger on entry, by passing the ApplyKnockback method a push
 * built from the direction to the player.
 */
using UnityEngine;

public class BigTanookiFoot : MonoBehaviour
{


    public PlayerController playerController;

    public float knockbackForce = 25;
    public float verticalKnockback = 1.7f;



    public void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {



            Vector3 force = (other.transform.position - transform.position).normalized;


            force += Vector3.up * verticalKnockback;

            // A unit direction (1,0,0) gains the lift (0,1.7,0) and is scaled by 25, giving
            // (25,42.5,0).
            Vector3 desiredKnockback = force * knockbackForce;
            other.gameObject.GetComponent<PlayerController>().ApplyKnockback(desiredKnockback);
        }
    }
}
