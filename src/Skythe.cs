/*
 * When a ChainBox-tagged collider enters, makes GameManager destroy the chain box and add value as
 * keys.
 */
using UnityEngine;

public class Skythe : MonoBehaviour
{
    public int value;
    void Start()
    {
    }
    void Update()
    {
    }
    private void OnTriggerEnter(Collider other) {
        if (other.tag == "ChainBox"){
            FindObjectOfType<GameManager>().destroyChainBox();
            FindObjectOfType<GameManager>().AddKey(value);
        }
    }
}
