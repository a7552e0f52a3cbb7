/*
 * Level exit: when state is 1, player contact loads the scene at the next build index. Otherwise
 * the text box shows a message, which is cleared when the player leaves. state1() switches the
 * exit to loading.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class exit : MonoBehaviour
{
    public int state;                                   //0-незакрыт							1-закрыт
    public Text dialogBox;

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {
            if (state == 1)
            {
                // Needs a scene at buildIndex + 1 in the build settings.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }
            else
            {
                dialogBox.text = "Блин, ну мне так-то ещё нужно своего пёсика освободить, а потом я смогу уже пойти на классную брейкданс вечеринку...";
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            dialogBox.text = string.Empty;
        }
    }

    public void state1()
    {
        state = 1;
    }
}
