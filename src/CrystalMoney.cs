/*
 * Large cash crystal: it is removed at start if GameManager.has_bigcash is already set. Otherwise,
 * on player contact, it pays its value through AddCash with the second flag true and plays its
 * sound.
 */
using UnityEngine;

public class CrystalMoney : MonoBehaviour
{
    public int value;
    public AudioSource source_pickedup;
    public AudioClip clip_pickedup;


    void Start()
    {
        if(GameManager.has_bigcash == true)
        {
           Destroy(gameObject);
        }
    }

    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            FindObjectOfType<GameManager>().AddCash(value, true);
            Destroy(gameObject);
            source_pickedup.PlayOneShot(clip_pickedup);
        }
    }
}
