/*
 * Drives a CharacterController player. Update reads input, runs the frame timers (dash energy,
 * attack cooldown, coyote and jump buffer, drowning, invulnerability, death), probes ground and
 * slopes with raycasts and feeds the animator. FixedUpdate turns the stored input into a smoothed
 * horizontal velocity and moves the controller. Vertical motion lives only in jumpSpeed: Update
 * sets and integrates it, and FixedUpdate copies it into the velocity's y. Other objects call the
 * public methods (knockback, springs, hook pull, checkpoints, shop and dialog) to change this
 * shared state, and the next frame acts on it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// True when a downward raycast of unlimited length finds nothing, which feeds the four-second
    /// fall-respawn timer.
    /// </summary>
    private bool isFalling;
    /// <summary>
    /// True on frames spent being pulled toward moveToHook, which suspends gravity.
    /// </summary>
    private bool moved2hook;
    /// <summary>
    /// Invulnerability frames: ApplyKnockback adds 15 and ignores hits until Update has counted it
    /// back to zero.
    /// </summary>
    private int hitTimer;
    public GameObject shadow;
    public LayerMask layerMask;
    public List<GameObject> torsoObjects;
    public List<GameObject> rightHandObjects;
    public List<GameObject> leftHandObjects;
    /// <summary>
    /// Index shared by the three parallel costume lists.
    /// </summary>
    private int currentCostumeIndex;


    public Renderer kasaRenderer; // Reference to the renderer that holds the material slot(s)
    public List<Material> kasaMaterials; // List of materials
    private int currentKasaIndex;


    public Image[] heartImages; // Array of heart image references
    /// <summary>
    /// Starts at startingHearts and is lowered by ApplyKnockback, never below zero; at zero Update
    /// starts the death sequence.
    /// </summary>
    private int hearts; // Current number of hearts
    private bool dead=false;
    public int springyTime;
    public float hp;
    public float damageKnockBack;
    public float steepSlopeAngle;
    float slideSpeed = 3.0f;
    public float shadowDistance = 15f;
    public Animator splashAni;
    public int startingHearts = 4;
    /// <summary>
    /// Frame countdown after death: at 100 the loading screen animation starts, and at 0 the active
    /// scene reloads.
    /// </summary>
    int respawnIn = 200;
    public Transform hook;
    public bool hasHook=false;
    public bool hasDash=false;

    /// <summary>
    /// Animator attack value: 1 for a grounded attack, 2 for the airborne spin (also forced while
    /// drowning), 0 once the cooldown reaches 3.
    /// </summary>
    public int hit=0;
    /// <summary>
    /// Attack cooldown; Fire1 works only at 0 and each attack adds 5. In the air it only falls to
    /// 3, so another attack waits for landing. Grounded, both decrements apply: 5→3, then 2, then
    /// 0.
    /// </summary>
    int hitCountdown=0;

    public float moveSpeed;
    public float jumpForce;
    /// <summary>
    /// Hook pull target; Vector3.zero means no pull.
    /// </summary>
    private Vector3 moveToHook;
    /// <summary>
    /// rushSpeed gets rush on a dash and decays by 15 per second, multiplying horizontal speed by
    /// rushSpeed*0.35+1; rushCountdown is the dash cooldown shown as energy = 150 - rushCountdown.
    /// </summary>
    public float rush,rushSpeed,rushCountdown;
    public CharacterController controller;
    
    /// <summary>
    /// Allows one dash per stay in the air and is restored whenever grounded.
    /// </summary>
    bool AllowDashAir = true;



    /// <summary>
    /// Jump buffer in seconds: a press sets it to jumpPressedTime, every frame subtracts deltaTime,
    /// and a jump starts while it is positive and afterGround remains.
    /// </summary>
    public float jumpPressed;
    public float jumpPressedTime;
    public int coyoteTime=15;
    /// <summary>
    /// Coyote frames: 15 whenever grounded, counting down in the air, so a jump can still start
    /// just after leaving an edge.
    /// </summary>
    public int afterGround=10;
    /// <summary>
    /// Idle at 40; doDrown sets 39, which starts the drowning sequence in Update.
    /// </summary>
    public int timeToDrown=40;
    public float underwaterSpeed=1.4f;
    float groundDistance = 0.00001f;
    float wallDistance = 2f;
    /// <summary>
    /// Scaled by the slope normal and then shrunk to 5% every frame.
    /// </summary>
    float pushForce = 30f;
    Vector3 moveDirection;
    Vector3 pushDirection;
    public float gravityScale;
    public float jumpSpeed;
    public bool stopFall;
    public Animator anim;
    /// <summary>
    /// Drops to 4 while pushed off a slope and eases back toward 18.
    /// </summary>
    float rotateSpeed=18f;
    public Vector3 lastSpeed = Vector3.zero; // Variable to store the last speed



    public int targetFrameRate = 60;


    public Transform pivot1;
    public Transform pivot2;
    public GameObject playerModel;
    public GameObject hooker;
    public Text dashText;
    float energy;

    public Image imgDash, imgKasa, imgHook, dialBox;
    Color dialBoxColor;
    public Vector3 checkPoint;
    public Text dialText;

    public AudioSource source_jump;
    public AudioClip clip_jump;
    public AudioSource source_jumpheli;
    public AudioClip clip_jumpheli;
    public AudioSource source_dash;
    public AudioClip clip_dash;
    public AudioSource source_chaindeployed;
    public AudioClip clip_chaindeployed;
    public AudioSource source_chain;
    public AudioClip clip_chain;
    public AudioSource source_hit;
    public AudioClip clip_hit;
    
    public AudioSource source_energyupped;
    public AudioClip clip_energyupped;
    public AudioClip clip_ph_death;
    public List<AudioClip> clip_ph_hit;

    public GameObject imageKey;

    public bool inDialog = false;


    private float horizontalInput;
    private float verticalInput;

    private Vector3 currentVelocity;
    private Vector3 hitKnockback;
    private bool paused;
    public Animator loadingScreen;

    /// <summary>
    /// Lerp rates used in FixedUpdate: toward the target velocity while moving, and the faster rate
    /// toward zero once input stops.
    /// </summary>
    float moveSmoothing = 8f; // Modify this value to adjust the smoothing effect
    float stopSmoothing = 16f;
    /// <summary>
    /// Rate at which hitKnockback fades toward zero each frame.
    /// </summary>
    float lerpSpeed = 2f;
    /// <summary>
    /// Frames after a dialog ends during which Escape or Cancel does not pause.
    /// </summary>
    int waitTillPause = 10;
    /// <summary>
    /// Seconds spent with nothing beneath and not grounded; reaching 4 respawns at the checkpoint.
    /// </summary>
    float timerRSP = 0f;

    public float fuckOff(){
        return 5;
    }
    /// <summary>
    /// Caches the controller, turns vsync off except on platform 2, fills the hearts, puts on the
    /// saved shirt, shows the hook icon only if owned, and makes the dialog box fully transparent.
    /// </summary>
    void Start()
    {
        controller = GetComponent<CharacterController>();
        if (GameManager.bld_platform != 2){
            QualitySettings.vSyncCount = 0;
        }
        hearts = startingHearts;
        SwitchToCostumeByIndex(GameManager.shirt);
        if(hasHook){
            imgHook.enabled = true;
        }else{
            imgHook.enabled = false;
        }
        dialText.text = string.Empty;
        dialBoxColor = dialBox.color;
        dialBoxColor.a = 0;
        dialBox.color = dialBoxColor;
        // Replaces any layer mask set in the inspector.
        layerMask = LayerMask.GetMask("thinObjects", "HitBox");
    }
    void Update()
    {
        RaycastHit groundHit;

        if (Physics.Raycast(transform.position, Vector3.down, out groundHit))
        {
            isFalling = false;
            timerRSP = 0;
        }
        else{
            isFalling = true;
        }
        if(controller.isGrounded){
            timerRSP = 0;
        }
        if (isFalling && !controller.isGrounded && moveToHook == Vector3.zero)
        {
            // Counts only while not grounded and not being pulled by the hook.
            timerRSP +=Time.deltaTime;
            if(timerRSP>=4)
            {
                doRespawn();
                isFalling = false;
                timerRSP=0;
            }
        }

        if (Physics.Raycast(transform.position, Vector3.down, out RaycastHit shadowHit, shadowDistance,-1, QueryTriggerInteraction.Ignore))
        {
            // The shadow sits 0.1 above the first non-trigger surface within shadowDistance and is
            // hidden when there is none.
            shadow.transform.position = shadowHit.point + Vector3.up * 0.1f;
            shadow.SetActive(true);
        }
        else
        {
            shadow.SetActive(false);
        }

        if(inDialog){
            waitTillPause = 10;
        }else{
            if(waitTillPause >0){
                waitTillPause--;
            }
        }
        paused = GameManager.paused;
        if(Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Cancel"))
        {
        // Pausing needs no dialog, no death and an expired waitTillPause.
        if(!inDialog && !dead && waitTillPause<=0){
                FindObjectOfType<GameManager>().doPause();
            }
        }
        // Apply knockback to the player's movement
           
        hitKnockback = Vector3.Lerp(hitKnockback, Vector3.zero, lerpSpeed * Time.deltaTime);
        if(dead)
        {
            respawnIn--;
            if(respawnIn==100){
                
                loadingScreen.SetBool("load",true);
            }
            if (respawnIn <=0){
                
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
        }
        // springyTime keeps the springy animation for four frames after springUp.
        if(springyTime>0){
            springyTime--;
        }else{
            anim.SetBool("springy", false);
        }

        // Drowning: the frame doDrown sets 39, the splash shows, the spin state and cooldown are
        // forced, and the count drops twice (39→37). After that every frame adds underwaterSpeed
        // upward and counts down; the splash ends at 36 and the respawn fires at 0, about 38
        // frames in all, then resets to 40.
        if(timeToDrown == 39)
        {
            splashAni.SetBool("underwater", true);
            hit=2;
            hitCountdown+=5;
            timeToDrown--;
        }
        if(timeToDrown<39)
        {
            jumpSpeed+=underwaterSpeed;
            timeToDrown--;
        }
        if(timeToDrown==36)
        {
            splashAni.SetBool("underwater", false);
        }
        if(timeToDrown==0)
        {
            splashAni.SetBool("underwater", false);
            doRespawn();
            timeToDrown = 40;
        }

        if(transform.position.y < -80)
        {
            doRespawn();
        }



        // Energy climbs from 0 to 150 as the cooldown drains. The sound plays at 148, which is
        // reached whether the cooldown falls by 1 or by 2 per frame, since 150 is even.
        energy = 150-rushCountdown;
        if(energy==148){
            source_energyupped.PlayOneShot(clip_energyupped);
        }
        if(energy < 150)
        {
            dashText.text = string.Empty + energy;
            imgDash.enabled = false;
            if(energy == 0){
                dashText.text = string.Empty;
            }
        }else{
            dashText.text = string.Empty;
            if(AllowDashAir){
                imgDash.enabled = true;
            }else{
                imgDash.enabled = false;
            }
        }

        if(rushCountdown>0 && hasDash){
            // Platform 1 drains the cooldown two per frame.
            if(GameManager.bld_platform==1){
                rushCountdown-=2;
            }else{
                    rushCountdown--;
            }
        }
        if (Input.GetButtonDown("Fire3")  && rushCountdown == 0 && hasDash && !inDialog && !dead && !paused)
        {
            // Only a grounded dash starts the 150 cooldown; air dashes are limited by AllowDashAir
            // instead.
            if(controller.isGrounded)
                rushCountdown+=150;
            if(AllowDashAir){
                rushSpeed = rush;

                AllowDashAir=false;
                jumpSpeed = jumpForce*0.1f;
                source_dash.PlayOneShot(clip_dash);
            }
        }

        if (Input.GetButtonDown("Fire1")  && hitCountdown == 0  && !inDialog && !dead && !paused)
        {
            // Any attack cancels the hook pull.
            moveToHook = Vector3.zero;
            if(!controller.isGrounded)
            {
                imgKasa.enabled = false;
                hit = 2;
                hitCountdown +=5;
                // Airborne spin gives a small lift and hides the kasa icon until landing.
                jumpSpeed = jumpForce*0.72f/4.9f;
                source_jumpheli.PlayOneShot(clip_jumpheli);
            }else
            {
                hit = 1;
                hitCountdown +=5;
                source_hit.PlayOneShot(clip_hit);
            }
        }
        if (Input.GetButtonDown("Fire2")  && hasHook && !inDialog && !dead && !paused)
        {
            // Places the hook at the player and resets its life so it can fly again.
            hook.transform.position=transform.position;
            hooker.GetComponent<Hook>().resetLife();
            source_chaindeployed.PlayOneShot(clip_chaindeployed);

        }
        //Refresh Hitcountdown
        if(hitCountdown > 3)
        {
            hitCountdown--;
        }
        if(hitCountdown == 3)
        {
            hit = 0;
        }
        //Final Check
        if(controller.isGrounded)
        {
            // Landing restores the kasa icon, the coyote frames and the air dash.
            imgKasa.enabled = true;
            afterGround=15;
            AllowDashAir = true;
            if(hitCountdown > 0)
            {
                hitCountdown--;
            }
        }else{
            if(afterGround > 0)
                afterGround--;
        }

        // Damage Knockback
        if(damageKnockBack>0.0f){
            // Decays by 10% per frame.
            damageKnockBack*=0.9f;
        }

        // Moving to Connected Points
        float step = moveSpeed * Time.deltaTime;
        if(moveToHook != Vector3.zero)
        {
            moved2hook = true;
            // The pull sets the position directly at four times moveSpeed, bypassing
            // CharacterController.Move.
            transform.position = Vector3.MoveTowards(transform.position, moveToHook, step*4);
        }else{
            moved2hook = false;
        }


            // Movement
        Vector3 forward = playerModel.transform.TransformDirection(Vector3.forward).normalized;
        // Flattened but not renormalised, so a tilted model gives a shorter vector.
        forward.y=0;

        RaycastHit groundedItem; RaycastHit wallItem;
        bool groundedPlayer = Physics.Raycast(transform.position, -Vector3.up, out groundedItem,  groundDistance);
        bool slidePush = false, touched = Physics.SphereCast(transform.position, controller.radius, forward, out wallItem, wallDistance);

        // Casts eight 1-unit rays 45 degrees apart around the facing, ignoring triggers. A surface
        // whose normal is at least steepSlopeAngle from up but under 90 degrees sets slidePush,
        // aims moveDirection along that ray at slideSpeed and clears the coyote frames. With
        // steepSlopeAngle 50, a 60-degree face counts and a vertical wall does not.
        for (int i = 8; i > 0;i--){
            if(Physics.Raycast(transform.position, forward,out RaycastHit forwardHitItem, 1f, -1, QueryTriggerInteraction.Ignore)){
                float slopeAngle = Mathf.Deg2Rad*(Vector3.Angle(Vector3.up, forwardHitItem.normal));
                if (slopeAngle >= steepSlopeAngle*Mathf.Deg2Rad && slopeAngle < 90*Mathf.Deg2Rad){
                    slidePush = true;
                    moveDirection = forward.normalized*slideSpeed;

                    afterGround=0;
                }
            }
            forward = Quaternion.Euler(0, 45,0)*forward;
        }

        if (slidePush==true){
            // The push uses the sphere-cast normal, which can belong to a different surface than
            // the ray that found the slope.
            Vector3 hitNormal = wallItem.normal;
            pushDirection =  hitNormal* pushForce;
            rotateSpeed= 4;
        }else{
            rotateSpeed = Mathf.Lerp(rotateSpeed, 18, Time.deltaTime*1);
        }
        // The push persists between frames and shrinks each frame: a normal times 30 becomes 1.5,
        // then 0.075 on the next frame.
        pushDirection.x *=0.05f;
        pushDirection.y *=0.05f;
        pushDirection.z *=0.05f;
        
        jumpPressed-=Time.deltaTime;
        if(Input.GetButtonDown("Jump") && !inDialog &&!paused){
            jumpPressed = jumpPressedTime;
        }
        // Jumps while grounded or within coyote frames if the buffer is live; clearing afterGround
        // stops a second jump.
        if(afterGround>0 && jumpPressed>0f && !dead){
            jumpSpeed = jumpForce / 6.7f;
            afterGround=0;
            source_jump.PlayOneShot(clip_jump);
        }
         
        // Gravity is integrated only when airborne and not paused, in dialog or hooked. Otherwise,
        // with no jump pending, a steady -2 keeps the controller pressed to the ground.
        if(!controller.isGrounded && !inDialog &&!paused && !moved2hook){
            jumpSpeed = jumpSpeed + Physics.gravity.y*0.07f*Time.deltaTime*gravityScale;
        }else if(afterGround <= 0 && jumpPressed <= 0f){
            jumpSpeed = -2;
        }
        // The vertical speed is held between -20 and 70; FixedUpdate repeats the clamp.
        if(jumpSpeed >70){
            jumpSpeed = 70;
        }else if(jumpSpeed < -20){
            jumpSpeed = -20;
        }

        rushSpeed = rushSpeed-(Time.deltaTime*15);
        if(rushSpeed < 0.1){
            rushSpeed = 0;
        }



        // Rotating
        if((Input.GetAxisRaw("Horizontal") != 0 || Input.GetAxisRaw("Vertical") != 0) && !dead && !inDialog && !paused)
         {
            // Copies pivot2's yaw onto the root, so FixedUpdate's forward and right axes follow
            // it.
            transform.rotation = Quaternion.Euler(0, pivot2.rotation.eulerAngles.y, 0);
            // moveDirection comes from FixedUpdate and last frame's input, so on the first frame of
            // input it has no direction to turn to yet.
            if (moveDirection.x != 0 || moveDirection.z != 0)
            {
                Quaternion desiredRotation = Quaternion.LookRotation(new Vector3(moveDirection.x, 0.0f, moveDirection.z));
                playerModel.transform.rotation = Quaternion.Slerp(playerModel.transform.rotation, desiredRotation, rotateSpeed * Time.deltaTime);
            }
         }
        // Animations
        anim.SetBool("isGrounded", controller.isGrounded);
        // Uses the smoothed axes, so the blend eases in and out.
        anim.SetFloat("Speed", Mathf.Abs(Input.GetAxis("Vertical"))+Mathf.Abs(Input.GetAxis("Horizontal")));
        anim.SetFloat("rushSpeed", rushSpeed);
        anim.SetInteger("hit", hit);
        lastSpeed = moveDirection;
        // Stored for FixedUpdate, which builds the move vector from them.
        horizontalInput = Input.GetAxisRaw("Horizontal");
        verticalInput = Input.GetAxisRaw("Vertical");
        if(hearts <= 0)
        {
            // The death sound plays only on the frame hearts first reach zero.
            if(!dead)
            {
                source_jumpheli.PlayOneShot(clip_ph_death);
            }
            dead = true;
            anim.SetBool("dead",dead);
        }
        if (hitTimer>0)
        {
            hitTimer-=1;
        }
    }
    /// <summary>
    /// Builds horizontal motion from the stored input plus the slope push, scaled to moveSpeed.
    /// Even a push alone with no input gives a full-length vector. Dialog or death zeroes it.
    /// </summary>
    void FixedUpdate()
    {
        float ySpeed = moveDirection.y;
        if(!inDialog && !dead && !paused){
            moveDirection =  (transform.forward * verticalInput) + (transform.right*horizontalInput);
            moveDirection = moveDirection + pushDirection;
            moveDirection = (moveDirection.normalized*moveSpeed);
        }else{
            moveDirection = Vector3.zero;
        }
        // While paused nothing is moved and the smoothed velocity is kept.
        if(paused){
        }else{
        moveDirection.y = ySpeed;
        // Dash multiplier example: rushSpeed 10 gives 10*0.35+1 = 4.5 times speed.
        moveDirection.x*=((rushSpeed*0.35f)+1);
        moveDirection.z*=((rushSpeed*0.35f)+1);
        
        if(jumpSpeed >70){
            jumpSpeed = 70;
        }else if(jumpSpeed < -20){
            jumpSpeed = -20;
        }
        if (currentVelocity.magnitude > 0.1f && moveDirection.Equals(Vector3.zero))
        {
            currentVelocity = Vector3.Lerp(currentVelocity, Vector3.zero, stopSmoothing * Time.deltaTime);
        }
        else
        {
            currentVelocity = Vector3.Lerp(currentVelocity, moveDirection, moveSmoothing * Time.deltaTime);
        }

        // Vertical speed bypasses smoothing and comes straight from jumpSpeed.
        currentVelocity.y = jumpSpeed;


        // Move the player
        controller.Move((currentVelocity + hitKnockback) * Time.deltaTime);

        }
    }
        // Method to apply knockback to the player
    public void ApplyKnockback(Vector3 knockbackVelocity)
    {
        // Hits during the invulnerability frames are ignored entirely.
        if(hitTimer <=0)
        {
            hitKnockback = knockbackVelocity;
            // Random.Range with ints excludes the top, so index 0 to 3, and clip_ph_hit needs at
            // least four clips.
            source_jump.PlayOneShot(clip_ph_hit[UnityEngine.Random.Range(0,4)]);
            hearts--;
            hearts = Mathf.Max(hearts, 0); // Ensure hearts don't go below 0
            UpdateHeartImages();
            hitTimer += 15;
        }
        
    }

    /// <summary>
    /// Lowers hp and adds to damageKnockBack; hearts are unaffected.
    /// </summary>
    public void takeDamage(float damage, float knockBack){
        hp-=damage;
        damageKnockBack +=knockBack;
    }

    public void vortexUp(){
        jumpSpeed = jumpForce/8;
    }

    public void springUp(int speed, bool springy){
        if(springy){
            anim.SetBool("springy", true);
            springyTime = 4;
        }
        // Integer division: speed 100 gives 12, not 12.5. Clearing the cooldown lets the player
        // attack at once.
        jumpSpeed = speed/8;
        hitCountdown = 0;
        source_jump.PlayOneShot(clip_jump);
    }

    public void AddDash()
    {
        // Also clears any running cooldown so a dash is ready immediately.
        hasDash = true;
        AllowDashAir = true;
        rushCountdown = 0;
    }

    public void moveToMe(Vector3 pos)
    {
        // Passing Vector3.zero ends the pull silently.
        moveToHook = pos;
        if(pos != Vector3.zero)
        {
            source_chain.PlayOneShot(clip_chain);
        }
    }
    public void giveHook(){
        imgHook.enabled = true;
        hasHook = true;
    }
    public void respawn(Vector3 pos){
        // Only records the checkpoint; doRespawn moves there.
        checkPoint = pos;
    }
    public void doRespawn(){
        // Teleports the transform and clears moveDirection and vertical speed.
        transform.position = checkPoint;
        moveDirection = Vector3.zero;
        jumpSpeed = 0;
    }
    public void dashinst(){
            // Dashes without checking the cooldown or AllowDashAir.
            rushSpeed = rush;
            jumpSpeed = jumpForce*0.1f;
            source_dash.PlayOneShot(clip_dash);
    }
    public void doDrown(){
        timeToDrown = 39;
    }
    public void switchDialog(){
        moveDirection = Vector3.zero;
        inDialog = !inDialog;
    }
    /// <summary>
    /// Enables the first `hearts` images and disables the rest.
    /// </summary>
    private void UpdateHeartImages()
        {
            // Loop through the heart images
            for (int i = 0; i < heartImages.Length; i++)
            {
                // Enable or disable the heart images based on the current number of hearts
                if (i < hearts)
                    heartImages[i].enabled = true;
                else
                    heartImages[i].enabled = false;
            }
        }

    public void SwitchToCostumeByIndex(int costumeIndex)
    {
        // Out-of-range indices are ignored. Both hand lists must be at least as long as
        // torsoObjects, since disabling walks all three by its count.
        if (costumeIndex >= 0 && costumeIndex < torsoObjects.Count)
        {
            // Disable current costume
            DisableCurrentCostume();

            // Enable target costume
            currentCostumeIndex = costumeIndex;
            EnableCurrentCostume();
        }
    }

    private void DisableCurrentCostume()
    {
        // Disable current costume's game objects or components
        for (int i = 0; i < torsoObjects.Count; i++)
        {
            torsoObjects[i].SetActive(false);
            rightHandObjects[i].SetActive(false);
            leftHandObjects[i].SetActive(false);
        }
    }

    private void EnableCurrentCostume()
    {
        // Enable target costume's game objects or components

        // Enable target costume's torso
        torsoObjects[currentCostumeIndex].SetActive(true);

        // Enable target costume's right hand
        rightHandObjects[currentCostumeIndex].SetActive(true);

        // Enable target costume's left hand
        leftHandObjects[currentCostumeIndex].SetActive(true);


    }

    public void ChangeMaterial()
    {
        // Change the material of the renderer to the new material
        kasaRenderer.material = kasaMaterials[currentKasaIndex];
    }
    /// <summary>
    /// Frees and shows the cursor for the shop UI; undoShop hides and locks it again.
    /// </summary>
    public void doShop()
    {
        inDialog = true;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }
    public void undoShop()
    {
        inDialog = false;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    public void heartUp(){
        // Refills to startingHearts, not beyond.
        hearts = startingHearts;
        UpdateHeartImages();
    }

}
