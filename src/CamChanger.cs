/*
 * Switches from a main camera to a second camera while the player is inside this trigger. Each
 * switch flips both cameras' enabled state and the main flags on their CameraController and
 * CameraPoint. Entry and exit each toggle, so they must come in pairs, and Start makes the main
 * camera the active one. hideMe() starts a countdown, after which killMe() restores the main
 * camera explicitly and moves the trigger to (9999, 9999, 9999).
 */
using UnityEngine;
using UnityEngine.UI;

public class CamChanger : MonoBehaviour {

    // Use this for initialization
    public Camera camM;
    public Camera cam1;
    public GameObject playerOne;

    private int timerToKill;


    void Start () {
        camM.enabled = true;
        cam1.enabled = false;
    }
	
	// Update is called once per frame
	void Update () {

        if (timerToKill > 0)
        {
            timerToKill--;
            if (timerToKill == 1)
            {
                killMe();
            }
        }
    }

    void OnTriggerEnter (Collider other)
    {
        if (other.tag == "Player")
        {
            
                camM.enabled = !camM.enabled;
                cam1.enabled = !cam1.enabled;
                cam1.GetComponent<CameraPoint>().main = !cam1.GetComponent<CameraPoint>().main;

                camM.GetComponent<CameraController>().main = !camM.GetComponent<CameraController>().main;

                // On entry, the second camera is told not to follow yet and is given the movement
                // axes held at that moment.
                cam1.GetComponent<CameraPoint>().readyToFollow = false;
                cam1.GetComponent<CameraPoint>().axisV = Input.GetAxis("Vertical");
                cam1.GetComponent<CameraPoint>().axisH = Input.GetAxis("Horizontal");
            
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            camM.enabled = !camM.enabled;
            cam1.enabled = !cam1.enabled;
            cam1.GetComponent<CameraPoint>().main = !cam1.GetComponent<CameraPoint>().main;

            camM.GetComponent<CameraController>().main = !camM.GetComponent<CameraController>().main;
        }
    }

    public void hideMe()
    {
        if (timerToKill == 0)
        {
            // Starts a countdown only when none is running, so repeated calls don't extend it;
            // from 100, killMe runs 99 frames later, when the count reaches 1.
            timerToKill = 100;
        }

    }

    void killMe()
    {

        
        // Sets each flag to a fixed value instead of toggling, so the main camera ends up active
        // whatever the toggles left.
        camM.enabled = true;
        cam1.enabled = false;
        cam1.GetComponent<CameraPoint>().main = false;
        camM.GetComponent<CameraController>().main = true;


        transform.position = new Vector3(9999, 9999, 9999);
    }
}
