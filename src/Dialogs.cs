/*
 * Runs a talk interaction on a trigger. While the player is inside, a button icon is shown, and
 * each Fire1 press moves through up to four pages (dialog0 to dialog3) and then closes. Each page
 * makes the panel opaque, shows the entry for GameManager.bld_lnge, switches camera and adds 20
 * frames to hitCountdown, so one press advances one step. Fire1 is sampled in FixedUpdate, and
 * Update carries over presses from frames that had no physics step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialogs : MonoBehaviour
{
    public GameObject playerOne;
    public GameObject dialButton;
    public Camera camM;
    public Camera cam0;
    public Camera cam1;
    public Text dialogBox;
    public Image dialBox;
    Color dialBoxColor;
    public GameObject dialShit;
    int language;

    /// <summary>
    /// One entry per language, read at index GameManager.bld_lnge; an empty list leaves the
    /// previous text on screen.
    /// </summary>
    [TextArea(3, 10)]
    public List<string> dialog0;
    /// <summary>
    /// 0 or 1 selects cam0 or cam1, and -2 returns to camM (on pages 1–3 it also closes the
    /// dialog); any other value leaves the cameras unchanged.
    /// </summary>
    public int switchCamera0;
    [TextArea(3, 10)]
    public List<string> dialog1;
    public int switchCamera1;
    [TextArea(3, 10)]
    public List<string> dialog2;
    public int switchCamera2;
    [TextArea(3, 10)]
    public List<string> dialog3;
    public int switchCamera3;

    public int dial;
    /// <summary>
    /// Frames left during which presses are ignored; it must be exactly 0 for a press to advance.
    /// </summary>
    public int hitCountdown;
    public bool inDialog;
    // OnTriggerStay runs only in physics steps, and a frame may have none, so a Fire1 press of
    // such a frame is kept in Update for the next step.
    bool firePressed, fireKept, stepped;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            dialButton.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            dialButton.transform.localScale = Vector3.zero;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        // GetButtonDown stays true for a whole frame. If that frame has two physics steps, the 20
        // added in the first step blocks the second, because Update lowers the count only once per
        // frame.
        if (firePressed && hitCountdown == 0 && other.tag == "Player" && GameManager.paused == false)
        {
            if (inDialog == false) //Первый диалог
            {
                dialShit.SetActive(true);
                showDialBox();
                if (dialog0.Count != 0)
                    dialogBox.text = dialog0[GameManager.bld_lnge];
                playerOne.GetComponent<PlayerController>().switchDialog();
                inDialog = true;
                switchCam(switchCamera0);
                dial = dial + 1;
                hitCountdown = hitCountdown + 20;

            }
            else if (dial == 1)
            {
                showDialBox();
                if (dialog1.Count != 0)
                    dialogBox.text = dialog1[GameManager.bld_lnge];
                switchCam(switchCamera1);
                dial = dial + 1;
                hitCountdown = hitCountdown + 20;
                // Closing here adds a second 20 on top of this page's, so the next press waits 40
                // frames.
                if (switchCamera1 == -2)
                {
                    endDialog();
                }
            }

            else if (dial == 2)
            {
                showDialBox();
                if (dialog2.Count != 0)
                    dialogBox.text = dialog2[GameManager.bld_lnge];
                switchCam(switchCamera2);
                dial = dial + 1;
                hitCountdown = hitCountdown + 20;
                if (switchCamera2 == -2)
                {
                    endDialog();
                }
            }

            else if (dial == 3)
            {
                showDialBox();
                if (dialog3.Count != 0)
                    dialogBox.text = dialog3[GameManager.bld_lnge];
                switchCam(switchCamera3);
                dial = dial + 1;
                hitCountdown = hitCountdown + 20;
                if (switchCamera3 == -2)
                {
                    endDialog();
                }
            }

            else if (dial == 4)
            {
                // After page 3, the following press only restores the main camera and closes.
                switchCam(-2);
                endDialog();
            }
        }
    }

    void endDialog()
    {
        dialShit.SetActive(false);
        playerOne.GetComponent<PlayerController>().switchDialog();
        inDialog = false;
        dial = 0;
        dialogBox.text = string.Empty;
        dialBoxColor = dialBox.color;
        dialBoxColor.a = 0f;
        dialBox.color = dialBoxColor;
        hitCountdown = hitCountdown + 20;
    }


    private void switchCam(int cameraIndex)
    {
        switch (cameraIndex)
        {
            case 0:
                camM.enabled = false;
                cam0.enabled = true;
                cam1.enabled = false;
                break;
            case 1:
                camM.enabled = false;
                cam0.enabled = false;
                cam1.enabled = true;
                break;
            case -2:
                camM.enabled = true;
                cam0.enabled = false;
                cam1.enabled = false;
                break;
        }
    }

    void Start()
    {
        cam0.enabled = false;
        cam1.enabled = false;
        language = GameManager.bld_lnge;
        dialShit.SetActive(false);
    }

    /// <summary>
    /// Runs at the start of each physics step, before OnTriggerStay. A press kept by Update counts
    /// once and is then cleared.
    /// </summary>
    void FixedUpdate()
    {
        firePressed = Input.GetButtonDown("Fire1") || fireKept;
        fireKept = false;
        stepped = true;
    }

    void Update()
    {
        // A frame's physics steps run before its Update, so stepped being false means no step saw
        // this press.
        if (Input.GetButtonDown("Fire1") && !stepped)
        {
            fireKept = true;
        }
        stepped = false;
        // Counted in frames, so the delay depends on frame rate: 20 frames last about 0.33 s at 60
        // fps.
        if (hitCountdown > 0)
        {
            hitCountdown = hitCountdown - 1;
        }
    }

    private void showDialBox()
    {
        // Color is a struct, so the alpha is changed on a copy and written back.
        dialBoxColor = dialBox.color;
        dialBoxColor.a = 1f;
        dialBox.color = dialBoxColor;
    }

}
