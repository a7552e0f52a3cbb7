/*
 * Runs a third-person orbit camera around the player. pivot2 holds the yaw, and pivot holds the
 * pitch and serves as the look target. Each LateUpdate places the camera at the player minus the
 * offset rotated by both. Mouse and right-stick input turn the pivots, pitch is clamped, and a ray
 * toward the desired spot pulls the camera in front of walls. Very close to the player, the torso
 * is hidden, the height offset shrinks and the pivot is pushed away. giveDownShift() starts a
 * timed shift that raises the pivot and widens the field of view, then eases back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class CameraController : MonoBehaviour
{

    private PlayerController playerController;

    public GameObject playerOne;
    public GameObject playerTorso;
    public Transform targetPlayer;
    public Vector3 offset;
    public Vector3 desiredPosition;
    public bool useOffsetValues;
    public float rotateSpeed;
    public float rotateSpeedY;
    public Transform pivot;
    public Transform pivot2;
    public Transform hook;
    public float nextFov;
    public float fastFov;
    public float setFov;
    public float cameraYOffset;
    /// <summary>
    /// Holds the Inspector value of cameraYOffset, which LateUpdate rewrites every frame as the
    /// camera nears the player.
    /// </summary>
    private float savedOffset;
    private Vector3 pivotPos;
    public float pivotVertical;

    public float downShift;
    public bool doDownShift = false;

    public float horizontal;
    public float vertical;
    //camera collision
    public float damping = 0.5f;
    public float thinObjectSize = 0.2f;
    public int thinObjectVertexCount = 3;
    public int targetFrameRate=60;

    public LayerMask layerMask;
    public LayerMask layerMaskThin;

    public bool main;

    private bool wasPlayerTorsoEnabled=true;

    private float camDist;
    private float camDistPower;

    /// <summary>
    /// Sign applied to vertical look input; doInvertY flips it between 1 and -1.
    /// </summary>
    private int inv=1;

    /// <summary>
    /// Starts the shift; LateUpdate eases downShift toward -250, then lets it recover.
    /// </summary>
    public void giveDownShift(int value)
    {
        doDownShift = true;
    }

    void Start()
    {


        // These masks replace any set in the Inspector.
        layerMask = LayerMask.GetMask("Default","Ground", "Obstacles");
        layerMaskThin = LayerMask.GetMask("thinObjects", "Characters", "Weapons","HitBox");

        if (GameManager.bld_platform != 2)
        {
            // vSync is turned off because Application.targetFrameRate is ignored while vSync is
            // on.
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = targetFrameRate;
        }

        playerController = playerOne.GetComponent<PlayerController>();

        if (!useOffsetValues)
        {
            // Without useOffsetValues, the starting gap from camera to player becomes the offset,
            // so the placement in the scene sets the orbit radius.
            offset = targetPlayer.position - transform.position;
        }
        // Unparented because LateUpdate places the pivots each frame, so their rotation no longer
        // follows a parent.
        pivot.transform.parent = null;
        pivot2.transform.parent = null;



       
        if (SceneManager.GetActiveScene().buildIndex != 4)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }

        nextFov = Camera.main.fieldOfView;

        savedOffset = cameraYOffset;

    }




    /// <summary>
    /// Runs after all Update calls, so it uses this frame's player position.
    /// </summary>
    void LateUpdate()
    {

        camDist = Vector3.Distance(transform.position,playerOne.transform.position);
        // Positive only under 1 unit: at camDist 0.6 it is 20, and camDist*camDistPower is 12;
        // that product peaks at 12.5 when camDist is 0.5.
        camDistPower = (1 - camDist) * 50;

       


        // Snapping the last fraction to 0 lets the downShift == 0 checks below pass again.
        if ((downShift > -1)&&(downShift<1))
        {
            downShift = 0;
        }

        if ((!doDownShift)&&(downShift<0))
        {
            // Recovery adds 5 per frame, so from about -249 it takes roughly 50 frames to reach
            // the snap range.
            downShift += 5;
        }

        

        if (doDownShift)
        {
            // Each frame closes a sixth of the gap to -250: from 0 it goes to about -41.7, then
            // -76.4, and it drops below -249 after about 31 frames, which ends the shift.
            downShift += -(downShift + 250)/6;
            if (downShift < -249)
            {
                doDownShift = false;
            }
           
        }


        // Reapplies the frame-rate cap if other code has changed it.
        if (GameManager.bld_platform != 2 && Application.targetFrameRate != targetFrameRate)
        {
            Application.targetFrameRate = targetFrameRate;
        }


        if ((camDist < 2) && (camDist > 0))
        {

            // Shrinks the height offset linearly inside 2 units: at camDist 1 it is half of
            // savedOffset.
            cameraYOffset = savedOffset * (camDist/2);

        }
        else if(camDist<=0)
        {
            cameraYOffset = 0;
        }
        else
        {

            cameraYOffset = savedOffset;

        }


        // The flag limits SetActive to the frames that cross the 1.3-unit boundary.
        if ((camDist<1.3f)&&(wasPlayerTorsoEnabled))
        {
            playerTorso.SetActive(false);
            wasPlayerTorsoEnabled = false;
        }
        else if ((camDist >= 1.3f) && (!wasPlayerTorsoEnabled))
        {
            playerTorso.SetActive(true);
            wasPlayerTorsoEnabled = true;
        }
        if (camDist < 1)
        {
            // Uses desiredPosition from the previous frame, since it is recomputed further down;
            // the pivot is placed from the player along the line from that spot through the pivot.
            Vector3 extraPosition = pivot.transform.position - desiredPosition;
            Vector3 finalPosition = playerOne.transform.position + (extraPosition.normalized * camDist*camDistPower);

            // At -250, downShift/100 lifts the pivot by 2.5 units, and pivotVertical adds height
            // while looking up.
            float finalHeight = playerOne.transform.position.y + cameraYOffset + pivotVertical - downShift/100;
            

            pivot.transform.position = new Vector3(finalPosition.x, finalHeight, finalPosition.z);



        }
        else
        {
            pivot.transform.position = new Vector3(targetPlayer.transform.position.x, targetPlayer.transform.position.y + cameraYOffset + pivotVertical - downShift / 100, targetPlayer.transform.position.z);
        }
            // pivot2 always stays above the player, even when pivot is pushed out, so yaw turns
            // around the player.
            pivot2.transform.position = new Vector3(targetPlayer.transform.position.x, targetPlayer.transform.position.y + cameraYOffset + pivotVertical - downShift / 100, targetPlayer.transform.position.z);
            if (Input.GetButtonDown("Fire2") && !GameManager.paused)
        {
            // Aims hook 23 degrees above the current pitch, along the current yaw.
            hook.rotation = Quaternion.Euler(pivot.rotation.eulerAngles.x - 23, pivot2.rotation.eulerAngles.y, pivot.rotation.eulerAngles.z);
        }
        if (main)
        {
            fastFov = playerController.rushSpeed;
        }

        if (!GameManager.paused)
        {
            // Right-stick input is weighted 20 times more than mouse deltas, and all input is
            // scaled by deltaTime.
            horizontal = ((Input.GetAxis("Mouse X") + Input.GetAxis("StickR X") * 20) * rotateSpeed) * Time.deltaTime;
            pivot2.Rotate(0, horizontal, 0);
            vertical = ((Input.GetAxis("Mouse Y") - Input.GetAxis("StickR Y") * 20) * rotateSpeedY) * inv * Time.deltaTime;
            pivot.Rotate(-vertical, 0, 0);
        }


        float pitchDownLimit;
        float pitchUpLimit;
        // Under 1 unit, looking down is limited to 30 degrees and looking up to 1; farther out,
        // the limits are 65 down and 45 up.
        if (camDist < 1)
        {
            pitchDownLimit = 30;
            pitchUpLimit = 359;



          
        }
        else
        {
            pitchDownLimit = 65;
            pitchUpLimit = 315;
        }
       


        // Euler x wraps into 0..360, so downward pitch is checked in (pitchDownLimit, 180) and
        // upward pitch in (180, pitchUpLimit); close in, the limits are 30 and 359.
        if (pivot.rotation.eulerAngles.x > pitchDownLimit)
        {
            if (pivot.rotation.eulerAngles.x < 180)
            {
                // A pitch of 70 with a limit of 65 is set back to 65.
                pivot.rotation = Quaternion.Euler(pitchDownLimit, pivot.rotation.eulerAngles.y, pivot.rotation.eulerAngles.z);
            }
        }
        if (pivot.rotation.eulerAngles.x > 180)
        {
            if (pivot.rotation.eulerAngles.x < pitchUpLimit)
            {
                // A pitch of 300, which is 60 degrees up, becomes 315 when the up limit is 315.
                pivot.rotation = Quaternion.Euler(pitchUpLimit, pivot.rotation.eulerAngles.y, pivot.rotation.eulerAngles.z);
            }
        }

        if ((pivot.rotation.eulerAngles.x >= 315) && (pivot.rotation.eulerAngles.x < 360))
        {

            // Looking up raises the pivot: at 335 by 1.25, and at most by 2.25 at 315; the value
            // takes effect in the next frame's pivot height.
            pivotVertical = (360-pivot.rotation.eulerAngles.x)/20;
        }
        else
        {
            pivotVertical = 0;
        }

        float predictVertical = pivot.eulerAngles.x;
        float predictHorizontal = pivot2.eulerAngles.y;

        Quaternion cameraRotation = Quaternion.Euler(predictVertical, predictHorizontal, 0);

        // Rotating the offset by pitch and yaw keeps the camera on a sphere of radius
        // offset.magnitude around the player.
        desiredPosition = targetPlayer.position - (cameraRotation * offset);


        RaycastHit hit;
        // Along the line from the player through the camera, measures the gap from the first
        // surface hit to the next one, starting the second ray 0.01 past the first hit point.
        Vector3 raycastDirection = (transform.position - targetPlayer.position).normalized;
        float raycastDistance = 30;
        Vector3 scaledRaycastDirection = raycastDirection * raycastDistance; 
        float newDistance = 0;

        if (Physics.Raycast(targetPlayer.position, scaledRaycastDirection, out hit, raycastDistance))
        {
            RaycastHit hitReverse;


            Vector3 reverseRaycastOrigin = hit.point + (raycastDirection*0.01f);

            if (Physics.Raycast(reverseRaycastOrigin, raycastDirection, out hitReverse, raycastDistance))
            {
                newDistance = Vector3.Distance(hit.point, hitReverse.point);
            }



        }



        Ray ray = new Ray(targetPlayer.position, desiredPosition - targetPlayer.position);


        // If something is hit...
        RaycastHit wallHit;
        RaycastHit thinHit;
        // The wall ray has the length of the orbit radius, so it counts only walls between the
        // player and the desired spot.
        if (Physics.Raycast(ray, out wallHit, offset.magnitude, layerMask))
        {
            // If a thin-layer object lies on the same ray, the wall is ignored and the camera goes
            // straight to desiredPosition.
            if (!Physics.Raycast(ray, out thinHit, offset.magnitude, layerMaskThin))
            {


                // ... get the collision point if the ray hits, and move the
                // camera just in front of that collision point (plus a little
                // bit, determined by the normal, to account for any rounding)

                Vector3 collisionPoint = wallHit.point + wallHit.normal * 0.5f;
                // MoveTowards at 15 units per second glides toward the wall point rather than
                // jumping: at most 0.25 units in a 1/60 s frame.
                transform.position = Vector3.MoveTowards(transform.position, collisionPoint , 15 * Time.deltaTime);
            }
            else
            {
                transform.position = desiredPosition;
            }
        }
        else
        {
            transform.position = desiredPosition;
        }



        if (downShift == 0)
        {
            // Keeps the camera no lower than the player while no shift is running.
            if (transform.position.y < targetPlayer.position.y)
            {  
                transform.position = new Vector3(transform.position.x, targetPlayer.position.y, transform.position.z);
            }
        }
        else
        {
            // The field of view widens during the shift: at -250 it is 60 + 41.7, about 101.7
            // degrees.
            fastFov = 60 - (downShift / 6);
            Camera.main.fieldOfView = fastFov;
        }




        // Looking at pivot, not at the player, lets the pushed-out pivot and the height offsets
        // steer the view.
        transform.LookAt(pivot.transform);
    }

    /// <summary>
    /// Treats a collider as thin when its bounds diagonal is under thinObjectSize, or when its
    /// mesh, from a MeshCollider or MeshFilter, has fewer than thinObjectVertexCount vertices.
    /// </summary>
    bool IsThinObject(Collider collider)
    {
        // if collider is too small, it is thin object
        if (collider.bounds.size.magnitude < thinObjectSize)
        {
            return true;
        }
        // if collider is mesh type and vertex count is too small, it is thin object
        else if (collider as MeshCollider != null && (collider as MeshCollider).sharedMesh.vertexCount < thinObjectVertexCount)
        {
            return true;
        }
        else if (collider.gameObject.GetComponent<MeshFilter>() && collider.gameObject.GetComponent<MeshFilter>().sharedMesh.vertexCount < thinObjectVertexCount)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void doInvertY()
    {
       
    
       
        if(inv==1)
        {
            inv = -1;
        }
        else
        {
            inv = 1;
        }

        

    }


}
