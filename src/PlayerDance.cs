/*
 * Mirrors the state field into the animator's "state" integer every frame.
 */
using UnityEngine;
using UnityEngine.AI;

public class PlayerDance : MonoBehaviour
{
    public int state=0;
    public Animator anim;

    void Start()
    {
    }
    void Update()
    {
        anim.SetInteger("state",state);
    }

}
