/*
 * Shows and unlocks the system cursor once, when the object starts.
 */
using UnityEngine;

public class CursorVisible : MonoBehaviour
{
    void Start()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    void Update()
    {

    }
}
