/*
 * Drives a third-person character each frame through a CharacterController. Update reads input for
 * movement, jump, dash, attack and hook, advances several frame counters and decaying values, and
 * ends with one Move call that includes gravity. Vertical velocity carries over between frames in
 * moveDirection, while horizontal velocity is rebuilt from input every frame. Public methods let
 * other scripts deal damage, lift the player, grant dash or hook, pull the player toward a point,
 * and set or return to a checkpoint.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController_BeforeSlopes : MonoBehaviour
{

    public float hp;
    public float damageKnockBack;
    public Transform hook;
    public bool hasHook;
    public bool hasDash;
    public int hit;
    /// <summary>
    /// Attack cooldown in frames. It is set to 5 on an attack and counts down to 3 in any state,
    /// which clears hit. Below 3 it only drops while grounded, so a new attack needs a landing.
    /// </summary>
    int hitCountdown;

    public float moveSpeed, jumpForce;

    /// <summary>
    /// Target point set by moveToMe. While it is non-zero, the transform steps toward it each
    /// frame. A new attack press clears it.
    /// </summary>
    Vector3 moveToHook;

    public float rush, rushSpeed, rushCountdown;

    public CharacterController controller;

    public float jumpPressed, jumpPressedTime;

    private Vector3 moveDirection;

    public float gravityScale;

    private float jumpSpeed;

    public Animator anim;

    public Transform pivot2;
    public float rotateSpeed;
    public GameObject playerModel;

    public GameObject hooker;
    public Text dashText;

    float energy;
    public Vector3 checkPoint;

    /// <summary>
    /// Frames of jump grace after leaving the ground. It resets to 15 while grounded, counts down
    /// in the air, and is zeroed when a jump fires.
    /// </summary>
    public int afterGround = 10;
    bool AllowDashAir = true;
    public float fuckOff()
    {
        return 5;
    }

    // Start is called before the first frame update
    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {

        if (transform.position.y < -80)
        {
            doRespawn();
        }
        // Energy reads 150 when the dash is ready and 0 right after a grounded dash.
        energy = 150 - rushCountdown;
        dashText.text = "Энергия: " + energy + "\n" + "Здоровье: " + hp;
        if (rushCountdown > 0 && hasDash)
        {
            rushCountdown--;
        }
        // A grounded dash adds the 150-frame cooldown and an airborne one does not, but
        // AllowDashAir allows only one air dash until landing. Each dash also gives half a jump
        // impulse.
        if (Input.GetButtonDown("Fire3") && rushCountdown == 0 && hasDash)
        {
            if (controller.isGrounded)
            {
                rushCountdown += 150;
            }
            if (AllowDashAir)
            {
                rushSpeed = rush;
                AllowDashAir = false;

                jumpSpeed = jumpForce * 0.5f;
            }
            
        }
        // An attack in mid-air while jump impulse remains sets hit to 2 and refreshes the impulse
        // to 70% of jumpForce. Otherwise hit is 1.
        if (Input.GetButtonDown("Fire1") && hitCountdown == 0)
        {
            moveToHook = Vector3.zero;
            if (jumpSpeed > 0 && !controller.isGrounded)
            {
                hit = 2;
                hitCountdown += 5;

                jumpSpeed = jumpForce * 0.7f;
            }
            else
            {
                hit = 1;
                hitCountdown += 5;
            }
        }
        if (Input.GetButtonDown("Fire2") && hasHook)
        {
            hook.transform.position = transform.position;
            hooker.GetComponent<Hook>().resetLife();
        }
        if (hitCountdown > 3)
        {
            hitCountdown--;
        }
        if (hitCountdown == 3)
        {
            hit = 0;
        }
        if (controller.isGrounded)
        {
            afterGround = 15;
            AllowDashAir = true;
            if (hitCountdown > 0)
            {
                hitCountdown--;
            }
        }
        else
        {
            if (afterGround > 0)
            {
                afterGround--;
            }
            
        }
        if (damageKnockBack > 0)
        {
            damageKnockBack = damageKnockBack * 0.9f;
        }
        // Keeps vertical velocity, because horizontal velocity is rebuilt from input, normalized
        // and scaled by moveSpeed.
        float yStore = moveDirection.y;
        moveDirection = (transform.forward * Input.GetAxis("Vertical")) + (transform.right * Input.GetAxis("Horizontal"));
        moveDirection = moveDirection.normalized * moveSpeed;
        moveDirection.y = yStore;

        // With rush 4, horizontal speed is 4x on the dash frame. rushSpeed then decays by 0.84 per
        // frame after the move and is zeroed under 0.1.
        moveDirection.x = moveDirection.x * (rushSpeed * 0.75f + 1);
        moveDirection.z = moveDirection.z * (rushSpeed * 0.75f + 1);

        float speed = moveSpeed * Time.deltaTime;

        if (moveToHook != Vector3.zero)
        {
            transform.position = Vector3.MoveTowards(transform.position, moveToHook, speed * 4);
        }
        if (controller.isGrounded)
        {
            moveDirection.y = 0;
        }

        // Jump buffer: a press stores jumpPressedTime seconds. The jump fires while that is
        // positive and afterGround is above 0, so a press just before landing or just after
        // leaving an edge still jumps.
        jumpPressed -= Time.deltaTime;

        if (Input.GetButtonDown("Jump"))
        {
            jumpPressed = jumpPressedTime;
        }
        if (afterGround > 0 && jumpPressed > 0)
        {
            jumpSpeed = jumpForce;
            afterGround = 0;
        }

        // Jump impulse decays 20% per frame and overrides vertical velocity while positive;
        // jumpForce 20 gives 16, then 12.8. Under 0.1 it ends, so gravity builds up again.
        if (jumpSpeed > 0)
        {
            
            jumpSpeed = jumpSpeed * 0.8f;
            moveDirection.y = jumpSpeed;
            if (jumpSpeed < 0.1)
            {
                jumpSpeed = 0;
            }
        }
        // The cap acts after the override, so it limits values built up by vortexUp before the
        // next frame's decay.
        if (jumpSpeed > 70)
        {
            jumpSpeed = 70;
        }

        moveDirection.y = moveDirection.y + Physics.gravity.y * 1.2f * Time.deltaTime * gravityScale;

        
        controller.Move(moveDirection * Time.deltaTime);


        rushSpeed = rushSpeed * 0.84f;
        if (rushSpeed < 0.1)
        {
            rushSpeed = 0;
        }

        // Only with input does the body yaw to match pivot2 while the model slerps toward the
        // horizontal move direction.
        if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
        {
            transform.rotation = Quaternion.Euler(0f, pivot2.rotation.eulerAngles.y, 0f);
            Quaternion newRotation = Quaternion.LookRotation(new Vector3(moveDirection.x, 0f, moveDirection.z));
            playerModel.transform.rotation = Quaternion.Slerp(playerModel.transform.rotation, newRotation, rotateSpeed * Time.deltaTime);
        }
        anim.SetBool("isGrounded", controller.isGrounded);
        anim.SetFloat("Speed", Mathf.Abs(Input.GetAxis("Vertical")) + Mathf.Abs(Input.GetAxis("Horizontal")));
        anim.SetFloat("rushSpeed", rushSpeed);
        anim.SetInteger("hit", hit);
    }
    /// <summary>
    /// Knockback accumulates and Update shrinks it by 10% each frame.
    /// </summary>
    public void takeDamage(float damage, float knockBack)
    {
        hp = hp - damage;
        damageKnockBack = damageKnockBack + knockBack;
    }

    /// <summary>
    /// Each call adds a fifteenth of jumpForce. Calls on successive frames stack against the 20%
    /// decay and the cap of 70.
    /// </summary>
    public void vortexUp()
    {
            jumpSpeed = jumpSpeed + (jumpForce / 15);
    }

    /// <summary>
    /// Makes the dash usable at once, on the ground or in the air.
    /// </summary>
    public void AddDash()
    {
        hasDash = true;
        AllowDashAir = true;
        rushCountdown = 0;
    }

    public void moveToMe(Vector3 pos)
    {
        moveToHook = pos;
    }

    public void giveHook()
    {
        hasHook = true;
    }
    public void respawn(Vector3 pos)
    {
        checkPoint = pos;
    }
    /// <summary>
    /// Zeroing moveDirection keeps the fall speed from carrying over to the checkpoint.
    /// </summary>
    public void doRespawn()
    {
        transform.position = checkPoint;
        moveDirection = Vector3.zero;
    }
}
