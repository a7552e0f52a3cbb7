/*
 * While the hook overlaps an Enemy-tagged collider, every physics step asks the player to move to
 * a point 3 units above the hook.
 */
using UnityEngine;

public class HookCollider : MonoBehaviour {
    public GameObject playerOne;
    void Start () { }
	  void Update () { }
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Enemy") { playerOne.GetComponent<PlayerController>().moveToMe(new Vector3(transform.position.x,transform.position.y+3,transform.position.z)); }
    }
}
