/*
 * Any collider that enters, tagged or not, copies GameManager.currentKeys into the animator's
 * "keys" integer, and the animator's transitions act on that count.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public Animator anim;
    public int keys;
    public GameObject playerOne;

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        keys = FindObjectOfType<GameManager>().currentKeys;
        anim.SetInteger("keys", keys);
    }
}
