/*
 * Uses up one burger when the player enters this trigger holding at least one, then sets
 * burgerIncerted on the chain Animator and destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ArtefactChecker : MonoBehaviour {

    public Animator chainAni;
    public bool burgerIncerted = false;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        

        chainAni.SetBool("burgerIncerted", burgerIncerted);


    }


    void OnTriggerEnter(Collider other)
    {

        if ((other.tag == "Player") && (FindObjectOfType<GameManager>().burgers>0))
        {
            FindObjectOfType<GameManager>().removeBurger();


            burgerIncerted = true;

            

            // Set here directly, because the object is gone after this frame and Update won't push
            // the flag again.
            chainAni.SetBool("burgerIncerted", burgerIncerted);


            Destroy(gameObject);

        }
        

    }
}
