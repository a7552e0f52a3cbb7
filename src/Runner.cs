/*
 * Once state1 is called, moves the object around a loop of waypoints at a fixed speed, turning it
 * to a yaw fixed per waypoint, and mirrors state into the animator.
 */
using UnityEngine;
using UnityEngine.AI;

public class runner : MonoBehaviour
{
    public int state=0;
    public Transform point0,point1,point2,point3,point4,point5, point6;
    /// <summary>
    /// Index of the waypoint being approached; moveTo is refreshed from it every frame.
    /// </summary>
    public int nextPoint = 1;
    public Vector3 moveTo;
    public Animator anim;
    Vector3 targetDirection;
    float rot;

    void Start()
    {
    }
    void Update()
    {
        anim.SetInteger("state",state);
        

        if(state == 1)
        {
            // Yaw steps 60 degrees per waypoint with integer maths: nextPoint 3 gives -(2)*360/6 =
            // -120, and nextPoint 0 gives 60.
            transform.rotation = Quaternion.Euler(transform.rotation.x, -(nextPoint - 1) *360/6, transform.rotation.z);
            float step = 5 * Time.deltaTime;
            if(transform.position != moveTo)
            {
                // Speed is 5*4 = 20 units per second.
                transform.position = Vector3.MoveTowards(transform.position, moveTo, step*4);
            }else{
                // On arrival the index advances and wraps from 6 back to 0, so points 0 to 5 are
                // visited in turn.
                nextPoint++;
                if(nextPoint==6){
                    nextPoint=0;
                }
            }
            if (nextPoint == 0)
            {
                moveTo = point0.position;
            }
            else if (nextPoint == 1)
            {
                moveTo = point1.position;
            }
            else if (nextPoint == 2)
            {
                moveTo = point2.position;
            }
            else if (nextPoint == 3)
            {
                moveTo = point3.position;
            }
            else if (nextPoint == 4)
            {
                moveTo = point4.position;
            }
            else if (nextPoint == 5)
            {
                moveTo = point5.position;
            }
            else if (nextPoint == 6)
            {
                moveTo = point6.position;
            }
        }
    }

    public void state1()
    {
        state = 1;
    }
}
