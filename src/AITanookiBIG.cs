/*
 * Drives a larger variant of the ranged enemy with the same 240-frame attack cycle, but without
 * sound, pause checks or a once-only kill. It turns toward the player every frame, even after
 * kill(), and fullRotation aims each projectile at the player's full position. kill() only sets
 * status to 1, which stops the countdown and firing; no code here sets it back.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Audio;

public class AITanookiBIG : MonoBehaviour {

    public GameObject playerOne;
    public GameObject playerWeapon;
    public Animator anim;
    public GameObject fire;
    private Vector3 lookPoint;
    public int status;
    public float distancer;
    private Vector3 forceToAdd;
    public GameObject fullRotation;
    public int timer=220;
    public float launchVelocity = 50f;
    // Use this for initialization
    void Start () {    
    }
	
	// Update is called once per frame
	void Update () {

        lookPoint = new Vector3(playerOne.transform.position.x, transform.position.y, playerOne.transform.position.z);
        transform.LookAt(lookPoint);
        transform.Rotate(0, 90, 0);
        fullRotation.transform.LookAt(playerOne.transform.position);

        anim.SetInteger("status", status);
        anim.SetInteger("timer", timer);
        if (status != 1)
        {
            // The countdown does not check GameManager.paused, so the cycle keeps advancing
            // whatever the pause state.
            if (timer > 0)
            {
                timer--;
            }
            else if (Vector3.Distance(playerOne.transform.position, transform.position) < distancer)
            {
                timer = 240;
            }


            if (timer == 59)
            {
                status = 0;
            }
            if (timer == 105)
            {
                status = 2;
            }
            // Fires once per cycle, 175 frames after the timer resets to 240, between the switch
            // to status 2 at 105 and the return to 0 at 59.
            if (timer==65)
            {

                GameObject shotFire = Instantiate(fire, transform.position, fullRotation.transform.rotation);
                forceToAdd = fullRotation.transform.forward * launchVelocity;
                shotFire.GetComponent<Rigidbody>().AddForce(forceToAdd, ForceMode.Impulse);
            }
        }
    }

    public void kill()
    {
        this.status = 1;
    }
}
