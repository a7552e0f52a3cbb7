using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Circles its spawn point and dies when the weapon collider touches it.
/// </summary>
public class SimpleEnemy : MonoBehaviour
{
    public Animator anim;
    public float knockbackForce = 16f;
    public float verticalKnockback = 1.5f;
    public GameObject cash;
    int death_timer=50;
          // Reference to the attack collider component of the weapon
    public Collider weaponCollider;
    public PlayerController playerController;
    Vector3 centerPosition;
    public float rotationRadius = 2f;
    public float rotationSpeed =50f;
    int status = 0;
    //audio
    public AudioSource source_enemy;
    public AudioClip clip_enemy;


    void Start()
    {
        centerPosition = transform.position;

    }
    float myTime=0;
    float angle;
    Vector3 offset;
    void Update()
    {
        if(!GameManager.paused){
            
            // Time only advances while unpaused, so the orbit resumes where it stopped.
            myTime += Time.deltaTime;
            

            // Calculate the angle based on time and rotation speed
            angle = myTime * rotationSpeed;

            // Calculate the new position around the center point
            offset = new Vector3(Mathf.Sin(angle), 0f, Mathf.Cos(angle)) * rotationRadius;
            // At time 0 the offset is (0,0,r), so the enemy starts r units along +z from where it
            // was placed.
            transform.position = centerPosition + offset;
        }
        transform.LookAt(centerPosition);
        // This is a bounding-box overlap, so it can trigger without the meshes touching. status 0
        // is alive and 1 is dying.
        if(weaponCollider.bounds.Intersects(GetComponent<Collider>().bounds) && status==0)
        {
            kill();
        }
        if(status == 1)
        {
            // Destroyed 50 frames after death.
            if(death_timer>0){
                death_timer--;

            }else{
            Destroy(gameObject);

            }
        }
    }
    public void kill()
    {
        // Guard so the coin drops and the sound plays only once.
        if(status!=1){
            Instantiate(cash,transform.position,Quaternion.identity);
            source_enemy.PlayOneShot(clip_enemy);
            status =1;
            anim.SetInteger("status", status);
        }
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && status ==0)
        {
            // Calculate the knockback direction based on player's position and actor's position
            Vector3 knockbackDirection = (other.transform.position - transform.position).normalized;

            // Add vertical impulse to the knockback velocity
            knockbackDirection += Vector3.up * verticalKnockback;

            // For a player due east on level ground, (1,0,0) + (0,1.5,0) scaled by 16 gives
            // (16,24,0).
            Vector3 knockbackVelocity = knockbackDirection * knockbackForce;


            // Pass the knockback velocity to the player controller
            playerController.ApplyKnockback(knockbackVelocity);
        }
    }




}
