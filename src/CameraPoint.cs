/*
 * Turns this point toward the player in every LateUpdate. When it is the main point and ready to
 * follow, it copies that facing to pivot2. Readiness is set once the main point sees no Vertical
 * or Horizontal input, and nothing here clears it again.
 */
using UnityEngine;

public class CameraPoint : MonoBehaviour
{
    private PlayerController playerController;
    public GameObject playerOne;
    public Transform targetPlayer;
    public float rotateSpeed;
    public float horizontal;
    public float vertical;
    public Transform pivot;
    public Transform pivot2;
    public bool main;
    public bool readyToFollow;

    public float axisV, axisH;

    void Start()
    {
        playerController = playerOne.GetComponent<PlayerController>();
    }

    void LateUpdate()
    {
        transform.LookAt(playerOne.transform);

        if (main && readyToFollow)
        {
            pivot2.rotation = transform.rotation;
        }

        if (main && !readyToFollow && Input.GetAxis("Vertical") == 0 && Input.GetAxis("Horizontal") == 0)
        {
            readyToFollow = true;
        }
    }
}
