/*
 * Shows frames per second, taking a new sample each time a countdown of refresh seconds runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSCounter : MonoBehaviour
{
    public float timer, refresh, avgFramerate;
    public Text m_Text;
    string display = "{0} FPS";

    void Start()
    {

    }

    void Update()
    {

        float timelapse = Time.smoothDeltaTime;
        timer = timer <= 0 ? refresh : timer -= timelapse;

        // The result is truncated: a 0.0166 s frame gives about 60.2, which is shown as 60.
        if (timer <= 0) avgFramerate = (int)(1f / timelapse);
        m_Text.text = string.Format(display, avgFramerate.ToString());

    }
}
