/*
 * Drives an enemy that faces the player and, while the game is unpaused and the player is within
 * distancer, plays a spit sound and a status-3 animation each time its frame timer runs out. A
 * collision with an object tagged playerWeapon calls kill(). That spawns cash once and leaves
 * status at 1, which stops both the turning and the attacks.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Audio;

public class BigTanooki : MonoBehaviour {
   
    public GameObject playerOne;
    public GameObject playerWeapon;
    public Animator anim;
    private Vector3 lookPoint;
    private Vector3 cashPos;
    public int status;
    public float distancer;
    public AudioSource source_sfx;
    public AudioClip clip_spit;
    public AudioClip clip_hit;
    public GameObject cash;
    /// <summary>
    /// Starting at 50, the first attack can come 50 frames in; after that the timer resets to 60,
    /// so attacks repeat every 61 frames while the player stays in range.
    /// </summary>
    public int timer=50;

	void Start () {

        
        
    }
	
	// Update is called once per frame
	void Update () {

        

        lookPoint = new Vector3(playerOne.transform.position.x, transform.position.y, playerOne.transform.position.z);

        if (status != 1)
        {
            transform.LookAt(lookPoint);
            transform.Rotate(0, 90, 0);
        }



        anim.SetInteger("status", status);


        if (status != 1)
        {
            if ((timer > 0)&&(!GameManager.paused))
            {
                timer--;
            }
            else if (!GameManager.paused && Vector3.Distance(playerOne.transform.position, transform.position) < distancer)
            {


                source_sfx.PlayOneShot(clip_spit);
                // Written straight to the Animator, so status 3 shows for this frame only before
                // the next Update sends the field again.
                anim.SetInteger("status", 3);
                timer = 60;
            }

           
        }
    }

    public void kill()
    {
        if (status != 1)
        {
            // The cash spawns one unit above the enemy's position.
            cashPos = new Vector3(transform.position.x, transform.position.y+1, transform.position.z);
            Instantiate(cash, cashPos, Quaternion.identity);
            source_sfx.PlayOneShot(clip_hit);
            status = 1;
            anim.SetInteger("status", status);
        }
    }

    public void OnCollisionEnter(Collision other)
    {

        Debug.Log("Big " + other.gameObject.tag);

        
        if (other.gameObject.tag == "playerWeapon")
        {

            kill();
        }
    }
}
