/*
 * Third-person orbit camera: each LateUpdate moves a detached pivot onto the player, turns it by
 * mouse input and clamps its pitch. It then puts the camera at the player minus the pivot-rotated
 * offset and aims it at the pivot. Field of view grows with the controller's rushSpeed, and Fire2
 * copies the pivot's rotation to the hook. Start caches the controller, fixes the offset and
 * detaches the pivot before any of this.
 */
using UnityEngine;

public class CameraControllerBroken : MonoBehaviour
{
    private PlayerController playerController;
    public GameObject playerOne;
    public Transform targetPlayer;
    /// <summary>
    /// Vector from camera to player in the pivot's unrotated frame; Start derives it from the scene
    /// positions unless useOffsetValues keeps the Inspector value.
    /// </summary>
    public Vector3 offset;
    public bool useOffsetValues;
    public float rotateSpeed;
    public Transform pivot;
    public Transform hook;
    public float nextFov;
    public float fastFov;
    public float setFov;
    public float cameraYOffset;
    Vector3 pivotPos;
    public float pivotVertical;
    public float horizontal;
    public float vertical;

    void Start()
    {
        playerController = playerOne.GetComponent<PlayerController>();
        if (!useOffsetValues)
        {
            offset = targetPlayer.position - transform.position;
        }

        pivot.transform.position = targetPlayer.transform.position;
        // Detached so the pivot's rotation comes only from the mouse input here and is not
        // combined with the player's own turning.
        pivot.transform.parent = null;

        Cursor.lockState = CursorLockMode.Locked;

        nextFov = Camera.main.fieldOfView;
    }

    void LateUpdate()
    {
        // pivotVertical is recomputed further down, so the height used here is the previous
        // frame's.
        pivot.transform.position = new Vector3(targetPlayer.transform.position.x, targetPlayer.transform.position.y + cameraYOffset + pivotVertical, targetPlayer.transform.position.z);

        if (Input.GetButtonDown("Fire2"))
        {
            hook.transform.rotation = pivot.transform.rotation;
        }

        fastFov = playerController.rushSpeed;
        // Base field of view plus a rush bonus: base 60, rushSpeed 2 and setFov 5 give 70.
        Camera.main.fieldOfView = nextFov + fastFov * setFov;

        //Get the x position of the mouse & rotate the target
        horizontal = Input.GetAxis("Mouse X") * rotateSpeed;
        pivot.Rotate(0, horizontal, 0);

        //Get the Y position of the mouse & rotate the pivot
        vertical = Input.GetAxis("Mouse Y") * rotateSpeed * 0.6f;
        pivot.Rotate(-vertical, 0, 0);

        //Limit the up/down camera rotation
        if (pivot.rotation.eulerAngles.x > 45f)
        {
            // eulerAngles.x is read in the 0–360 range, so 45–180 means looking down past 45
            // degrees, which is clamped to 45.
            if (pivot.rotation.eulerAngles.x < 180f)
            {
                pivot.rotation = Quaternion.Euler(45f, pivot.rotation.eulerAngles.y, pivot.rotation.eulerAngles.z);
            }
        }
        if (pivot.rotation.eulerAngles.x > 180f)
        {
            // 180–315 means looking up past 45 degrees (315 is -45), which is clamped to 315.
            if (pivot.rotation.eulerAngles.x < 315f)
            {
                pivot.rotation = Quaternion.Euler(315f, pivot.rotation.eulerAngles.y, pivot.rotation.eulerAngles.z);
            }
        }
        if (pivot.rotation.eulerAngles.x > 315f)
        {
            if (pivot.rotation.eulerAngles.x < 340f)
            {
                // Raises the pivot while looking up between 315 and 340: x = 320 gives (340 - 320)
                // / 20 = 1 unit.
                pivotVertical = (340f - pivot.rotation.eulerAngles.x) / 20f;
            }
            else
            {
                pivotVertical = 0;
            }
        }
        else
        {
            pivotVertical = 0;
        }

        //Move the camera based on the current rotation of the target & the original offset
        float desiredXAngle = pivot.eulerAngles.x;
        float desiredYAngle = pivot.eulerAngles.y;
        Quaternion rotation = Quaternion.Euler(desiredXAngle, desiredYAngle, 0);
        transform.position = targetPlayer.position - (rotation * offset);

        // Keeps the camera from dropping below the player's height.
        if (transform.position.y < targetPlayer.position.y)
        {
            transform.position = new Vector3(transform.position.x, targetPlayer.position.y, transform.position.z);
        }

        transform.LookAt(pivot.transform);
    }
}
