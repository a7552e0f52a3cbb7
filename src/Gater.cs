/*
 * Gate trigger that opens once the player has gathered at least two artefacts, placed every one,
 * and collected three chain links in this scene; otherwise it shows a hint in the dialog box and
 * clears it on exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gater : MonoBehaviour
{
    public Text dialogBox;
    public Animator chainAni;
    public bool open;
    private GameManager gameManager;

    // Use this for initialization
    void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        chainAni.SetBool("open",open);
    }

  void OnTriggerEnter(Collider other)
  {
        if (other.tag == "Player")
        {
            if (gameManager.totalBurgers >= 2 && gameManager.burgers == 0 && gameManager.currentLinks >= 3)
            {
                open = true;
                chainAni.SetBool("open", open);
                // Destroying the gate object itself means it can open only once.
                Destroy(gameObject);
            }
            if (gameManager.totalBurgers >= 2 && gameManager.burgers == 0 && gameManager.currentLinks < 3)
            {
                dialogBox.text = "Так-так, артефакты я нашла, но мне могут понадобиться фрагменты цепи, надо их найти для начала.";
            }
            // With two or more found but some still held, no branch matches and the dialog text
            // stays unchanged.
            if (gameManager.totalBurgers < 2)
            {
                dialogBox.text = "Судя по всему, эти врата откроются, если вставить артефакты в эти камни.";
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            dialogBox.text = string.Empty;
        }
    }

}
