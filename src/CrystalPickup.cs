/*
 * Crystal numbered id: it is removed at start when GameManager.has_crystal[id] is set, otherwise
 * it reports AddCrystal(id) on player contact. id must be a valid index into that array.
 */
using UnityEngine;

public class CrystalPickup : MonoBehaviour
{
    public int id;
    public AudioSource source_pickedup;
    public AudioClip clip_pickedup;


    void Start()
    {
        if(GameManager.has_crystal[id] == true)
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
            FindObjectOfType<GameManager>().AddCrystal(id);
            Destroy(gameObject);
            source_pickedup.PlayOneShot(clip_pickedup);
        }
    }
}
