/*
 * Copies state to the animator's "state" integer every frame. Player contact or a call to
 * destroyIT sets it to 1, and nothing here sets it back.
 */
using UnityEngine;

public class ChainBox : MonoBehaviour
{
    public int state; //0-сундук запечатан							1-сквозь цепи видны крылья

    public Animator anim;

    void Start()
    {

    }

    void Update()
    {
        anim.SetInteger("state", state);
    }

    public void destroyIT()
    {
        state = 1;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            destroyIT();
        }
    }
}
