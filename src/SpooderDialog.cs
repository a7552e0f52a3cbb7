/*
 * Shows one of two inspector texts in the dialog box while the player is inside this trigger,
 * chosen by the GameManager's kidsters count, and clears the box on exit.
 */
using UnityEngine;
using UnityEngine.UI;


public class SpooderDialog : MonoBehaviour
{
    public Text dialogBox;
    public GameObject playerOne;

    [TextArea] public string MyTextArea;
    [TextArea] public string MyTextArea1;




    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Counts of 0 or 1 show the first text; 2 or more show the second.
            if (FindObjectOfType<GameManager>().kidsters < 2)
            {
                dialogBox.text = MyTextArea;
            }
            else
            {
                dialogBox.text = MyTextArea1;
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
}
