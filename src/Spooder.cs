/*
 * Drives a spider character: non-helpers are periodically snapped back to a position recorded
 * shortly after start, while helpers move to one of three stored points chosen by the kids count.
 * Helpers also mirror that count and a jump flag into the Animator. Horizontal rigidbody velocity
 * is cleared every frame, so sideways motion comes only from the MoveTowards step toward moveTo.
 * Other scripts set kids through changeKids or addKid, and can send a helper to a point with
 * moveBack.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spooder : MonoBehaviour
{
    public Transform player;
    public PlayerController playerController;
    public int state;
    public float kb;
    public float damage;
    public float moveSpeed;
    public Rigidbody theRB;

    public bool hanger;
    public bool isHelper;

    public Animator anim;

    public Transform point1;
    public Transform point2;
    public Transform point3;
    public Transform point4;

    public Vector3 pnt1;
    public Vector3 pnt2;
    public Vector3 pnt3;
    public Vector3 pnt4;

    public int kids;

    public Vector3 moveTo;

    public bool jump;

    public GameObject playerOne;

    public GameObject camChanger;

    public Vector3 rememberPlace;

    public int rememberTime;
    public bool remembered;


    public Text kidsters;
    private int prevKids;

    // Start is called before the first frame update
    void Start()
    {
        rememberTime = 420;
        theRB = GetComponent<Rigidbody>();
        if (hanger == true)
        {
            anim.SetBool("hanger", hanger);   
        }
        prevKids = kids;
        if (isHelper == true)
        {
            anim.SetBool("isHelper", isHelper);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Countdown is in frames, not seconds: 70 frames after start the position is recorded
        // once, and since remembered stays true, each later 420-frame cycle snaps a non-helper
        // back to that same spot; a helper stays at 0 and nothing happens.
        if (rememberTime > 0)
        {
            rememberTime -= 1;
            if (rememberTime == 350 && remembered == false)
            {
                rememberPlace = transform.position;
                remembered = true;
            }
        }
        else
        {
            if (isHelper == false)
            {
                transform.position = rememberPlace;
                rememberTime = 420;
            }
        }
        // Keeps only the vertical velocity, so collisions cannot push it sideways while gravity
        // still applies.
        theRB.velocity = new Vector3(0f, theRB.velocity.y, 0f);
        if (isHelper == true)
        {
            if (prevKids != kids)
            {
                anim.SetInteger("kids", kids);
                prevKids = kids;
            }
            anim.SetBool("jump", jump);
        }

        var step = moveSpeed * Time.deltaTime;
        // A zero moveTo means no target; with moveSpeed 2 the step covers 8 units per second.
        if (moveTo != Vector3.zero)
        {
            transform.position = Vector3.MoveTowards(transform.position, moveTo, step * 4f);
        }
        // Exact equality is reached because MoveTowards lands on the target once it is within one
        // step.
        if (transform.position == moveTo)
        {
            jump = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (isHelper == true)
            {
                #region pnts
                // Only counts 2, 3 and 4 pick a point (pnt1 to pnt3); any other count leaves
                // moveTo unchanged.
                if (kids == 2)
                {
                    moveTo = pnt1;
                    jump = true;
                }
                else if (kids == 3)
                {
                    moveTo = pnt2;
                    jump = true;
                }
                else if (kids == 4)
                {
                    moveTo = pnt3;
                    jump = true;
                }
            }
                #endregion

        }
    }

    public void changeKids(int to)
    {
        kids = to;
    }

    public void addKid(int numb)
    {
        kids = numb;
    }
    /// <summary>
    /// Same mapping as touching the player, but driven by the argument instead of kids.
    /// </summary>
    public void moveBack(int to)
    {
        if (isHelper == true)
        {
            if (to == 2)
            {
                moveTo = pnt1;
                jump = true;
            }
            else if (to == 3)
            {
                moveTo = pnt2;
                jump = true;
            }
            else if (to == 4)
            {
                moveTo = pnt3;
                jump = true;
            }
        }
    }
}
