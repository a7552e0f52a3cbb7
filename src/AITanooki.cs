/*
 * Drives an enemy that turns to face the player and, on a cycle counted in frames, spits a physics
 * projectile aimed at the player. Once kill() sets killed, Update holds status at 1, so a dead
 * enemy stops turning and firing. Otherwise the timer counts down only while GameManager.paused is
 * false. When it reaches zero with the player within distancer, it restarts at 240, and the attack
 * plays out as the count falls. Status and timer are sent to the Animator every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System; 
using UnityEngine.Events;
using UnityEngine.Audio;

public class AITanooki : MonoBehaviour {

    public GameObject playerOne;
    public GameObject playerWeapon;
    public Animator anim;
    public GameObject fire;
    private Vector3 lookPoint;
    public int status;
    public float distancer;
    private bool killed;
    private Vector3 forceToAdd;
    public AudioSource source_sfx;
    public AudioClip clip_spit;
    public List<AudioClip> clip_hit;
    public GameObject cash;
    public GameObject fullRotation;
    /// <summary>
    /// Starting at 220, the first countdown passes 105 and 65 without any range check, so the first
    /// shot fires 155 frames in, wherever the player is.
    /// </summary>
    public int timer=220;
    public float launchVelocity = 50f;
    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {

        if (killed)
        {
            status = 1;
        }

        // A status of 3 lasts at most one frame, because it is set back to 0 before the Animator
        // reads it below.
        if (status == 3)
        {
            status = 0;
        }

        lookPoint = new Vector3(playerOne.transform.position.x, transform.position.y, playerOne.transform.position.z);

        if (status != 1)
        {
            transform.LookAt(lookPoint);
            // Adds a fixed 90° yaw after LookAt, so this transform's forward axis ends up across
            // the line to the player; fullRotation, not this transform, supplies the aim.
            transform.Rotate(0, 90, 0);
        }



        // fullRotation looks at the player's full position, height included, and its rotation and
        // forward vector become the projectile's spawn rotation and impulse direction.
        fullRotation.transform.LookAt(playerOne.transform.position);


        anim.SetInteger("status", status);
        anim.SetInteger("timer", timer);
        

        if (status != 1 && !killed)
        {
            if ((timer > 0)&&(!GameManager.paused))
            {
                timer--;
            }
            else if (!GameManager.paused && Vector3.Distance(playerOne.transform.position, transform.position) < distancer)
            {
                // From 240, status becomes 2 at 105, the shot fires at 65 and status returns to 0
                // at 59, so the shot comes 175 frames after the reset.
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

            // The timer holds while paused, so the shot also checks for pause, or it repeats.
            if (timer==65 && !GameManager.paused)
            {

                GameObject shotFire = Instantiate(fire, transform.position, fullRotation.transform.rotation);
                forceToAdd = fullRotation.transform.forward * launchVelocity;
                
                // The Animator shows 3 for this frame only, since the next Update writes the
                // status field back first.
                anim.SetInteger("status", 3);
                source_sfx.PlayOneShot(clip_spit);
                // An impulse changes momentum at once, so the projectile's speed also depends on
                // its Rigidbody mass.
                shotFire.GetComponent<Rigidbody>().AddForce(forceToAdd, ForceMode.Impulse);
            }

        }
    }


    public void kill()
    {
        // The status guard makes later hits do nothing, so cash spawns only once.
        if (status != 1)
        {
            status = 1;
            Instantiate(cash, transform.position, Quaternion.identity);
            // Random.Range with ints excludes the upper bound and picks index 0 to 3, so clip_hit
            // needs at least four clips.
            source_sfx.PlayOneShot(clip_hit[UnityEngine.Random.Range(0, 4)]);
             anim.SetInteger("status", 1);
             killed = true;
           

        }
    }
}
