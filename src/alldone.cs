/*
 * Opens the gate when the player enters this trigger with GameManager.links at 6 or more. It sets
 * open on the chain and gate Animators, calls state1 on both runner characters and the exit, calls
 * allDonee on the next-level object and sets GameManager.allDone.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class alldone : MonoBehaviour {

    public Text dialogBox;
    public Animator chainAni;
    public Animator gateAni;
    public bool open=false;
    public GameObject char0;
    public GameObject char1;
    public GameObject exit;
    public GameObject nextllvl;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {


        chainAni.SetBool("open", open);
        gateAni.SetBool("open", open);
    }


    void OnTriggerEnter(Collider other)
    {

        if ((other.tag == "Player") && (GameManager.links>=6))
        {


            open = true;

            // Set here directly because Destroy takes effect at the end of the frame: the calls
            // below still run, but Update won't run again.
            chainAni.SetBool("open", open);
            gateAni.SetBool("open", open);
            

            Destroy(gameObject);

            char0.GetComponent<runner>().state1();
            char1.GetComponent<runner>().state1();

            exit.GetComponent<exit>().state1();

            nextllvl.GetComponent<nextlvl>().allDonee();

            GameManager.allDone = true;

        }
        

    }
}
