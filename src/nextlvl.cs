/*
 * Scene exit trigger and main-menu driver. Entering it, or calling a handler, sets status and
 * starts the loading-screen animation. Update then counts down and loads scene lvl, in most cases
 * saving progress first. removeCase hides some exits until enough progress is made.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class nextlvl : MonoBehaviour
{
    public int removeCase;
    public int lvl;
    public Animator loadingScreen;
    public bool status;
    public int timers = 50;
    private Vector3 savePos;
    private GameManager gameManager;

    void Start()
    {
        gameManager = FindObjectOfType<GameManager>();

        status = false;

        // removeCase 1 removes the exit for this scene while fewer than three links are collected;
        // removeCase 2 moves it 99999 units up until allDonee puts it back.
        if (removeCase == 1 && (GameManager.links < 3))
        {
            Destroy(gameObject);
        }
        else if (removeCase == 2 && !GameManager.allDone){
            savePos = transform.position;
            transform.position = new Vector3 (transform.position.x, transform.position.y + 99999, transform.position.z);
        }
        
    }

    void Update()
    {
        if (status == true)
        {
            // Counts unpaused frames, so the default 50 delays the load by 50 frames and pausing
            // freezes it.
            if (timers > 0 && !GameManager.paused) { timers = timers - 1; }
            else
            {
                GameManager.paused = false;
                if (lvl != 0)
                {
                    // Saves with lvl as the resume level, except for lvl 0, when leaving build
                    // index 4, or on platform 2.
                    if (SceneManager.GetActiveScene().buildIndex != 4 && GameManager.bld_platform != 2) 
                        { gameManager.saveGame(lvl); }
                }
                SceneManager.LoadScene(lvl);
            }
        }

        // On the menu scene for platform 2, Cancel or Jump starts a new game and Fire2 continues.
        if (SceneManager.GetActiveScene().buildIndex == 0 && GameManager.bld_platform == 2)
        {
            if (Input.GetButtonDown("Cancel") || Input.GetButtonDown("Jump"))
            {
                mm_newGame();
            }

            if (Input.GetButtonDown("Fire2")) { mm_continue(); }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            nextLvl();
        }

    }

    public void nextLvl()
    {
        status = true;
        loadingScreen.SetBool("load", true);
        gameManager.lvlChanging();
    }

    /// <summary>
    /// Unlike nextLvl, this does not mark the manager as changing level.
    /// </summary>
    public void exitCutScene() {
        status = true;
        loadingScreen.SetBool("load", true);
    }

    public void exit2hub()
    {
        status = true;
        FindObjectOfType<GameManager>().lvlChanging();
        lvl = 1;
        loadingScreen.SetBool("load", true);

    }

    public void allDonee()
    {
        // savePos is recorded only in Start, for removeCase 2 while allDone was false.
        transform.position = savePos;
    }

    public void mm_newGame()
    {
        lvl = 1;
        gameManager.StartNewGame();
        nextLvl();
    }

    public void mm_continue()
    {
        // On platform 2 the file is not read, so the in-memory curlvl picks the scene.
        if (GameManager.bld_platform != 2) { FindObjectOfType<GameManager>().loadGame(); }
        lvl = GameManager.curlvl;
        nextLvl();
    }
}
