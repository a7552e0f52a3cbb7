/*
 * Holds a UI Text reference and a multi-line Inspector string; its Start and Update have empty
 * bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class Doghouse : MonoBehaviour
{
    public Text dialogBox;
    [TextArea(3, 10)]
    public string MyTextArea;

    void Start()
    {

    }

    void Update()
    {

    }
}
